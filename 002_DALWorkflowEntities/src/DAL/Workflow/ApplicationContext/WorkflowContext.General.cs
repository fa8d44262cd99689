/*
 * Exposes general and attendance sets on WorkflowContext: circular decision types, employee rule
 * filters with their details, finger areas with their points, projects, units and check-point and
 * area logs, and the time-check records. Each set is a root for LINQ queries, and entities added
 * through it are written on SaveChanges.
 */
using DAL.Workflow.Entities.AttendanceRequests;
using DAL.Workflow.Entities.General;
using Microsoft.EntityFrameworkCore;

namespace DAL.Workflow.ApplicationContext
{
    public partial class WorkflowContext
    {
        public DbSet<CircularsDecisionType> CircularsDecisionTypes { get; set; }
        public DbSet<EmployeeRuleFilter> EmployeeRuleFilters { get; set; }
        public DbSet<EmployeeRuleFilterDetail> EmployeeRuleFilterDetails { get; set; }
        public DbSet<FingerArea> FingerAreas { get; set; }
        public DbSet<FingerAreaPoint> FingerAreaPoints { get; set; }
        public DbSet<FingerAreaProject> FingerAreaProjects { get; set; }
        public DbSet<FingerAreaUnit> FingerAreaUnits { get; set; }
        public DbSet<FingerAreaCheckPointLog> FingerAreaCheckPointLogs { get; set; }
        public DbSet<FingerAreaLog> FingerAreaLogs { get; set; }
        public DbSet<TimeCheckPure> TimeCheckPures { get; set; }
    }
}

using DAL.Workflow.Entities.General;
using Microsoft.EntityFrameworkCore;

namespace DAL.Workflow.ApplicationContext
{
    public partial class WorkflowContext
    {
        public DbSet<CircularsDecisionType> CircularsDecisionTypes { get; set; }
        public DbSet<EmployeeRuleFilter> EmployeeRuleFilters { get; set; }
        public DbSet<EmployeeRuleFilterDetail> EmployeeRuleFilterDetails { get; set; }
    }
}

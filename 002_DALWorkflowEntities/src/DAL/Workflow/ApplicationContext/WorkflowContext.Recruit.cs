/*
 * Exposes the recruitment sets on WorkflowContext: new-employee and new-hire requests with their
 * signatures, conditions, position conditions and document types. RecruitConfig and
 * CommonFormConfig map most of these to their tables and keys.
 */
using DAL.Workflow.Entities.BasicData;
using DAL.Workflow.Entities.RecruitRequests;
using Microsoft.EntityFrameworkCore;

namespace DAL.Workflow.ApplicationContext
{
    public partial class WorkflowContext
    {
        public DbSet<NewEmployeesRequest> NewEmployeesRequests { get; set; }
        public DbSet<NewEmployeesRequestSignature> NewEmployeesRequestSignatures { get; set; }
        public DbSet<NewHireRequest> NewHireRequests { get; set; }
        public DbSet<NewHireRequestSignature> NewHireRequestSignatures { get; set; }
        public DbSet<Condition> Conditions { get; set; }
        public DbSet<PositionCondition> PositionConditions { get; set; }
        public DbSet<DocumentsTypes> DocumentsTypes { get; set; }
    }
}

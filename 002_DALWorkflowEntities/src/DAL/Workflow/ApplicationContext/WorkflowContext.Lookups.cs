/*
 * Exposes lookup sets on WorkflowContext: academic activity, agency nature, agency and
 * author-order types, letter types and authorities, general request, keeping and loan types with
 * loan details and splits, and position tasks. The LoanTypeDetials property keeps the same
 * spelling as its type, so any code that reaches this set must use that name as written.
 */
using DAL.Workflow.Entities.Academic;
using DAL.Workflow.Entities.AttendanceRequests;
using DAL.Workflow.Entities.BasicData;
using Microsoft.EntityFrameworkCore;

namespace DAL.Workflow.ApplicationContext
{
    public partial class WorkflowContext
    {
        public DbSet<Academic_ActivityType> Academic_ActivityTypes { get; set; }
        public DbSet<Academic_AgencyNature> Academic_AgencyNatures { get; set; }
        public DbSet<Academic_AgencyType> Academic_AgencyTypes { get; set; }
        public DbSet<Academic_AuthorOrder> Academic_AuthorOrders { get; set; }
        public DbSet<LetterType> LetterTypes { get; set; }
        public DbSet<LetterAuthority> LetterAuthorities { get; set; }
        public DbSet<GeneralRequestType> GeneralRequestTypes { get; set; }
        public DbSet<KeepingType> KeepingTypes { get; set; }
        public DbSet<LoanType> LoanTypes { get; set; }
        public DbSet<LoanTypeDetials> LoanTypeDetials { get; set; }
        public DbSet<LoanTypeSplit> LoanTypeSplits { get; set; }
        public DbSet<PositionTasks> PositionTasks { get; set; }
    }
}

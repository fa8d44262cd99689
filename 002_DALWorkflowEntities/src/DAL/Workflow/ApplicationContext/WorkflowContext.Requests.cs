/*
 * Exposes request sets on WorkflowContext for section or department changes, employee delegation,
 * introduction letters and their authentication, manpower budgets with position budgets, candidate
 * hiring, reimbursement, scholarship and residence requests, along with residence types, residency
 * fee types and fees by nationality. Each property is a LINQ query root, and entities added
 * through it are inserted on SaveChanges, so they share this context's change tracking and
 * transaction.
 */
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.AdministrativeRequests;
using DAL.Workflow.Entities.RecruitRequests;
using Microsoft.EntityFrameworkCore;

namespace DAL.Workflow.ApplicationContext
{
    public partial class WorkflowContext
    {
        public DbSet<ChangeSectionDepartRequest> ChangeSectionDepartRequests { get; set; }
        public DbSet<EmployeeDelegationRequest> EmployeeDelegationRequests { get; set; }
        public DbSet<IntroductionletterRequest> IntroductionletterRequests { get; set; }
        public DbSet<LetterAuthentication> LetterAuthentications { get; set; }
        public DbSet<WfManpowerBudgetRequest> WfManpowerBudgetRequests { get; set; }
        public DbSet<PositionBudget> PositionBudgets { get; set; }
        public DbSet<HireCandidateRequest> HireCandidateRequests { get; set; }
        public DbSet<ReimbursementRequest> ReimbursementRequests { get; set; }
        public DbSet<ScholarshipRequest> ScholarshipRequests { get; set; }
        public DbSet<ResidenceRequest> ResidenceRequests { get; set; }
        public DbSet<ResidenceType> ResidenceTypes { get; set; }
        public DbSet<TypeResidencyFee> TypeResidencyFees { get; set; }
        public DbSet<ResidencyFeesNationality> ResidencyFeesNationalities { get; set; }
    }
}

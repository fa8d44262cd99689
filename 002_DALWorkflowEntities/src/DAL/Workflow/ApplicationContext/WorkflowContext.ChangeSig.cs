/*
 * Adds to WorkflowContext the signature tables of air ticket, fingerprint, casual, loan, promotion
 * and penalty requests, all from the ChangeSig entity namespace.
 */
using DAL.Workflow.Entities.ChangeSig;
using Microsoft.EntityFrameworkCore;

namespace DAL.Workflow.ApplicationContext
{
    public partial class WorkflowContext
    {
        public DbSet<AirTicketRequestSignature> AirTicketRequestSignatures { get; set; }
        public DbSet<FingerPrintRequestSignature> FingerPrintRequestSignatures { get; set; }
        public DbSet<CasualRequestSignature> CasualRequestSignatures { get; set; }
        public DbSet<LoanRequestSignature> LoanRequestSignatures { get; set; }
        public DbSet<PromotionRequestSignature> PromotionRequestSignatures { get; set; }
        public DbSet<PenaltyRequestSignature> PenaltyRequestSignatures { get; set; }
    }
}

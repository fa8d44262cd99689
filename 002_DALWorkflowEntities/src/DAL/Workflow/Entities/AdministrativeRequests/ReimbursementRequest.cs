using System;

namespace DAL.Workflow.Entities.AdministrativeRequests
{
    /// <summary>The reimbursement detail of a master request: what was spent, and how it is to be paid back.</summary>
    public class ReimbursementRequest
    {
        public int MasterRequestCode { get; set; }
        public decimal Amount { get; set; }
        public DateTime? ExpenseDate { get; set; }
        public string Description { get; set; }
        public byte? PaymentMethod { get; set; }
        public string BankAccountNo { get; set; }
    }
}

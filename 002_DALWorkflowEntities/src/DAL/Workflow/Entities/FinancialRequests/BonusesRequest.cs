using DAL.Workflow.Entities.BasicData;

namespace DAL.Workflow.Entities.FinancialRequests
{
    /// <summary>
    /// Bonus request of a master request, under a bonus type.
    /// </summary>
    public class BonusesRequest
    {
        public int MasterRequestCode { get; set; }
        public int BonusTypeCode { get; set; }
        public double? Amount { get; set; }
        public virtual BonusType BonusTypeCodeNavigation { get; set; }
    }
}

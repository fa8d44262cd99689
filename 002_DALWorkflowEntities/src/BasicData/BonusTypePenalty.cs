/*
 * Join entity between a bonus type and a penalty category. It records whether the penalty blocks
 * the bonus or delays it by a number of months.
 */
namespace DAL.Workflow.Entities.BasicData
{
    public class BonusTypePenalty
    {
        public int BonusTypePenaltyCode { get; set; }
        public int BonusTypeCode { get; set; }
        public int PenaltyCategoryCode { get; set; }
        public bool PreventFromBonus { get; set; }
        /// <summary>
        /// Nullable, unlike PreventFromBonus, so a penalty rule may carry no month count.
        /// </summary>
        public int? BonusAfterMonthsCount { get; set; }

        public virtual PenaltyCategories PenaltyCategoryCodeNavigations { get; set; }

        public virtual BonusType BonusTypeCodeCodeNavigations { get; set; }
    }
}

using DAL.Workflow.Entities.BasicData;

namespace DAL.Workflow.Entities.RecruitRequests
{
    /// <summary>
    /// A condition a position requires of its candidates.
    /// </summary>
    public partial class PositionCondition
    {
        public int PositionConditionCode { get; set; }
        public string PositionCode { get; set; }
        public int ConditionCode { get; set; }
        public virtual Condition ConditionCodeNavigation { get; set; }
    }
}

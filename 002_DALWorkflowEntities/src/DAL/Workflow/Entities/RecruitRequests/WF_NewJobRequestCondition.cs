using DAL.Workflow.Entities.BasicData;

namespace DAL.Workflow.Entities.RecruitRequests
{
    /// <summary>
    /// A condition set on a new job request.
    /// </summary>
    public class WF_NewJobRequestCondition
    {
        public int NewJobRequestConditionCode { get; set; }
        public int MasterRequestCode { get; set; }
        public int ConditionCode { get; set; }
        public virtual Condition ConditionCodeNavigation { get; set; }
    }
}

/*
 * Research profile record tied by MasterRequestCode to a workflow master request. It carries
 * citation metrics, a profile link, and optional type, track, subcontract group and assignment
 * codes, each with a navigation to its lookup.
 */
using SharedKernel.Global.Entities;

namespace DAL.Workflow.Entities.Academic
{
    public class Academic_ResearchProfile
    {
        public int MasterRequestCode { get; set; }
        public int? ResearchProfileTypeCode { get; set; }
        public int? Hindex { get; set; }
        public int? NoOfCitations { get; set; }
        public int? HighestCitation { get; set; }
        /// <summary>
        /// Unlike the other codes, this one is not nullable, so it reads 0 when never set.
        /// </summary>
        public byte ContractType { get; set; }
        public string ProfileURL { get; set; }
        public int? TrackTypeCode { get; set; }
        public int? SubContractGroupCode { get; set; }
        public int? AssignmentCode { get; set; }

        public virtual WfMasterRequest MasterRequestCodeNavigation { get; set; }
        public virtual Academic_ResearchProfileType ResearchProfileTypeCodeNavigation { get; set; }
        public virtual Academic_TrackType TrackTypeNavigation { get; set; }
    }
}

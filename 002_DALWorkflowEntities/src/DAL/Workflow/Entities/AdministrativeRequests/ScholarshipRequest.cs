using DAL.Workflow.Entities.Academic;

namespace DAL.Workflow.Entities.AdministrativeRequests
{
    /// <summary>
    /// Scholarship request of a master request: the program and school it is for.
    /// </summary>
    public class ScholarshipRequest
    {
        public int MasterRequestCode { get; set; }
        public int? ProgramTitleTypeCode { get; set; }
        public int? SchoolTitleTypeCode { get; set; }
        public virtual Academic_ProgramTitleType ProgramTitleTypeCodeNavigation { get; set; }
        public virtual Academic_SchoolTitleType SchoolTitleTypeCodeNavigation { get; set; }
    }
}

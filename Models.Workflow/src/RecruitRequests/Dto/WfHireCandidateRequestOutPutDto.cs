/*
 * Shape hire-candidate requests for output: a master request with a section code added, and a flat
 * grid row with the request number, date, creator and the HireCandidateRequestDto candidate
 * fields.
 */
using System;

namespace Models.Workflow.RecruitRequests.Dto
{
    /// <summary>A hire-candidate request with the section of the new-employees request it fills.</summary>
    public class WfHireCandidateRequestOutPutDto : WfMasterRequestDto
    {
        public string SectionCode { get; set; }
    }

    public class HireCandidateRequestOutPutGridDto
    {
        public int MasterRequestCode { get; set; }
        public int MasterRequestNo { get; set; }
        public DateTime? RequestDate { get; set; }
        public int CreatedBy { get; set; }
        public string RecruitJobPositionCode { get; set; }
        public int? CandidateUserCode { get; set; }
        public bool IsForeigner { get; set; }
    }
}

namespace Models.Workflow.RecruitRequests.Dto
{
    /// <summary>
    /// The job-offer detail of a master request: the offer it is for, the section that hires, and
    /// whether the department has approved it.
    /// </summary>
    public class JobOfferRequestDto
    {
        public int JobOfferRequestId { get; set; }
        public int MasterRequestCode { get; set; }
        public int JobOfferCode { get; set; }
        public string SectionCode { get; set; }
        public bool DepartmentApproval { get; set; }
    }
}

namespace DAL.Workflow.Entities.RecruitRequests
{
    /// <summary>
    /// The job-offer detail of a master request: the offer (JobOfferCode) it asks approval for,
    /// the hiring section, and whether the department has approved it.
    /// </summary>
    public class JobOfferRequest
    {
        public int JobOfferRequestId { get; set; }
        public int MasterRequestCode { get; set; }
        public int JobOfferCode { get; set; }
        public string SectionCode { get; set; }
        public bool DepartmentApproval { get; set; }

        public virtual WfMasterRequest MasterRequestCodeNavigation { get; set; }
    }
}

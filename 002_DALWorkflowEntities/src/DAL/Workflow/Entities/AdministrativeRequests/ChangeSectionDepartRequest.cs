namespace DAL.Workflow.Entities.AdministrativeRequests
{
    /// <summary>The change-section detail of a master request: the employee's section and the section asked for.</summary>
    public class ChangeSectionDepartRequest
    {
        public int MasterRequestCode { get; set; }
        public string CurrentSectionCode { get; set; }
        public string NewSectionCode { get; set; }
        public string Reason { get; set; }
    }
}

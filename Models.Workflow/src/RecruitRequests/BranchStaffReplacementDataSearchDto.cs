namespace Models.Workflow.RecruitRequests
{
    /// <summary>The branch and section whose staff a new-employees request may replace.</summary>
    public class BranchStaffReplacementDataSearchDto
    {
        public byte? LocationCode { get; set; }
        public string SectionCode { get; set; }
    }
}

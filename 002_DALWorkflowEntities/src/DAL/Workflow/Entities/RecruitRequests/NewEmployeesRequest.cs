namespace DAL.Workflow.Entities.RecruitRequests
{
    /// <summary>A request for new employees (the members the hire-candidate request reads).</summary>
    public partial class NewEmployeesRequest
    {
        public int NewEmployeesRequestCode { get; set; }
        public string SectionCode { get; set; }
    }
}

namespace DAL.Workflow.Models
{
    /// <summary>A track an employee follows, with its names in both languages.</summary>
    public class EmployeeTrackModel
    {
        public int TrackId { get; set; }
        public string TrackName { get; set; }
        public string TrackNameEn { get; set; }
        public bool IsOverloadBudget { get; set; }
    }
}

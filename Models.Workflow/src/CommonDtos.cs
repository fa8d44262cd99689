namespace Models.Workflow
{
    public class WfTrackDto
    {
        public int TrackId { get; set; }
        public string TrackName { get; set; }
        public bool IsOverloadBudget { get; set; }
    }

    /// <summary>An employee's track and the cost centre of the request.</summary>
    public class TrackAndCostCenterCustomDto
    {
        public WfTrackDto trackNavigation { get; set; }
        public string CostCenter { get; set; }
    }
}

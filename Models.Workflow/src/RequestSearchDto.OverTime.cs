namespace Models.Workflow
{
    /// <summary>The overtime grid search: scope, organisation, dates, statuses and the rows wanted.</summary>
    public partial class RequestSearchDto
    {
        /// <summary>1: every user's requests; otherwise the user's own (UserID).</summary>
        public int All { get; set; }
        public int? DepartmentID { get; set; }
        public int? DivisionID { get; set; }
        public long? UserID { get; set; }
        public string FirstDate { get; set; }
        public string LastDate { get; set; }
        public string DetainingReason { get; set; }
        public string FirstTime { get; set; }
        public string LastTime { get; set; }
        public string DetainingTypeId { get; set; }
        public long? RequestStatusCode { get; set; }
        public long? ChangeRequestStatusCode { get; set; }
        public int Skip { get; set; }
        public int Take { get; set; }
        public string SystemName { get; set; }
        public long? OverTimeRequestID { get; set; }
        /// <summary>Comma-separated action type ids.</summary>
        public string SearchActionTypes { get; set; }
    }
}

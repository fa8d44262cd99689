namespace Models.Workflow
{
    public class ContractDto
    {
        public int ContractCode { get; set; }
        public string Name { get; set; }
        public string ArabicName { get; set; }
        public int? Probation { get; set; }
        public bool? ProbationDurationByDays { get; set; }
        public int? Period { get; set; }
    }

    /// <summary>A cost centre (CostCenter1 is its code).</summary>
    public class CostCenterDto
    {
        public string CostCenter1 { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }

    public class WfRequestTypeModel
    {
        public int RequestTypeId { get; set; }
        public string RequestTypeName { get; set; }
        public string RequestTypeNameEn { get; set; }
    }

    /// <summary>Options the request forms share.</summary>
    public static class WorkflowOptions
    {
        /// <summary>Request type codes (WF_RequestType.RequestTypeId) the forms name.</summary>
        public enum RequestType
        {
            CombinedVacation = 11
        }

        /// <summary>How overtime is calculated (WFMethodOFCalculateOvertime).</summary>
        public enum OverTimeKind
        {
            OpenEgyptianLow = 2
        }
    }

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

namespace DAL.Workflow
{
    /// <summary>Request type codes (WF_RequestType.RequestTypeId), as delegations name them.</summary>
    public enum RequestType
    {
        ResignationRequest = 7,
        DisclaimerRequest = 17,
        CombinedVacation = 1,
        Permission = 2,
        OvertimeRequest = 3
    }

    /// <summary>Keys of the ConfigParameters rows.</summary>
    public static partial class ConfigParametersKeys
    {
        /// <summary>When true, editing a request rebuilds its signatures.</summary>
        public const string WFDeleteSignatureAndAddInRequestModified = nameof(WFDeleteSignatureAndAddInRequestModified);
    }
}

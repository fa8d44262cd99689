namespace DAL.Workflow
{
    /// <summary>State of a request or a signature (WF_RequestStatus).</summary>
    public enum RequestStatus : byte
    {
        Pending = 0,
        Approved = 1,
        Refused = 2,
        New = Pending
    }

    public static class RequestTypeExtensions
    {
        public static int Value(this RequestType requestType) => (int)requestType;
    }

    public static partial class ConfigParametersKeys
    {
        /// <summary>Reads a parameter's value; string.Format puts the key in.</summary>
        public const string QueryGetConfigParameterValueByKey = "SELECT ConfigValue FROM ConfigParameters WHERE ConfigKey = '{0}'";
        /// <summary>When false, one approval on an unordered track approves the request.</summary>
        public const string WFAllUserMustApprove = nameof(WFAllUserMustApprove);
        /// <summary>When true, a user with several steps of a request signs each of them.</summary>
        public const string WFAllowDoMultiSignatureForSameRequest = nameof(WFAllowDoMultiSignatureForSameRequest);
        /// <summary>When true, an approved resignation goes on to the disclaimer track.</summary>
        public const string WFAddDisclaimerRequestAfterResignationApproval = nameof(WFAddDisclaimerRequestAfterResignationApproval);
    }
}

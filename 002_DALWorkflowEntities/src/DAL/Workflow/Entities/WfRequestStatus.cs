namespace DAL.Workflow.Entities
{
    /// <summary>The name of a request or signature state (RequestStatus).</summary>
    public partial class WfRequestStatus
    {
        public byte RequestStatusId { get; set; }
        public string RequestStatusName { get; set; }
        public string RequestStatusNameEn { get; set; }
    }

    /// <summary>A file a signer attached to a signature of a request type.</summary>
    public partial class RequestSignaturesFile
    {
        public int RequestSignaturesFileCode { get; set; }
        public int RequestSignatureCode { get; set; }
        public int RequestTypeId { get; set; }
        public string FileName { get; set; }
    }
}

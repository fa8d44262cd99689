namespace SharedKernel.Global.Dto
{
    public partial class EmailTemplateDto
    {
        /// <summary>A plain-text form of the message (e.g. for a push or SMS).</summary>
        public string MessageTemplate { get; set; }
    }

    public partial class SendCommonMailDto
    {
        public long RequestId { get; set; }
        public int TrackCode { get; set; }
        public short RequestTypeId { get; set; }
    }
}

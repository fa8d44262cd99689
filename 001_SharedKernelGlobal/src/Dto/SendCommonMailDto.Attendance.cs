namespace SharedKernel.Global.Dto
{
    public partial class SendCommonMailDto
    {
        public long RequestId { get; set; }
        public int TrackCode { get; set; }
        public byte RequestTypeId { get; set; }
        public System.Collections.Generic.List<System.Net.Mail.Attachment> Attachments { get; set; }
    }
}

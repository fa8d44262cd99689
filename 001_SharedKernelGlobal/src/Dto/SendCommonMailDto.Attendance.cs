/*
 * Extends the common mail data with a request's id, track and type codes and its file attachments.
 */
namespace SharedKernel.Global.Dto
{
    public partial class SendCommonMailDto
    {
        public long RequestId { get; set; }
        public int TrackCode { get; set; }
        public short RequestTypeId { get; set; }
        public System.Collections.Generic.List<System.Net.Mail.Attachment> Attachments { get; set; }
    }
}

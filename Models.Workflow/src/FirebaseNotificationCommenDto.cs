using SharedKernel.Global.Dto;
using System.Collections.Generic;

namespace Models.Workflow
{
    /// <summary>A push to the users of a request's next step.</summary>
    public class FirebaseNotificationCommenDto
    {
        public List<int> UserIdz { get; set; }
        public int RequestType { get; set; }
        public List<EmployeeDto> MailingList { get; set; }
        public int NotificationTemplateCode { get; set; }
        public FirebaseRequestDataDto FirebaseRequestDataDto { get; set; }
    }

    /// <summary>What the app opens from a push.</summary>
    public class FirebaseRequestDataDto
    {
        public long RequestId { get; set; }
        public long SignatureId { get; set; }
        public int RequestType { get; set; }
        public byte RequestStatus { get; set; }
    }
}

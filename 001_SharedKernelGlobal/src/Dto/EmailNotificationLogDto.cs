/*
 * Records one e-mail notification log entry: recipients as strings, a Status flag with an
 * ErrorMessage, and the module, request type, creator and time.
 */
using System;

namespace SharedKernel.Global.Dto
{
    public class EmailNotificationLogDto
    {
        /// <summary>
        /// Every numeric field here is non-nullable, and so is CreationDate, so unset ones read as
        /// 0 or DateTime.MinValue.
        /// </summary>
        public int EmailNotificationLogId { get; set; }
        public long TransactionCode { get; set; }
        public string ToUsers { get; set; }
        public string CCUsers { get; set; }
        public bool Status { get; set; }
        public string ErrorMessage { get; set; }
        public int AppModuleCode { get; set; }
        public int RequestTypeId { get; set; }
        public DateTime CreationDate { get; set; }
        public int CreatedBy { get; set; }
    }
}

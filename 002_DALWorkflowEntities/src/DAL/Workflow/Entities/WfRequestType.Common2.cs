/*
 * Adds mobile, master-request and notification-count routing fields to WfRequestType.
 */
namespace DAL.Workflow.Entities
{
    public partial class WfRequestType
    {
        public bool IsMobile { get; set; }
        /// <summary>
        /// Nullable, unlike IsMobile, so it can stay unset.
        /// </summary>
        public bool? IsMasterRequest { get; set; }
        public string NotifSignCountAction { get; set; }
        public string NotifSignCountController { get; set; }
        public string NotifSignCountArea { get; set; }
    }
}

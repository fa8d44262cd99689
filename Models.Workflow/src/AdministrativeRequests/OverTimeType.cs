/*
 * Status codes of the overtime request grid as three enums nested in one static class, with a
 * Description attribute giving each member its display text. Every enum starts at 1, so a default
 * value of 0 matches no named member. The same name can carry different numbers:
 * WaitingMinisterApproval is 3 in one enum and 2 in the other, so values must not be compared
 * across enums.
 */
using System.ComponentModel;

namespace Models.Workflow.AdministrativeRequests
{
    /// <summary>The states of the overtime request grid.</summary>
    public static class OverTimeType
    {
        public enum RequestStatusCodesEnum
        {
            [Description("Under review")] Review = 1,
            [Description("Returned by the administration")] ReturnedByAdmin = 2,
            [Description("Waiting for the minister's approval")] WaitingMinisterApproval = 3,
            [Description("Waiting for the institute administration's approval")] WaitingInstAdminApproval = 4,
            [Description("Approved")] Approved = 5
        }

        public enum ChangeRequestStatusCodesEnum
        {
            [Description("Actions taken")] Actions = 1,
            [Description("Waiting for the minister's approval")] WaitingMinisterApproval = 2,
            [Description("Waiting for the institute administration's approval")] WaitingInstAdminApproval = 3
        }

        /// <summary>Why a request is held.</summary>
        public enum DetainingReasonEm
        {
            [Description("Incomplete data")] IncompleteData = 1,
            [Description("Missing attachments")] MissingAttachments = 2,
            [Description("Other")] Other = 3
        }
    }
}

/*
 * Holds one committee record tied to a workflow master request, with optional codes for type,
 * level, authorization, role and meeting recurrence, plus free-text and upload fields. Each lookup
 * is stored twice: once as a nullable code and once as a virtual reference to the lookup object.
 * The class does not keep the two in step, so code that sets one must also set the other.
 */
using SharedKernel.Global.Entities;
using System;
using DAL.Workflow.Entities;

namespace DAL.Workflow.Entities.Academic
{
    public class Academic_Committee
    {
        /// <summary>
        /// Non-nullable, so a record created without assigning it carries 0 rather than null.
        /// </summary>
        public int MasterRequestCode { get; set; }
        public int? CommitteeTypeCode { get; set; }
        public int? CommitteeLevelCode { get; set; }
        public string Title { get; set; }
        public int? CommitteeAuthorizationCode { get; set; }
        public string CouncilTitle { get; set; }
        public string UploadAuthorizationEvidence { get; set; }
        public string UploadFormationDecree { get; set; }
        public string Scope { get; set; }
        public int? CommitteeRoleCode { get; set; }
        public int? TotalWorkHoursDuration { get; set; }
        public int? MeetingRecurrenceTypeCode { get; set; }
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }
        public string DeliverableTitle { get; set; }
        public int? ParticipantsCount { get; set; }
        /// <summary>
        /// Holds whole units only, so an amount such as 1500.75 cannot be stored here.
        /// </summary>
        public int? BudgetAmount { get; set; }
        public string BudgetDetails { get; set; }
        public bool? IsFinalResultAchieved { get; set; }
        public string UploadEvidence { get; set; }
        public int? TrackTypeCode { get; set; }
        public int? SubContractGroupCode { get; set; }
        public int? AssignmentCode { get; set; }
        public virtual Academic_TrackType TrackTypeNavigation { get; set; }
        public virtual Academic_CommitteeAuthorization CommitteeAuthorizationCodeNavigation { get; set; }
        public virtual Academic_CommitteeLevel CommitteeLevelCodeNavigation { get; set; }
        public virtual Academic_CommitteeRole CommitteeRoleCodeNavigation { get; set; }
        public virtual Academic_CommitteeType CommitteeTypeCodeNavigation { get; set; }
        public virtual WfMasterRequest MasterRequestCodeNavigation { get; set; }
        public virtual Academic_RecurrenceType MeetingRecurrenceTypeCodeNavigation { get; set; }
    }
}

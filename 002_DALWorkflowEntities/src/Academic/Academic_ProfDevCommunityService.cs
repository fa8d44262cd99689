/*
 * Records a professional development or community service activity under a workflow master
 * request. It covers budgets, roles, dates, work hours, beneficiary counts, target groups,
 * partner, type, status, relevance and deliverables. Each coded value sits beside a virtual
 * reference to its lookup, and the class keeps no link between the two.
 */
using System;
using SharedKernel.Global.Entities;
using DAL.Workflow.Entities;

namespace DAL.Workflow.Entities.Academic
{
    public class Academic_ProfDevCommunityService
    {
        public int MasterRequestCode { get; set; }
        public string ServiceTitle { get; set; }
        /// <summary>
        /// A byte, so currency codes range from 0 to 255.
        /// </summary>
        public byte? CurrencyCode { get; set; }
        public int? TotalBudget { get; set; }
        /// <summary>
        /// The budget share and the total are separate whole numbers; no rule here keeps the share
        /// at or under the total.
        /// </summary>
        public int? NUBudgetShare { get; set; }
        public int? FacultyAnnualCompensation { get; set; }
        /// <summary>
        /// This role is resolved against the sponsor-role lookup, not a lookup specific to
        /// services.
        /// </summary>
        public int? PersonelRoleCode { get; set; }
        public int? NURole { get; set; }
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }
        public int? FacultyAllocatedWorkHours { get; set; }
        public string Abstract { get; set; }
        public int? InternalBeneficiariesCount { get; set; }
        public int? NationalExternalIndidvidualBeneficiariesCount { get; set; }
        public int? InternationalExternalIndidvidualBeneficiariesCount { get; set; }
        public int? PartnerCode { get; set; }
        /// <summary>
        /// A free-text partner title held alongside PartnerCode, so it can differ from the linked
        /// partner's Title.
        /// </summary>
        public string PartnerTitle { get; set; }
        /// <summary>
        /// Six independent target flags; several can be true at once, and null is not the same as
        /// false.
        /// </summary>
        public bool? IsTargetSME { get; set; }
        public bool? IsTargetGovernmentalBodies { get; set; }
        public bool? IsTargetIdustryAndBusiness { get; set; }
        public bool? IsTargetLocalCommunity { get; set; }
        public bool? IsTargetNationalSociety { get; set; }
        public bool? IsTargetIndividuals { get; set; }
        public int? ServiceTypeCode { get; set; }
        public int? StatusCode { get; set; }
        public string TagetedDeliverables { get; set; }
        public string UploadSampleOutcomes { get; set; }
        public int? RelevanceTypeCode { get; set; }
        public int? TrackTypeCode { get; set; }
        public int? SubContractGroupCode { get; set; }
        public int? AssignmentCode { get; set; }
        public virtual Academic_TrackType TrackTypeNavigation { get; set; }
        public virtual WfMasterRequest MasterRequestCodeNavigation { get; set; }
        public virtual Academic_NURole NuroleNavigation { get; set; }
        public virtual Academic_Partener PartnerCodeNavigation { get; set; }
        public virtual Academic_SponserRole PersonelRoleCodeNavigation { get; set; }
        public virtual Academic_ProfDevCommunityServiceType ServiceTypeCodeNavigation { get; set; }
        public virtual Academic_ProfDevCommunityServiceStatus StatusCodeNavigation { get; set; }
        public virtual Currency CurrencyCodeNavigation { get; set; }
        public virtual Academic_RelevanceType RelevanceTypeCodeNavigation { get; set; }
    }
}

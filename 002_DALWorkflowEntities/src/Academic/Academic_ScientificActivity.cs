/*
 * Scientific activity record tied by MasterRequestCode to a workflow master request. It holds
 * dates, hours, beneficiary details, evidence and two optional money items. Each money item has
 * its own flag, currency code, amount and currency navigation, and the lookup codes resolve
 * through the navigations below.
 */
using SharedKernel.Global.Entities;
using System;

namespace DAL.Workflow.Entities.Academic
{
    public class Academic_ScientificActivity
    {
        public int MasterRequestCode { get; set; }
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }
        public int? WorkHours { get; set; }
        public int? ScientificActivityTypeCode { get; set; }
        public int? BeneficiaryTypeCode { get; set; }
        public string BeneficiaryTitle { get; set; }
        /// <summary>
        /// This flag gates the next two fields: the financial compensation currency and amount go
        /// together with it.
        /// </summary>
        public bool? IsFinancialCompensation { get; set; }
        public byte? FinancialCompensationCurrencyCode { get; set; }
        public double? FinancialCompensationAmount { get; set; }
        /// <summary>
        /// Same pattern as the compensation fields, applied to institutional revenue with its own
        /// currency and amount.
        /// </summary>
        public bool? IsInstitutionalRevenue { get; set; }
        public byte? InstitutionalRevenueCurrencyCode { get; set; }
        public double? InstitutionalRevenueAmount { get; set; }
        public string EvidenceFiles { get; set; }
        public int? EventLocationType { get; set; }
        public int? TrackTypeCode { get; set; }
        public int? SubContractGroupCode { get; set; }
        public int? AssignmentCode { get; set; }

        public virtual Academic_TrackType TrackTypeNavigation { get; set; }
        public virtual Academic_BeneficiaryType BeneficiaryTypeCodeNavigation { get; set; }
        /// <summary>
        /// EventLocationType resolves to the agency type lookup, not to a dedicated location type.
        /// </summary>
        public virtual Academic_AgencyType EventLocationTypeNavigation { get; set; }
        public virtual WfMasterRequest MasterRequestCodeNavigation { get; set; }
        public virtual Academic_ScientificActivityType ScientificActivityTypeCodeNavigation { get; set; }
        /// <summary>
        /// Two Currency navigations, told apart by suffix: FC pairs with
        /// FinancialCompensationCurrencyCode and IR with InstitutionalRevenueCurrencyCode.
        /// </summary>
        public virtual Currency CurrencyCodeNavigationFC { get; set; }
        public virtual Currency CurrencyCodeNavigationIR { get; set; }
    }
}

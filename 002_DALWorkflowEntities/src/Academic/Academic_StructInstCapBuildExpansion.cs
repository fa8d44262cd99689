/*
 * Record for structural, institutional or capacity-building expansion, tied by MasterRequestCode
 * to a workflow master request. It stores activity, item, committee level and authorization codes,
 * a budget with external funding and currency, and staffing and size counts. It also holds working
 * hours, projected income and two approval decree uploads. Each code has a navigation to its
 * lookup.
 */
using SharedKernel.Global.Entities;

namespace DAL.Workflow.Entities.Academic
{
    public class Academic_StructInstCapBuildExpansion
    {
        public int MasterRequestCode { get; set; }
        public int? ActivityTypeCode { get; set; }
        public int? ExpansionItemCode { get; set; }
        public int? LevelCode { get; set; }
        public string Title { get; set; }
        public int? AuthorizationCode { get; set; }
        /// <summary>
        /// The starting budget and its external fund part are whole numbers. They share the single
        /// CurrencyCode below.
        /// </summary>
        public int? StartingBudgetAmont { get; set; }
        public int? StartingBudgetExternalFundAmont { get; set; }
        public byte? CurrencyCode { get; set; }
        public int? NumberFacultyEngagedAnnually { get; set; }
        public int? NumberAdminsEngagedAnnually { get; set; }
        public int? AreaInM2 { get; set; }
        public int? NumberOfPages { get; set; }
        public int? NumberOfSections { get; set; }
        public int? NumberInvolvedFacultyAndStaff { get; set; }
        /// <summary>
        /// Two separate hour totals, general and project-specific, each optional.
        /// </summary>
        public int? ProvideTotalWorkingHours { get; set; }
        public int? ProvideTotalProjectWorkingHours { get; set; }
        public int? ProjectedAnnualIncome { get; set; }
        /// <summary>
        /// The internal and external approval decrees are stored as strings, as the other upload
        /// fields in this area are.
        /// </summary>
        public string UploadInternalAprovalDecree { get; set; }
        public string UploadExternalApprovalDecree { get; set; }
        public int? TrackTypeCode { get; set; }
        public int? SubContractGroupCode { get; set; }
        public int? AssignmentCode { get; set; }

        public virtual Academic_TrackType TrackTypeNavigation { get; set; }
        public virtual WfMasterRequest MasterRequestCodeNavigation { get; set; }
        public virtual Academic_ExpansionItem ExpansionItemCodeNavigation { get; set; }
        public virtual Academic_ActivityType ActivityTypeCodeNavigation { get; set; }
        /// <summary>
        /// The committee authorization and committee level lookups are reached through
        /// AuthorizationCode and LevelCode respectively.
        /// </summary>
        public virtual Academic_CommitteeAuthorization AuthorizationCodeNavigation { get; set; }
        public virtual Academic_CommitteeLevel LevelCodeNavigation { get; set; }
        public virtual Currency CurrencyCodeNavigation { get; set; }
    }
}

/*
 * Defines look-up codes for gender, the guarantor level and the menus whose files are kept apart,
 * plus the names of configuration keys. Each key constant is set with nameof, so its string is
 * exactly the member's own name. These strings fit the configKey parameter of
 * IConfigParametersRepo.GetConfigParameterValueByKey, which returns the value as text.
 */
namespace DAL.Workflow
{
    /// <summary>Gender codes of the look-ups.</summary>
    public enum GenderTypes
    {
        /// <summary>
        /// Numbered from 1, so default(GenderTypes), which is 0, names neither member, and an unset
        /// value has to be told apart from a real gender.
        /// </summary>
        Male = 1,
        Female = 2
    }

    /// <summary>The WFGuarantor setting: the level at which a guarantor is sought.</summary>
    public enum WfGuarantorTypeEnum : byte
    {
        /// <summary>
        /// Byte-backed, so a stored setting value converts to this enum with a cast. A number
        /// outside 1 to 4 still casts but matches no member, and Enum.IsDefined reports that case.
        /// </summary>
        Division = 1,
        Department = 2,
        Section = 3,
        MultiLocation = 4
    }

    /// <summary>Menus whose files are kept apart from the requests' files.</summary>
    public enum SystemMenu
    {
        /// <summary>
        /// Also starts at 1, so 0 is not a menu here.
        /// </summary>
        CircularsDecision = 1,
        EmployeeArchieve = 2
    }

    public static partial class ConfigParametersKeys
    {
        /// <summary>
        /// nameof gives the member's name as a compile-time constant, so WFPermissionMissionNo
        /// holds "WFPermissionMissionNo". Renaming a constant therefore renames the key it looks
        /// up, and each name's spelling, as written, is the key text.
        /// </summary>
        public const string WFPermissionMissionNo = nameof(WFPermissionMissionNo);
        public const string WorkBySeason = nameof(WorkBySeason);
        public const string SyncYear = nameof(SyncYear);
        public const string WFGuarantor = nameof(WFGuarantor);
        public const string LocationManadatory = nameof(LocationManadatory);
        public const string WFRequstOverTimeBeforeToday = nameof(WFRequstOverTimeBeforeToday);
        public const string WFOverTimeNumberShiftHours = nameof(WFOverTimeNumberShiftHours);
        public const string WFOverTimeHoursCountForChangeTrack = nameof(WFOverTimeHoursCountForChangeTrack);
        public const string WFMinOverTimeHoursCount = nameof(WFMinOverTimeHoursCount);
        public const string WFMethodOFCalculateOvertime = nameof(WFMethodOFCalculateOvertime);
        public const string WFMaxOverTimeHoursCount = nameof(WFMaxOverTimeHoursCount);
        public const string WFDisplayOverTimeRequestToDate = nameof(WFDisplayOverTimeRequestToDate);
        public const string WFDependsOnTheMonthOfClosure = nameof(WFDependsOnTheMonthOfClosure);
        public const string WFChangeOvertimeTrack = nameof(WFChangeOvertimeTrack);
        public const string WFCanShowCost = nameof(WFCanShowCost);
        public const string ClosingTransactionNumber = nameof(ClosingTransactionNumber);
        public const string WFViewInsteadOFTimeSignAndForPartNo = nameof(WFViewInsteadOFTimeSignAndForPartNo);
        public const string WFSalaryAdvanceRequired = nameof(WFSalaryAdvanceRequired);
        public const string WFPromotionShowConfirmedApproval = nameof(WFPromotionShowConfirmedApproval);
        public const string WFOverTimeFinalRequired = nameof(WFOverTimeFinalRequired);
        public const string WFHaveDisclaimer = nameof(WFHaveDisclaimer);
        public const string WFEmployeeEmailIsNotEditable = nameof(WFEmployeeEmailIsNotEditable);
        public const string WFCompensationCommentMandatory = nameof(WFCompensationCommentMandatory);
        public const string WFCalculatePenalitesCountForCategory = nameof(WFCalculatePenalitesCountForCategory);
        public const string WFAirTicketRequired = nameof(WFAirTicketRequired);
        public const string VacEmployeeReplacement = nameof(VacEmployeeReplacement);
        public const string RemoveDecimalPointVacation = nameof(RemoveDecimalPointVacation);
        public const string HideFinalConsumptionAndSettlementBalance = nameof(HideFinalConsumptionAndSettlementBalance);
        public const string AttendDisplayResignationEmployee = nameof(AttendDisplayResignationEmployee);
        public const string AllowMultipleVacation = nameof(AllowMultipleVacation);
    }
}

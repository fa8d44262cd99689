/*
 * Adds overtime setting keys to the same partial ConfigParametersKeys class. As with the vacation
 * keys, nameof makes each value its own name, so WFDailyWorkingHours is the string
 * "WFDailyWorkingHours", and the spelling, including WFMonthelyWorkingDays, is part of the key.
 */
namespace DAL.Workflow
{
    public static partial class ConfigParametersKeys
    {
        public const string WFOvertimeRelatedIsToVacation = nameof(WFOvertimeRelatedIsToVacation);
        public const string WFOvertimeRelatedToVacationCode = nameof(WFOvertimeRelatedToVacationCode);
        public const string WFIsOvertimeRequestNeedSectionApproval = nameof(WFIsOvertimeRequestNeedSectionApproval);
        public const string WFMonthelyWorkingDays = nameof(WFMonthelyWorkingDays);
        public const string WFDailyWorkingHours = nameof(WFDailyWorkingHours);
        public const string WFWorkedAzure = nameof(WFWorkedAzure);
        /// <summary>When true, overtime on an employee's day off is refused.</summary>
        public const string NotAcceptOverTimeInDayOff = nameof(NotAcceptOverTimeInDayOff);
    }
}

/*
 * Lookup lists and flags for the forms of each request kind: permission, combined vacation,
 * fingerprint, overtime, profile and compensation for a day of rest. Each bundle holds plain lists
 * and booleans with no initializers, so any list is null until it is filled. The compensation
 * allowance type describes a single allowance option.
 */
using Models.Workflow.BasicData.Dto;
using System.Collections.Generic;

namespace Models.Workflow.AttendanceRequests.Dto
{
    /// <summary>
    /// A replacement employee with the section code and names in both languages.
    /// </summary>
    public class ReplacementEmployeeDto
    {
        public int EmployeeCode { get; set; }
        public string ReplacementSectionCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }

    public class PermissionRequestAllCommonDto
    {
        public List<TimePermissionsKindDto> TimePermissionsKindListDto { get; set; }
        public List<TimePermissionsTypeDto> TimePermissionsTypeListDto { get; set; }
        public List<InsteadOFTimeSignDto> InsteadOFTimeSignListDto { get; set; }
        public List<PartShiftDto> PartShiftListDto { get; set; }
        public List<MissionPlaceDto> MissionPlaceListDto { get; set; }
        public List<LookupDto> MonthsListDto { get; set; }
        public List<LookupDto> YearsListDto { get; set; }
        /// <summary>
        /// A separate month list kept beside the full MonthsListDto.
        /// </summary>
        public List<LookupDto> MonthsAfterClosingMonth { get; set; }
        /// <summary>
        /// The closing year and month are plain numbers, kept apart from the month and year lists.
        /// </summary>
        public int ClosingYear { get; set; }
        public int ClosingMonth { get; set; }
        public bool ViewInsteadOFTimeSignAndForPartNo { get; set; }
    }

    public class CombinedVacationRequestAllCommonDto
    {
        public List<VacationTypeDto> VacationTypeListDto { get; set; }
        public List<MissionPlaceDto> MissionPlaceListDto { get; set; }
        public bool HaveDisclaimer { get; set; }
        public bool AirTicketRequired { get; set; }
        public bool SalaryAdvanceRequired { get; set; }
        public bool HideSettlementBalance { get; set; }
        public bool AllowMultipleVacation { get; set; }
        public bool HideReplacementEmployee { get; set; }
    }

    public class FingerPrintRequestAllCommonDto
    {
        public List<LookupDto> DirectionTypeDto { get; set; }
        public List<FingerPrintTypeDto> FingerPrintTypeDto { get; set; }
    }

    public class OverTimeRequestAllCommonDto
    {
        public List<OverTimeTypeDto> OverTimeTypeListDto { get; set; }
        public List<LookupDto> AllowanceTypeListDto { get; set; }
        public List<CostCenterDto> CostCenterListDto { get; set; }
        public List<LookupDto> OvertimeDependOnTypeListDto { get; set; }
        /// <summary>
        /// Form flags: whether cost is shown, whether the to-date is shown and whether
        /// OverTimeFinalRequired is set.
        /// </summary>
        public bool CanShowCost { get; set; }
        public bool IsOpenEgyptianLow { get; set; }
        public bool DisplayOverTimeRequestToDate { get; set; }
        public bool OverTimeFinalRequired { get; set; }
    }

    public class GetAllCommonProfileDto
    {
        public List<LookupDto> MonthsListDto { get; set; }
        public List<LookupDto> YearsListDto { get; set; }
        public List<LookupDto> YearsDefaultListDto { get; set; }
        /// <summary>
        /// Plain integers, while the compensation allowance type holds CalculationNumber as a
        /// double.
        /// </summary>
        public List<int> ListCalculationNumber { get; set; }
        public List<VacationTypeDto> VacationTypeListDto { get; set; }
        public List<TimePermissionsTypeDto> TimePermissionsTypeListDto { get; set; }
    }

    public class CompensationRequestForADayOfRestAllCommonDto
    {
        public List<CostCenterDto> CostCenterListDto { get; set; }
        public List<CompensationAllowanceTypeDto> CompensationAllowanceTypeListDto { get; set; }
        public List<LookupDto> AllowanceTypeListDto { get; set; }
        public List<FactorTypeDto> FactorTypeListDto { get; set; }
        /// <summary>
        /// The compensation form's setting for whether the comment is mandatory.
        /// </summary>
        public bool CompensationCommentMandatory { get; set; }
    }
}

namespace Models.Workflow.AttendanceRequests.Dto
{
    public class CompensationAllowanceTypeDto
    {
        public int CompensationAllowanceTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        /// <summary>
        /// VacationType is a byte and AllowanceType an int.
        /// </summary>
        public byte VacationType { get; set; }
        public int AllowanceType { get; set; }
        public int? ItemNumber { get; set; }
        /// <summary>
        /// A factor value with its factor type code. BalanceFactorTypeCode below is a separate,
        /// nullable code.
        /// </summary>
        public double Factor { get; set; }
        public int FactorTypeCode { get; set; }
        public double CalculationNumber { get; set; }
        public bool IsVisable { get; set; }
        /// <summary>
        /// Nullable, so an allowance type can have no day of the week.
        /// </summary>
        public int? DayOfWeek { get; set; }
        public bool CanEditCostCenter { get; set; }
        public int? BalanceFactorTypeCode { get; set; }
    }
}

/*
 * Data carriers for a combined vacation request: one request header, its detail lines, its
 * signatures, and the lookups, settings and balances the request and signer forms need. A request
 * groups its lines under UnitNumber, and each line and signature carries a VacationRequestId.
 * PrepareVacationRequestDto and PrepareVacationsRequestSignatureDto bundle a request with its form
 * data. The balance types report days per vacation type. EmployeeSendEmailModel names the mail
 * recipients of a request.
 */
using SharedKernel.Global.Dto;
using System;
using System.Collections.Generic;

namespace Models.Workflow.AttendanceRequests.Dto
{
    /// <summary>
    /// A combined vacation request (UnitNumber) and its lines. The single-line fields (type, dates,
    /// days, ...) hold the line being validated or saved.
    /// </summary>
    public class CombinedVacationRequestDto : BaseDto
    {
        /// <summary>
        /// The number that groups the lines of one combined request. Each signature carries it too.
        /// </summary>
        public long UnitNumber { get; set; }
        /// <summary>
        /// Nullable on the header, while each detail line holds a non-nullable VacationRequestId.
        /// </summary>
        public long? VacationRequestId { get; set; }
        public int EmployeeId { get; set; }
        public string EmployeeName { get; set; }
        public int TrackCode { get; set; }
        public byte MainType { get; set; }
        public byte DepartmentApproval { get; set; }
        public byte HRApproval { get; set; }
        public int? ReplacementEmployeeCode { get; set; }
        public byte? AirTicketRequired { get; set; }
        public bool IsHaveDisclaimer { get; set; }
        public int? DisclaimerTrackCode { get; set; }
        public byte? DisclaimerDepartmentApproval { get; set; }
        public string Notes { get; set; }
        public bool ShowVacationTime { get; set; }
        public bool ProvideWorkflowAtAnyTime { get; set; }
        public bool DisplayFromSig { get; set; }
        public bool CanEdit { get; set; }
        public int AddBy { get; set; }
        public DateTime AddDate { get; set; }
        public int? ModifiedBy { get; set; }
        public int? VacationTypeId { get; set; }
        /// <summary>
        /// FromDate and ToDate are required, while the times, the day counts, Period and Pyear are
        /// nullable.
        /// </summary>
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public string FromDateHijri { get; set; }
        public string ToDateHijri { get; set; }
        public TimeSpan? TimeFrom { get; set; }
        public TimeSpan? TimeTo { get; set; }
        public double? DaysCount { get; set; }
        public double? EffectDaysCount { get; set; }
        public int? MissionPlaceCode { get; set; }
        public int? Period { get; set; }
        public int? Pyear { get; set; }
        /// <summary>
        /// The two name lists and the detail list start empty, so a new object never holds null in
        /// them.
        /// </summary>
        public List<string> VacationTypeNameList { get; set; } = new List<string>();
        public List<string> VacationTypeNameArList { get; set; } = new List<string>();
        public List<CombinedVacationsRequestDetailDto> CombinedVacationsRequestDetails { get; set; } = new List<CombinedVacationsRequestDetailDto>();
        /// <summary>
        /// These two lists have no initializer, so they are null until assigned.
        /// </summary>
        public List<WfMasterRequestsFileDto> RequestsFiles { get; set; }
        public List<CombinedVacationRequestSignatureDto> Signatures { get; set; }
    }

    public class CombinedVacationsRequestDetailDto
    {
        public long VacationRequestId { get; set; }
        public int VacationTypeId { get; set; }
        public string VacationTypeName { get; set; }
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public string FromDateHijri { get; set; }
        public string ToDateHijri { get; set; }
        public double? DaysCount { get; set; }
        public double? EffectDaysCount { get; set; }
        public int? MissionPlaceCode { get; set; }
        /// <summary>
        /// A string form of the place, kept beside the nullable MissionPlaceCode.
        /// </summary>
        public string MissionPlaceCodeStr { get; set; }
        public DateTime? CompensationDate { get; set; }
        public int? Period { get; set; }
        public int? PYear { get; set; }
    }

    public class CombinedVacationRequestSignatureDto
    {
        public long SignatureId { get; set; }
        public long VacationRequestId { get; set; }
        /// <summary>
        /// Carries both the line's VacationRequestId and the request's UnitNumber.
        /// </summary>
        public long UnitNumber { get; set; }
        public int UserId { get; set; }
        public string UserName { get; set; }
        public int StepNumber { get; set; }
        /// <summary>
        /// Turn and Approved are single bytes.
        /// </summary>
        public byte Turn { get; set; }
        public byte Approved { get; set; }
        public DateTime? SignatureDate { get; set; }
        public string SignatureComment { get; set; }
    }

    /// <summary>The vacation settings the request form follows.</summary>
    public class VacationRequestConfigParameter
    {
        public bool WFWorkByVacationTracks { get; set; }
        public bool WFAllowMultipleVacationRequest { get; set; }
        public bool VacCheckCalculationWays { get; set; }
        public bool WFReplacementApprove { get; set; }
        public bool VacOverlappingVacation { get; set; }
        /// <summary>
        /// The only non-boolean setting.
        /// </summary>
        public int VacBalanceCalcPeriod { get; set; }
    }

    /// <summary>What the request form needs: the request (a new one for the user's employee), the types, places, employees and settings.</summary>
    public class PrepareVacationRequestDto
    {
        public CombinedVacationRequestDto VacationRequest { get; set; }
        public List<LookupItemDto> VacationTypes { get; set; }
        public List<LookupItemDto> MissionPlaces { get; set; }
        public List<LookupItemDto> Employees { get; set; }
        public VacationRequestConfigParameter ConfigParameter { get; set; }
    }

    /// <summary>A signature with its request, for the signer's form.</summary>
    public class PrepareVacationsRequestSignatureDto
    {
        public CombinedVacationRequestSignatureDto Signature { get; set; }
        public CombinedVacationRequestDto VacationRequest { get; set; }
        /// <summary>
        /// The employee's balances shown beside the signature being made.
        /// </summary>
        public EmployeeInfoAndVacationBalanceDto EmployeeBalance { get; set; }
    }

    public class LookupItemDto
    {
        /// <summary>
        /// A general id and name pair in two languages, used for the vacation types, places and
        /// employees of the request form.
        /// </summary>
        public int Id { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }

    /// <summary>An employee's days of a type in a year: the balance, what is used, what remains, and the days off and holidays of the asked period.</summary>
    public class EmployeeVacationBalanceByTypeDto
    {
        public int VacationTypeId { get; set; }
        public string VacationTypeName { get; set; }
        /// <summary>
        /// Balance, Consumed and Remaining are separate values, and nothing in this class computes
        /// one from the others.
        /// </summary>
        public double Balance { get; set; }
        public double Consumed { get; set; }
        public double Remaining { get; set; }
        /// <summary>
        /// A whole number of days, while the balance figures are doubles.
        /// </summary>
        public int DayOffAndHoliday { get; set; }
    }

    public class EmployeeInfoAndVacationBalanceDto
    {
        public int EmployeeId { get; set; }
        public string EmployeeName { get; set; }
        public string SectionCode { get; set; }
        public List<EmployeeVacationBalanceByTypeDto> Balances { get; set; }
    }

    public class VacationConsumptionDto
    {
        public int EmployeeId { get; set; }
        public int Year { get; set; }
        /// <summary>
        /// Reuses the same per-type balance rows as EmployeeInfoAndVacationBalanceDto, here for one
        /// employee and year.
        /// </summary>
        public List<EmployeeVacationBalanceByTypeDto> Types { get; set; }
    }

    /// <summary>For a type with a monthly maximum: the last day a vacation from the date may reach.</summary>
    public class CombinedVacationMaxDaysPerMonthDto
    {
        /// <summary>
        /// MaxDaysPerMonth and ToDate are nullable, for a type that has no monthly maximum.
        /// </summary>
        public bool HasMaxDaysPerMonth { get; set; }
        public int? MaxDaysPerMonth { get; set; }
        public DateTime? ToDate { get; set; }
    }

    /// <summary>Whom a request's mail goes to.</summary>
    public class EmployeeSendEmailModel
    {
        public int EmployeeCode { get; set; }
        public List<EmployeeDto> ToMailingList { get; set; }
        public long RequestId { get; set; }
        public int TrackCode { get; set; }
        /// <summary>
        /// User ids kept beside the employee mailing list.
        /// </summary>
        public List<int> UserIdz { get; set; }
    }
}

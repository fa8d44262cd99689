/*
 * Data carriers for overtime requests: the request itself, one row of a spreadsheet upload, the
 * error reported for a row that was not saved, its signatures and its grid rows. The types hold no
 * logic. Signature and grid rows refer back to a request through a non-nullable OverTimeRequestId.
 * The symphony signature also carries its whole request, and that request carries a list of
 * signatures, so an object graph built from them can loop back on itself.
 */
using System;
using System.Collections.Generic;

namespace Models.Workflow.AdministrativeRequests.Dto
{
    /// <summary>An overtime request of one employee (or, with EmployeeCodes, of several) for a time span on a date.</summary>
    public class OverTimeRequestDto
    {
        /// <summary>
        /// Nullable here, while the signature and grid types below hold the same key as a plain
        /// long.
        /// </summary>
        public long? OverTimeRequestId { get; set; }
        public int EmployeeId { get; set; }
        /// <summary>Comma-separated employee codes for a request saved once per employee.</summary>
        public string EmployeeCodes { get; set; }
        public DateTime RequestDate { get; set; }
        public DateTime? RequestDateTo { get; set; }
        public string RequestDateHijri { get; set; }
        public string RequestDateToHijri { get; set; }
        /// <summary>
        /// Both times are TimeSpan values with no date part, so the day they fall on comes from
        /// RequestDate and IsNextDay.
        /// </summary>
        public TimeSpan TimeFrom { get; set; }
        public TimeSpan TimeTo { get; set; }
        public bool IsNextDay { get; set; }
        /// <summary>
        /// MinutesCount always has a value, while the hour counts, the after-factor counts and Cost
        /// are nullable.
        /// </summary>
        public double MinutesCount { get; set; }
        public double? HoursCount { get; set; }
        public double? HoursCountAfterFactor { get; set; }
        public double? MinutesCountAfterFactor { get; set; }
        public double Factor { get; set; }
        public double? Cost { get; set; }
        /// <summary>
        /// PYear is a short and Period a byte, so Period can hold only 0 to 255.
        /// </summary>
        public short PYear { get; set; }
        public byte Period { get; set; }
        public DateTime? VacationDate { get; set; }
        public byte? VacationCode { get; set; }
        public int? OvertimeTypeCode { get; set; }
        public byte OvertimeEffectCode { get; set; }
        public byte DependOn { get; set; }
        public int TrackCode { get; set; }
        public string SectionCode { get; set; }
        public string CostCenter { get; set; }
        public string Notes { get; set; }
        public int RecordAddBy { get; set; }
        public DateTime RecordAddDate { get; set; }
        public string AddDateHijri { get; set; }
        public bool IsFromMobile { get; set; }
        public string FileName { get; set; }
        /// <summary>
        /// The file's content as a base64 string, paired with FileName.
        /// </summary>
        public string Filebase64 { get; set; }
    }


    /// <summary>One spreadsheet row of an overtime upload.</summary>
    public class OverTimeRequestTemplateExcelDataUpload
    {
        public int EmployeeId { get; set; }
        public DateTime RequestDate { get; set; }
        /// <summary>
        /// Unlike RequestDateTo on the request, this end date is not nullable, so every uploaded
        /// row has one.
        /// </summary>
        public DateTime RequestDateTo { get; set; }
        public double MinutesCount { get; set; }
        public DateTime ClientDateTime { get; set; }
        public int? TrackId { get; set; }
        public string CostCenter { get; set; }
        public string SectionCode { get; set; }
    }

    /// <summary>Why an uploaded row of an employee and date was not saved.</summary>
    public class OverTimeRequestEmployeeErrorDto
    {
        /// <summary>
        /// Keyed by the same EmployeeId and RequestDate pair as an uploaded row.
        /// </summary>
        public int EmployeeId { get; set; }
        public DateTime RequestDate { get; set; }
        public string Message { get; set; }
    }

    /// <summary>A signer of an overtime request (plain or symphony).</summary>
    public class OverTimeRequestSignatureDto
    {
        public long OverTimeRequestSignatureId { get; set; }
        public long OverTimeRequestId { get; set; }
        public int UserId { get; set; }
        public string UserName { get; set; }
        public int UserTypeCode { get; set; }
        public int StepNumber { get; set; }
        public byte Turn { get; set; }
        /// <summary>
        /// Turn and Approved are single bytes.
        /// </summary>
        public byte Approved { get; set; }
        public DateTime? SignatureDate { get; set; }
        public string SignatureComment { get; set; }
    }

    public class OverTimeSymphonyRequestSignatureDto : OverTimeRequestSignatureDto
    {
        /// <summary>
        /// The request this signature belongs to.
        /// </summary>
        public OverTimeSymphonyRequestDto Request { get; set; }
    }

    /// <summary>A row of the signature and history grids.</summary>
    public class OverTimeRequestSignatureGridDto
    {
        /// <summary>
        /// A flat row with only the request key, the employee, the date, hours, cost and approval
        /// state.
        /// </summary>
        public long OverTimeRequestSignatureId { get; set; }
        public long OverTimeRequestId { get; set; }
        public int EmployeeId { get; set; }
        public string EmployeeName { get; set; }
        public DateTime RequestDate { get; set; }
        public double? HoursCount { get; set; }
        public double? Cost { get; set; }
        public byte Approved { get; set; }
    }
}

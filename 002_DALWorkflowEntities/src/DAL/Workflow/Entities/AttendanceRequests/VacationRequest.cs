using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAL.Workflow.Entities.AttendanceRequests
{
    /// <summary>
    /// A line of a combined vacation request: the lines of one request share its UnitNumber, and
    /// the first line (lowest id) carries the request's signatures. Approvals: 0 waiting,
    /// 1 accepted, 2 rejected. MainType 0 is the request, 1 its cancellation.
    /// </summary>
    [Table("WF_VacationRequest")]
    public partial class VacationRequest
    {
        [Key]
        public long VacationRequestId { get; set; }
        public long UnitNumber { get; set; }
        public int EmployeeId { get; set; }
        public int VacationTypeId { get; set; }
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public string FromDateHijri { get; set; }
        public string ToDateHijri { get; set; }
        public TimeSpan? TimeFrom { get; set; }
        public TimeSpan? TimeTo { get; set; }
        public double? DaysCount { get; set; }
        public double? EffectDaysCount { get; set; }
        public int? Period { get; set; }
        public int? Pyear { get; set; }
        public DateTime? CompensationDate { get; set; }
        public int TrackCode { get; set; }
        public byte MainType { get; set; }
        public byte DepartmentApproval { get; set; }
        public byte Hrapproval { get; set; }
        public int? ReplacementEmployeeCode { get; set; }
        public int? MissionPlaceCode { get; set; }
        public byte? AirTicketRequired { get; set; }
        public bool IsHaveDisclaimer { get; set; }
        public int? DisclaimerTrackCode { get; set; }
        public byte? DisclaimerDepartmentApproval { get; set; }
        public string Notes { get; set; }
        public int AddBy { get; set; }
        public DateTime AddDate { get; set; }
        public int? ModifiedBy { get; set; }
        public DateTime? ModifiedDate { get; set; }

        public DateTime? DisclaimerSignatureDate { get; set; }

        public virtual VacationType VacationType { get; set; }
        public virtual SharedKernel.Global.Entities.Employee EmployeeCodeNavigation { get; set; }
        public virtual WfRequestStatus HRApprovalStatusNavigation { get; set; }
        public virtual WfRequestStatus DisclaimerDepartmentApprovalNavigation { get; set; }
        public virtual ICollection<VacationRequestSignature> VacationRequestSignatures { get; set; } = new List<VacationRequestSignature>();
    }

    /// <summary>A step of a vacation request's signature chain; Turn 0 is the signer's turn, 1 signed, 2 waiting.</summary>
    [Table("WF_VacationRequestSignature")]
    public partial class VacationRequestSignature
    {
        [Key]
        public long SignatureId { get; set; }
        public long VacationRequestId { get; set; }
        public int UserId { get; set; }
        public int UserTypeCode { get; set; }
        public int StepNumber { get; set; }
        public byte Turn { get; set; }
        public byte Approved { get; set; }
        public DateTime? SignatureDate { get; set; }
        public string SignatureComment { get; set; }

        public virtual VacationRequest VacationRequest { get; set; }
    }

    /// <summary>
    /// A kind of vacation. CollectCode 1 is taken from the yearly balance, 4 compensates a worked
    /// day off (its date is given). MaxDaysPerMonth/Week bound an employee's days of the type.
    /// </summary>
    [Table("VacationTypes")]
    public partial class VacationType
    {
        [Key]
        public int VacationCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public byte CollectCode { get; set; }
        public bool ReplacementEmployeeRequired { get; set; }
        public bool CantAddRequestForEmpHaveFingerPrint { get; set; }
        public bool IsMissionPlace { get; set; }
        public double? FixedNumberOfDays { get; set; }
        public int? MaxDaysPerMonth { get; set; }
        public int? MaxDaysPerWeek { get; set; }
        public bool? RequestSystem { get; set; }
        public bool? Closed { get; set; }
        public bool? ByTime { get; set; }
    }

    /// <summary>An employee's days of a vacation type for a year.</summary>
    [Table("VacationBalances")]
    public partial class VacationBalance
    {
        [Key]
        public int VacationBalanceId { get; set; }
        public int EmployeeId { get; set; }
        public int VacationTypeId { get; set; }
        public int Year { get; set; }
        public double Balance { get; set; }
    }

    /// <summary>A vacation already posted to the employee's attendance (a leave transaction).</summary>
    [Table("LeaveTransactions")]
    public partial class LeaveTransaction
    {
        [Key]
        public long LeaveTransactionId { get; set; }
        public int EmployeeId { get; set; }
        public int VacationTypeId { get; set; }
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
    }

    /// <summary>An official holiday, from FromDate to ToDate.</summary>
    [Table("Holidays")]
    public partial class Holiday
    {
        [Key]
        public int HolidayId { get; set; }
        public string Name { get; set; }
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
    }

    /// <summary>A fingerprint punch of an employee.</summary>
    [Table("AttendancePunches")]
    public partial class AttendancePunch
    {
        [Key]
        public long PunchId { get; set; }
        public int EmployeeId { get; set; }
        public DateTime PunchTime { get; set; }
    }
}

using System;
using System.Collections.Generic;

namespace DAL.Workflow.Entities.AdministrativeRequests
{
    /// <summary>An overtime request (WF_OverTimeRequest): hours of one employee on a date, costed and charged to a pay period.</summary>
    public partial class OverTimeRequest
    {
        public long OverTimeRequestId { get; set; }
        public int EmployeeId { get; set; }
        public DateTime RequestDate { get; set; }
        public DateTime? RequestDateTo { get; set; }
        public string RequestDateHijri { get; set; }
        public string RequestDateToHijri { get; set; }
        public TimeSpan TimeFrom { get; set; }
        public TimeSpan TimeTo { get; set; }
        public bool IsNextDay { get; set; }
        public double MinutesCount { get; set; }
        public double? HoursCount { get; set; }
        public double? HoursCountAfterFactor { get; set; }
        public double? MinutesCountAfterFactor { get; set; }
        public double Factor { get; set; }
        public double? Cost { get; set; }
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
        /// <summary>RequestAction: waiting, accepted by the last signer, or rejected.</summary>
        public byte Approved { get; set; }

        public virtual ICollection<OverTimeRequestSignature> OverTimeRequestSignatures { get; set; } = new List<OverTimeRequestSignature>();
    }

    /// <summary>A signer of an overtime request; Turn 0 signs now, 2 later, 1 has signed.</summary>
    public partial class OverTimeRequestSignature : IOverTimeSignature
    {
        public long OverTimeRequestSignatureId { get; set; }
        public long OverTimeRequestId { get; set; }
        public int UserId { get; set; }
        public int UserTypeCode { get; set; }
        public int StepNumber { get; set; }
        public byte Turn { get; set; }
        public byte Approved { get; set; }
        public DateTime? SignatureDate { get; set; }
        public string SignatureComment { get; set; }

        public virtual OverTimeRequest OverTimeRequest { get; set; }
    }

    /// <summary>A signer of the final approval of an overtime request (the hours attendance confirms); Turn as in the request's signatures.</summary>
    public partial class OverTimeRequestFinalSignature : IOverTimeSignature
    {
        public long OverTimeRequestFinalSignatureId { get; set; }
        public long OverTimeRequestId { get; set; }
        public int UserId { get; set; }
        public int UserTypeCode { get; set; }
        public int StepNumber { get; set; }
        public byte Turn { get; set; }
        public byte Approved { get; set; }
        public DateTime? SignatureDate { get; set; }
        public string SignatureComment { get; set; }
    }

    /// <summary>What the plain and the symphony overtime signatures share.</summary>
    public interface IOverTimeSignature
    {
        int UserId { get; }
        int StepNumber { get; }
        byte Turn { get; set; }
        byte Approved { get; set; }
        DateTime? SignatureDate { get; set; }
        string SignatureComment { get; set; }
    }

    /// <summary>An overtime type; DayKind 1 work day, 2 day off, 3 holiday.</summary>
    public partial class OverTimeType
    {
        public int OverTimeTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public double Factor { get; set; }
        public byte DayKind { get; set; }
        public bool CanEditCostCenter { get; set; }
    }
}

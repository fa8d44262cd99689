/*
 * Declares the overtime symphony request and its signers. A request owns its signatures through
 * OverTimeRequestId. Each signature implements IOverTimeSignature, so code written against that
 * interface handles these signers and the plain overtime signers alike. Audit and Signatures start
 * non-null on every new instance.
 */
using SharedKernel.Global.Entities;
using System;
using System.Collections.Generic;

namespace DAL.Workflow.Entities.AdministrativeRequests
{
    /// <summary>An overtime request of hours on a date (WF_OverTimeSymphonyRequest), costed from the basic salary.</summary>
    public partial class OverTimeSymphonyRequest
    {
        public long OverTimeRequestId { get; set; }
        public int EmployeeCode { get; set; }
        public DateTime OverTimeDate { get; set; }
        public int OvertimeTypeCode { get; set; }
        public double HoursCount { get; set; }
        public double Factor { get; set; }
        public double? BasicSalary { get; set; }
        public double? Cost { get; set; }
        public string SectionCode { get; set; }
        public int TrackCode { get; set; }
        public string Notes { get; set; }
        public byte Approved { get; set; }
        public bool IsCancelled { get; set; }
        /// <summary>
        /// Created with an empty CreateModify, so code can set audit fields on a new request
        /// without a null check.
        /// </summary>
        public CreateModify Audit { get; set; } = new CreateModify();

        public virtual Employee Employee { get; set; }
        /// <summary>
        /// Starts as an empty list, so a new request can take its first signer without creating the
        /// collection.
        /// </summary>
        public virtual ICollection<OverTimeSymphonyRequestSignature> Signatures { get; set; } = new List<OverTimeSymphonyRequestSignature>();
    }

    /// <summary>A signer of an overtime symphony request; Turn 0 signs now, 2 later, 1 has signed.</summary>
    public partial class OverTimeSymphonyRequestSignature : IOverTimeSignature
    {
        public long OverTimeRequestSignatureId { get; set; }
        /// <summary>
        /// Foreign key to the owning request's OverTimeRequestId.
        /// </summary>
        public long OverTimeRequestId { get; set; }
        public int UserId { get; set; }
        public int UserTypeCode { get; set; }
        public int StepNumber { get; set; }
        /// <summary>
        /// A byte here, as IOverTimeSignature requires, unlike the int Turn of the resignation
        /// signatures.
        /// </summary>
        public byte Turn { get; set; }
        public byte Approved { get; set; }
        public DateTime? SignatureDate { get; set; }
        public string SignatureComment { get; set; }

        public virtual OverTimeSymphonyRequest OverTimeRequest { get; set; }
    }
}

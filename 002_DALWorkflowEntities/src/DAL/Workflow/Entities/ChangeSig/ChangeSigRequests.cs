/*
 * Maps six request types (air ticket, punch correction, casual event, loan, promotion and penalty)
 * and their signature rows onto their WF_ tables for Entity Framework. Every request row has an
 * int key, a non-nullable TrackCode joined to WfTrack, and a MainType byte. Every signature row
 * points back at its request through that key and at the signing SecurityUser, with StepNumber,
 * Turn and Approved holding the state of its step. None of these requests declares a collection of
 * its signatures, so a query reaches a request, its employee and its track by starting from a
 * signature and following its navigations.
 */
using DAL.Workflow.Entities.BasicData;
using SharedKernel.Global.Entities;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAL.Workflow.Entities.ChangeSig
{
    // The request types whose signatures ChangeRequestsSignaturesAppService lists and no other area
    // keeps: only the columns its queries, the notification counts and the signature states read.
    // Turn 0 is the signer's turn, as on the other chains.

    [Table("WF_AirTicketRequest")]
    public class AirTicketRequest
    {
        /// <summary>
        /// Primary key, which AirTicketRequestSignature.AirTicketRequestCode refers to.
        /// </summary>
        [Key] public int AirTicketRequestCode { get; set; }
        public int EmployeeCode { get; set; }
        public DateTime? TicketFromDate { get; set; }
        public DateTime? TicketToDate { get; set; }
        /// <summary>
        /// The condition code and both airline codes are nullable, so EF makes these relations
        /// optional. A row without a code loads a null navigation instead of being dropped from an
        /// Include.
        /// </summary>
        public int? AirTicketConditionCode { get; set; }
        public int? GoingAirlineCode { get; set; }
        public int? BackAirlineCode { get; set; }
        /// <summary>
        /// TrackCode is not nullable, so EF treats the track relation as required; the same holds
        /// on the other five requests.
        /// </summary>
        public int TrackCode { get; set; }
        public byte MainType { get; set; }
        public string Comment { get; set; }
        public DateTime CreationDate { get; set; }
        [ForeignKey(nameof(EmployeeCode))] public virtual Employee EmployeeCodeNavigation { get; set; }
        [ForeignKey(nameof(AirTicketConditionCode))] public virtual AirTicketCondition AirTicketConditionCodeNavigation { get; set; }
        /// <summary>
        /// The going and back airlines both point at Airline. Each navigation names its own key
        /// through ForeignKey, which keeps the two relations apart so they can name different
        /// airlines.
        /// </summary>
        [ForeignKey(nameof(GoingAirlineCode))] public virtual Airline GoingAirlineCodeNavigation { get; set; }
        [ForeignKey(nameof(BackAirlineCode))] public virtual Airline BackAirlineCodeNavigation { get; set; }
        [ForeignKey(nameof(TrackCode))] public virtual WfTrack TrackCodeNavigation { get; set; }
    }

    [Table("WF_AirTicketRequestSignature")]
    public class AirTicketRequestSignature
    {
        [Key] public int AirTicketRequestSignatureCode { get; set; }
        public int AirTicketRequestCode { get; set; }
        public int UserCode { get; set; }
        public int UserTypeCode { get; set; }
        public int StepNumber { get; set; }
        /// <summary>
        /// Turn is an int on all six chains here, while VacationRequestSignature keeps it as a
        /// byte, so code that reads Turn across chains meets both types.
        /// </summary>
        public int Turn { get; set; }
        public byte Approved { get; set; }
        public DateTime? SignatureDate { get; set; }
        public string SignatureComment { get; set; }
        /// <summary>
        /// This is the way back from a signature to its request, and through it to the employee and
        /// the track, since the request has no signature collection.
        /// </summary>
        [ForeignKey(nameof(AirTicketRequestCode))] public virtual AirTicketRequest AirTicketRequestCodeNavigation { get; set; }
        [ForeignKey(nameof(UserCode))] public virtual SecurityUser UserCodeNavigation { get; set; }
    }

    /// <summary>A corrected punch (Direction 1 in, 2 out) on RequestDate at RequestTime.</summary>
    [Table("WF_FingerPrintRequest")]
    public class FingerPrintRequest
    {
        [Key] public int FingerPrintRequestId { get; set; }
        /// <summary>
        /// The employee key here is EmployeeId, as on the loan request, while the air ticket,
        /// promotion and penalty requests use EmployeeCode.
        /// </summary>
        public int EmployeeId { get; set; }
        public DateTime RequestDate { get; set; }
        public DateTime? RequestTime { get; set; }
        public byte? Direction { get; set; }
        public int TrackCode { get; set; }
        public byte MainType { get; set; }
        public string Notes { get; set; }
        public DateTime RecordAddDate { get; set; }
        [ForeignKey(nameof(EmployeeId))] public virtual Employee EmployeeCodeNavigation { get; set; }
        [ForeignKey(nameof(TrackCode))] public virtual WfTrack TrackCodeNavigation { get; set; }
    }

    [Table("WF_FingerPrintRequestSignature")]
    public class FingerPrintRequestSignature
    {
        [Key] public int FingerPrintRequestSignatureId { get; set; }
        public int FingerPrintRequestId { get; set; }
        public int UserId { get; set; }
        public int UserTypeCode { get; set; }
        public int StepNumber { get; set; }
        public int Turn { get; set; }
        public byte Approved { get; set; }
        public DateTime? SignatureDate { get; set; }
        public string SignatureComment { get; set; }
        /// <summary>
        /// The navigation is named FingerPrintRequestCodeNavigation while its key property is
        /// FingerPrintRequestId, so queries have to use both names as they stand.
        /// </summary>
        [ForeignKey(nameof(FingerPrintRequestId))] public virtual FingerPrintRequest FingerPrintRequestCodeNavigation { get; set; }
        [ForeignKey(nameof(UserId))] public virtual SecurityUser UserCodeNavigation { get; set; }
    }

    /// <summary>An event (not an employee's request): its dates, place and attendees.</summary>
    [Table("WF_CasualRequest")]
    public class CasualRequest
    {
        /// <summary>
        /// CasualRequest has no employee key or navigation, unlike the other five requests, so a
        /// filter or display by employee has nothing to read on this chain.
        /// </summary>
        [Key] public int CasualRequestCode { get; set; }
        public DateTime? EventDateFrom { get; set; }
        public DateTime? EventDateTo { get; set; }
        public string EventLocation { get; set; }
        public int? AttendeesCount { get; set; }
        public int TrackCode { get; set; }
        public byte MainType { get; set; }
        public string Comment { get; set; }
        public DateTime CreationDate { get; set; }
        /// <summary>
        /// This chain names its navigations WF_Track, WF_CasualRequest and SecurityUser, where most
        /// other chains use TrackCodeNavigation-style names. Code written against one chain's
        /// property names does not carry over to this one.
        /// </summary>
        [ForeignKey(nameof(TrackCode))] public virtual WfTrack WF_Track { get; set; }
    }

    [Table("WF_CasualRequestSignature")]
    public class CasualRequestSignature
    {
        [Key] public int CasualRequestSignatureCode { get; set; }
        public int CasualRequestCode { get; set; }
        public int UserCode { get; set; }
        public int UserTypeCode { get; set; }
        public int StepNumber { get; set; }
        public int Turn { get; set; }
        public byte Approved { get; set; }
        public DateTime? SignatureDate { get; set; }
        public string SignatureComment { get; set; }
        [ForeignKey(nameof(CasualRequestCode))] public virtual CasualRequest WF_CasualRequest { get; set; }
        [ForeignKey(nameof(UserCode))] public virtual SecurityUser SecurityUser { get; set; }
    }

    [Table("WF_LoanRequest")]
    public class LoanRequest
    {
        [Key] public int LoanRequestId { get; set; }
        public int EmployeeId { get; set; }
        public DateTime RequestDate { get; set; }
        public int LoanTypeCode { get; set; }
        /// <summary>
        /// LoanAmount is a decimal, unlike the double salary amounts in BasicData. Both it and
        /// NumberOfInstallments are nullable, so sums or per-installment figures must allow for
        /// null.
        /// </summary>
        public decimal? LoanAmount { get; set; }
        public int? NumberOfInstallments { get; set; }
        public string RequestReason { get; set; }
        public int TrackCode { get; set; }
        public byte MainType { get; set; }
        public DateTime RecordAddDate { get; set; }
        [ForeignKey(nameof(EmployeeId))] public virtual Employee EmployeeCodeNavigation { get; set; }
        /// <summary>
        /// LoanTypeCode is not nullable, so the loan type is a required relation, like the track.
        /// </summary>
        [ForeignKey(nameof(LoanTypeCode))] public virtual LoanType LoanTypeCodeNavigation { get; set; }
        [ForeignKey(nameof(TrackCode))] public virtual WfTrack TrackCodeNavigation { get; set; }
    }

    [Table("WF_LoanRequestSignature")]
    public class LoanRequestSignature
    {
        [Key] public int LoanRequestSignatureId { get; set; }
        public int LoanRequestId { get; set; }
        public int UserId { get; set; }
        public int UserTypeCode { get; set; }
        public int StepNumber { get; set; }
        public int Turn { get; set; }
        public byte Approved { get; set; }
        public DateTime? SignatureDate { get; set; }
        public string SignatureComment { get; set; }
        [ForeignKey(nameof(LoanRequestId))] public virtual LoanRequest LoanRequestCodeNavigation { get; set; }
        [ForeignKey(nameof(UserId))] public virtual SecurityUser UserCodeNavigation { get; set; }
    }

    [Table("WF_PromotionRequest")]
    public class PromotionRequest
    {
        [Key] public int PromotionRequestCode { get; set; }
        public int EmployeeCode { get; set; }
        public DateTime? EffectDate { get; set; }
        /// <summary>
        /// PromotionReasonsCode is nullable, so a promotion without a reason loads a null
        /// PromotionReasonsCodeNagation.
        /// </summary>
        public int? PromotionReasonsCode { get; set; }
        public int TrackCode { get; set; }
        public byte MainType { get; set; }
        /// <summary>
        /// Among these six requests, only the promotion carries DepartmentApproval and HRApproval
        /// bytes beside its signature chain.
        /// </summary>
        public byte DepartmentApproval { get; set; }
        public byte HRApproval { get; set; }
        public string Comment { get; set; }
        public DateTime CreationDate { get; set; }
        /// <summary>
        /// The promotion chain's navigations are named EmployeesCodeNavgation,
        /// PromotionReasonsCodeNagation and TrackCodeNavgation, and its signature's are
        /// WfPromotionRequestCodeNavgation and SecurityUserCodeNavgation. Queries must use these
        /// names exactly as spelled.
        /// </summary>
        [ForeignKey(nameof(EmployeeCode))] public virtual Employee EmployeesCodeNavgation { get; set; }
        [ForeignKey(nameof(PromotionReasonsCode))] public virtual PromotionReason PromotionReasonsCodeNagation { get; set; }
        [ForeignKey(nameof(TrackCode))] public virtual WfTrack TrackCodeNavgation { get; set; }
    }

    [Table("WF_PromotionRequestSignature")]
    public class PromotionRequestSignature
    {
        [Key] public int PromotionRequestSignatureCode { get; set; }
        public int PromotionRequestCode { get; set; }
        public int UserCode { get; set; }
        public int UserTypeCode { get; set; }
        public int StepNumber { get; set; }
        public int Turn { get; set; }
        public byte Approved { get; set; }
        public DateTime? SignatureDate { get; set; }
        public string SignatureComment { get; set; }
        [ForeignKey(nameof(PromotionRequestCode))] public virtual PromotionRequest WfPromotionRequestCodeNavgation { get; set; }
        [ForeignKey(nameof(UserCode))] public virtual SecurityUser SecurityUserCodeNavgation { get; set; }
    }

    [Table("WF_PenaltyRequest")]
    public class PenaltyRequest
    {
        [Key] public int PenaltyRequestCode { get; set; }
        public int EmployeeCode { get; set; }
        /// <summary>
        /// PenaltyDate and PenaltyCode are not nullable, so every penalty request has a date and a
        /// type, and the type relation is required.
        /// </summary>
        public DateTime PenaltyDate { get; set; }
        public int PenaltyCode { get; set; }
        public int TrackCode { get; set; }
        public byte MainType { get; set; }
        public string Comment { get; set; }
        public DateTime CreationDate { get; set; }
        [ForeignKey(nameof(EmployeeCode))] public virtual Employee EmployeeCodeNavigation { get; set; }
        [ForeignKey(nameof(PenaltyCode))] public virtual PenaltyType PenaltyCodeNavigation { get; set; }
        [ForeignKey(nameof(TrackCode))] public virtual WfTrack TrackCodeNavigation { get; set; }
    }

    [Table("WF_PenaltyRequestSignature")]
    public class PenaltyRequestSignature
    {
        [Key] public int PenaltyRequestSignatureCode { get; set; }
        public int PenaltyRequestCode { get; set; }
        public int UserCode { get; set; }
        public int UserTypeCode { get; set; }
        public int StepNumber { get; set; }
        public int Turn { get; set; }
        public byte Approved { get; set; }
        public DateTime? SignatureDate { get; set; }
        public string SignatureComment { get; set; }
        /// <summary>
        /// Like the other signature rows, each row is one step of one penalty request; UserCode
        /// names the signer through SecurityUser.
        /// </summary>
        [ForeignKey(nameof(PenaltyRequestCode))] public virtual PenaltyRequest PenaltyRequestCodeNavigation { get; set; }
        [ForeignKey(nameof(UserCode))] public virtual SecurityUser UserCodeNavigation { get; set; }
    }
}

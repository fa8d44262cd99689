using SharedKernel.Global.Entities;
using System;
using System.Collections.Generic;

namespace DAL.Workflow.Entities.AdministrativeRequests
{
    /// <summary>
    /// An employee's resignation. Its track's signatures decide DepartmentApproval; once it is
    /// approved, the signatures of the disclaimer track (DisclaimerTrackCode) decide
    /// DisclaimerDepartmentApproval, and HR gives HRApproval. MainType 1 is a request, 2 a
    /// cancelled one.
    /// </summary>
    public partial class ResignationRequest
    {
        public int ResignationRequestCode { get; set; }
        public int EmployeeCode { get; set; }
        public DateTime ResignationDate { get; set; }
        public int ResignationReasonCode { get; set; }
        public string Comment { get; set; }
        public int TrackCode { get; set; }
        public byte MainType { get; set; }
        public byte DepartmentApproval { get; set; }
        public byte HRApproval { get; set; }
        public byte? DisclaimerDepartmentApproval { get; set; }
        public int? DisclaimerTrackCode { get; set; }
        public int CreatedBy { get; set; }
        public DateTime CreationDate { get; set; }
        public int? ModifiedBy { get; set; }
        public DateTime? ModificationDate { get; set; }

        public virtual Employee EmployeesCodeNavigation { get; set; }
        public virtual ResignationReason ResignationReasonCodeNavigation { get; set; }
        public virtual WfRequestStatus DepartmentApprovalStatusNavigation { get; set; }
        public virtual WfRequestStatus HRApprovalStatusNavigation { get; set; }
        public virtual WfRequestStatus DisclaimerDepartmentApprovalNavigation { get; set; }
        public virtual ICollection<ResignationRequestSignature> ResignationRequestSignatures { get; set; } = new List<ResignationRequestSignature>();
    }

    /// <summary>
    /// A step of a resignation's track: the user whose Turn is 0 signs next, 2 waits, 1 has signed
    /// (Approved 1 approved, 2 refused).
    /// </summary>
    public partial class ResignationRequestSignature
    {
        public int ResignationRequestSignatureCode { get; set; }
        public int ResignationRequestCode { get; set; }
        public int UserCode { get; set; }
        public int UserTypeCode { get; set; }
        public int StepNumber { get; set; }
        public int Turn { get; set; }
        public byte Approved { get; set; }
        public string SignatureComment { get; set; }
        public DateTime? SignatureDate { get; set; }
        public string SignatureDateHijri { get; set; }
        public string SignatureTime { get; set; }

        public virtual ResignationRequest ResignationRequestNavigation { get; set; }
        public virtual SecurityUser SecurityUserNavigation { get; set; }
        public virtual WfRequestStatus WFRequestStatusNavigation { get; set; }
    }

    /// <summary>A reason of resignation; with HaveDifferentTrack its requests follow the employee's track for the reason.</summary>
    public partial class ResignationReason
    {
        public int ResignationReasonCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public bool HaveDifferentTrack { get; set; }
        public CreateModify Audit { get; set; } = new CreateModify();
    }

    /// <summary>
    /// A step of the disclaimer of a resignation (RequestTypeId 7, RequestCode its code) or of a
    /// vacation (RequestCode its UnitNumber).
    /// </summary>
    public partial class DisclaimerRequestSignature
    {
        public int DisclaimerRequestSignatureCode { get; set; }
        public int RequestCode { get; set; }
        public int RequestTypeId { get; set; }
        public int StepNumber { get; set; }
        public int Turn { get; set; }
        public byte Approved { get; set; }
        public int UserCode { get; set; }
        public int? OldUserCode { get; set; }
        public string SignatureComment { get; set; }
        public DateTime? SignatureDate { get; set; }
        public string SignatureDateHijri { get; set; }
        public string SignatureTime { get; set; }
        public decimal? AmountRemaining { get; set; }
        public int? ChangedBy { get; set; }
        public DateTime? ChangeDate { get; set; }

        public virtual SecurityUser SecurityUserNavigation { get; set; }
        public virtual WfRequestStatus WFRequestStatusNavigation { get; set; }
    }
}

using FluentValidation;
using System;
using System.Collections.Generic;

namespace Models.Workflow.AdministrativeRequests.Dto
{
    /// <summary>A resignation request; EmployeeCode empty means the caller's own employee.</summary>
    public class ResignationRequestDto : BaseDto
    {
        public int ResignationRequestCode { get; set; }
        public int? EmployeeCode { get; set; }
        public DateTime? ResignationDate { get; set; }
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
    }

    /// <summary>
    /// A resignation request with its names in the caller's language, the caller's signature
    /// whose turn it is (SignatureCode, 0 if none) and, when asked, its signatures.
    /// </summary>
    public class ResignationRequestDetailsDto : ResignationRequestDto
    {
        public string EmployeeName { get; set; }
        public string ResignationReasonName { get; set; }
        public string DepartmentApprovalName { get; set; }
        public string HRApprovalName { get; set; }
        public string DisclaimerDepartmentApprovalName { get; set; }
        public int SignatureCode { get; set; }
        public List<ResignationRequestSignatureDto> Signatures { get; set; }
    }

    /// <summary>A signature of a resignation request; Approved 1 approves, 2 refuses.</summary>
    public class ResignationRequestSignatureDto
    {
        public int ResignationRequestSignatureCode { get; set; }
        public int ResignationRequestCode { get; set; }
        public int UserCode { get; set; }
        public int StepNumber { get; set; }
        public int Turn { get; set; }
        public byte Approved { get; set; }
        public string SignatureComment { get; set; }
        public DateTime? SignatureDate { get; set; }
        public string SignatureDateHijri { get; set; }
        public string SignatureTime { get; set; }
        public string UserName { get; set; }
        public string EmployeeName { get; set; }
        public string ApprovalName { get; set; }
    }

    /// <summary>
    /// A disclaimer signature; Approved 1 approves, 2 refuses. For a vacation, EmployeeCode,
    /// EmployeeName and RequestDate are the vacation's.
    /// </summary>
    public class DisclaimerSignatureDto
    {
        public int DisclaimerRequestSignatureCode { get; set; }
        public int RequestCode { get; set; }
        public int RequestTypeId { get; set; }
        public int StepNumber { get; set; }
        public int Turn { get; set; }
        public byte Approved { get; set; }
        public int UserCode { get; set; }
        public string SignatureComment { get; set; }
        public DateTime? SignatureDate { get; set; }
        public string SignatureDateHijri { get; set; }
        public string SignatureTime { get; set; }
        public decimal? AmountRemaining { get; set; }
        public string UserName { get; set; }
        public string ApprovalName { get; set; }
        public int? EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public DateTime? RequestDate { get; set; }
    }

    /// <summary>A resignation names its date and reason.</summary>
    public class ResignationRequestValidator : AbstractValidator<ResignationRequestDto>
    {
        public ResignationRequestValidator()
        {
            RuleFor(p => p.ResignationDate).NotNull();
            RuleFor(p => p.ResignationReasonCode).GreaterThan(0);
        }
    }
}

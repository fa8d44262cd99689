using DALTATO.ExtensionMethods.Paging;
using System;

namespace DAL.Workflow.Models
{
    /// <summary>
    /// A search of a user's signatures: the request's main type, creation dates, employee and
    /// section, the department states (Dept*) and signature states (Signature*) wanted, a quick
    /// text search and the page.
    /// </summary>
    public partial class RequestSearchModel
    {
        public int SrchUserId { get; set; }
        public byte? SrchMainType { get; set; }
        public DateTime? FromCreationDate { get; set; }
        public DateTime? ToCreationDate { get; set; }
        public int? SrchEmployeeId { get; set; }
        public string SrchSection { get; set; }
        public bool DeptPending { get; set; }
        public bool DeptAccepted { get; set; }
        public bool DeptRefused { get; set; }
        public bool SignaturePending { get; set; }
        public bool SignatureAccepted { get; set; }
        public bool SignatureRefused { get; set; }
        public bool IsQuickSearch { get; set; }
        public string SrchQuickSearch { get; set; }
        public PagingRequest PagingRequest { get; set; }
    }

    /// <summary>A disclaimer signature of a user, with its resignation or vacation request.</summary>
    public class DisclaimerRequestModel
    {
        public int RequestCode { get; set; }
        public int DisclaimerRequestSignatureCode { get; set; }
        public byte SignatureApprove { get; set; }
        public int EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public DateTime CreationDate { get; set; }
        public string DepartmentApprovalName { get; set; }
        public string HRApprovalName { get; set; }
        public string SignatureComment { get; set; }
        public byte MainType { get; set; }
        public int RequestTypeId { get; set; }
        public string RequestTypeName { get; set; }
        public int CreatedBy { get; set; }
    }
}

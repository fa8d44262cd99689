/*
 * Extend the master request with a mobile flag and one detail object for each of seven more
 * request kinds, and define those detail types. Each detail carries MasterRequestCode as the key
 * of the master request it belongs to, so a master row pairs with the detail of its kind.
 * ResidenceRequestDto gains members here beside the ResidenceTypeCode declared with the master
 * request. MasterRequestPostResponseDto returns the saved code together with a list of employees.
 */
using System;

namespace Models.Workflow
{
    public partial class WfMasterRequestDto
    {
        /// <summary>Whether the request was sent from the mobile app (set by the controller).</summary>
        public bool IsFromMobile { get; set; }
        public ChangeSectionDepartRequestDto ChangeSectionDepartRequestNavigations { get; set; }
        public EmployeeDelegationRequestDto EmployeeDelegationRequestNavigations { get; set; }
        public IntroductionletterRequestDto IntroductionletterRequestNavigations { get; set; }
        /// <summary>
        /// Unlike the other navigations, this name has a WF_ prefix, and
        /// WfManpowerBudgetRequestSaveValidator reads it by this exact name, so a rename must
        /// change the validator too.
        /// </summary>
        public WfManpowerBudgetRequestDto WF_ManpowerBudgetRequestNavigations { get; set; }
        public HireCandidateRequestDto HireCandidateRequestNavigations { get; set; }
        public ReimbursementRequestDto ReimbursementRequestNavigations { get; set; }
        public ScholarshipRequestDto ScholarshipRequestNavigations { get; set; }
    }

    public class ChangeSectionDepartRequestDto
    {
        public int MasterRequestCode { get; set; }
        public string CurrentSectionCode { get; set; }
        public string NewSectionCode { get; set; }
        public string Reason { get; set; }
    }

    public class EmployeeDelegationRequestDto
    {
        public int MasterRequestCode { get; set; }
        public int EmpDelegationId { get; set; }
    }

    public class IntroductionletterRequestDto
    {
        public int MasterRequestCode { get; set; }
        public int LetterTypeCode { get; set; }
        public int LetterAuthorityCode { get; set; }
        public int? LetterAuthenticationCode { get; set; }
        public string Notes { get; set; }
    }

    public class WfManpowerBudgetRequestDto
    {
        public int MasterRequestCode { get; set; }
        public string SectionCode { get; set; }
        public bool ApproveSectionManager { get; set; }
        public string PositionCode { get; set; }
        public int RequestedCount { get; set; }
    }

    public class HireCandidateRequestDto
    {
        public int MasterRequestCode { get; set; }
        public int? NewEmployeesRequestCode { get; set; }
        public string RecruitJobPositionCode { get; set; }
        public int? CandidateUserCode { get; set; }
        public bool IsForeigner { get; set; }
    }

    public class ReimbursementRequestDto
    {
        public int MasterRequestCode { get; set; }
        /// <summary>
        /// Decimal keeps base-10 amounts exact; the expense date and payment method are nullable
        /// and may be left unset.
        /// </summary>
        public decimal Amount { get; set; }
        public DateTime? ExpenseDate { get; set; }
        public string Description { get; set; }
        public byte? PaymentMethod { get; set; }
        public string BankAccountNo { get; set; }
    }

    public class ScholarshipRequestDto
    {
        public int MasterRequestCode { get; set; }
        public int? ProgramTitleTypeCode { get; set; }
        public int? SchoolTitleTypeCode { get; set; }
    }

    public partial class ResidenceRequestDto
    {
        /// <summary>
        /// These join ResidenceTypeCode from the other part of the class, and no member may be
        /// declared twice across the parts.
        /// </summary>
        public int MasterRequestCode { get; set; }
        public int? TypeResidencyFeeCode { get; set; }
        public string PaymentNo { get; set; }
    }

    /// <summary>The code of the request just saved and the signers mailed about it.</summary>
    public class MasterRequestPostResponseDto
    {
        public int MasterRequestCode { get; set; }
        /// <summary>
        /// Named in lower camel case unlike the other properties, so serializers that keep property
        /// names as written emit it as lstMailAddresses.
        /// </summary>
        public System.Collections.Generic.List<SharedKernel.Global.Dto.EmployeeDto> lstMailAddresses { get; set; }
    }
}

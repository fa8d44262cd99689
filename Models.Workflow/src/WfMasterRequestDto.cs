/*
 * Define the master request of the request engine. It holds header fields, including dates with
 * Hijri text, lists of signatures, files and conditions, and one optional detail object per
 * request kind; six of those are declared here. The audit overrides let the base class apply the
 * shared CreateModifyDto first, then copy its values into the header fields. On create they also
 * fill the Hijri creation date. WfMasterRequestsFileDto and ResidenceRequestDto are partial and
 * gain members elsewhere in the namespace.
 */
using Models.Workflow.RecruitRequests.Dto;
using SharedKernel.Global.Dto;
using SharedKernel.Global.Helper;
using System;
using System.Collections.Generic;

namespace Models.Workflow
{
    /// <summary>
    /// A request of the master-request engine, with its signatures, files, conditions and the
    /// detail row of its kind.
    /// </summary>
    public partial class WfMasterRequestDto : BaseDto
    {
        /// <summary>
        /// Nullable on the header, though every child and detail type holds MasterRequestCode as a
        /// non-nullable int.
        /// </summary>
        public int? MasterRequestCode { get; set; }
        public int MasterRequestNo { get; set; }
        public int RequestTypeCode { get; set; }
        public int TrackCode { get; set; }
        public int? EmployeeCode { get; set; }
        public byte? LocationCode { get; set; }
        public byte MainType { get; set; }
        public int? AssignmentCode { get; set; }
        public DateTime? RequestDate { get; set; }
        /// <summary>
        /// Of the three Hijri strings, the overrides below fill only CreationDateHijri.
        /// </summary>
        public string RequestDateHijri { get; set; }
        public int CreatedBy { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreationDateHijri { get; set; }
        public int? ModifiedBy { get; set; }
        public DateTime? ModificationDate { get; set; }
        public string ModificationDateHijri { get; set; }
        public bool IsApplyDuplicate { get; set; }
        public bool DisplayFromSig { get; set; }

        public JobOfferRequestDto JobOfferRequest { get; set; }
        public List<WfMasterRequestsSignatureDto> WfMasterRequestsSignatures { get; set; }
        public List<WfMasterRequestsFileDto> WfMasterRequestsFiles { get; set; }
        /// <summary>
        /// Its spelling differs from the other navigation names, and callers and serialized data
        /// must use it exactly as written.
        /// </summary>
        public List<MasterRequestsConditionDto> WfMasterRequestsConditionNaviagtions { get; set; }
        public FinancialPaymentHrRequestDto FinancialPaymentHrRequestNavigations { get; set; }
        public TransferRequestDto TransferRequestNavigations { get; set; }
        public AssignmentRequestDto AssignmentRequestNavigations { get; set; }
        public ResidenceRequestDto ResidenceRequestNavigations { get; set; }
        public GeneralsRequestDto GeneralsRequestNavigations { get; set; }
        public FinancialPaymentRequestDto FinancialPaymentRequestNavigations { get; set; }

        /// <summary>
        /// A null CreatedBy or CreationDate in audit becomes 0 or DateTime.MinValue through
        /// GetValueOrDefault. Example: CreatedBy 7 with a null CreationDate gives CreatedBy 7 and
        /// CreationDate DateTime.MinValue. The Hijri text is then converted from that MinValue
        /// date.
        /// </summary>
        public override void SetAuditProperties(CreateModifyDto audit, bool fillHijriDates = true)
        {
            base.SetAuditProperties(audit, fillHijriDates);
            CreatedBy = audit.CreatedBy.GetValueOrDefault();
            CreationDate = audit.CreationDate.GetValueOrDefault();
            // When fillHijriDates is false, CreationDateHijri keeps whatever value it already had.
            if (fillHijriDates)
                CreationDateHijri = CreationDate.ConvertDateToHijri();
        }

        /// <summary>
        /// Unlike the create path, the values are copied as nullables, so nulls in audit stay null,
        /// and no Hijri modification date is filled.
        /// </summary>
        public override void SetEditAuditProperties(CreateModifyDto audit)
        {
            base.SetEditAuditProperties(audit);
            ModifiedBy = audit.ModifiedBy;
            ModificationDate = audit.ModificationDate;
        }
    }

    public partial class WfMasterRequestsSignatureDto
    {
        public int MasterRequestSignatureCode { get; set; }
        public int MasterRequestCode { get; set; }
        public int UserCode { get; set; }
        public int UserTypeCode { get; set; }
        public int StepNumber { get; set; }
        public int Turn { get; set; }
        public byte Approved { get; set; }
    }

    public partial class WfMasterRequestsFileDto
    {
        public int MasterRequestFileCode { get; set; }
        public int MasterRequestCode { get; set; }
        public string FileName { get; set; }
    }

    public partial class MasterRequestsConditionDto
    {
        public int MasterRequestConditionCode { get; set; }
        public int MasterRequestCode { get; set; }
        public int ConditionCode { get; set; }
    }

    /// <summary>The detail of the request kinds whose fields the engine reads.</summary>
    public partial class FinancialPaymentHrRequestDto { public string CostCenterCode { get; set; } }
    public partial class TransferRequestDto { public string NewSectionCode { get; set; } }
    public partial class AssignmentRequestDto { public string SectionCode { get; set; } }
    public partial class ResidenceRequestDto { public int ResidenceTypeCode { get; set; } }
    public partial class GeneralsRequestDto { public int GeneralRequestTypeCode { get; set; } }
    public partial class FinancialPaymentRequestDto { public int FinancialPaymentTypeCode { get; set; } }

    public partial class WfRequestTypeDto
    {
        public int RequestTypeId { get; set; }
        public string RequestTypeName { get; set; }
        public string RequestTypeNameEn { get; set; }
        public int? DaysAfterRequestDate { get; set; }
        public int? DaysBeforeRequestDate { get; set; }
    }
}

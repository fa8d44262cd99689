using DAL.Workflow.Entities.RecruitRequests;
using System;
using System.Collections.Generic;

namespace DAL.Workflow.Entities
{
    /// <summary>
    /// A request of the master-request engine: its type, track, employee and dates, the
    /// signatures of its track, and the detail row of its kind.
    /// </summary>
    public partial class WfMasterRequest
    {
        public int MasterRequestCode { get; set; }
        public int MasterRequestNo { get; set; }
        public int RequestTypeCode { get; set; }
        public int TrackCode { get; set; }
        public int? EmployeeCode { get; set; }
        public byte? LocationCode { get; set; }
        public byte MainType { get; set; }
        public DateTime? RequestDate { get; set; }
        public string RequestDateHijri { get; set; }
        public int CreatedBy { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreationDateHijri { get; set; }
        public int? ModifiedBy { get; set; }
        public DateTime? ModificationDate { get; set; }
        public string ModificationDateHijri { get; set; }

        public virtual JobOfferRequest JobOfferRequest { get; set; }
        public virtual MonthlyEffectsRequest MonthlyEffectsRequestNavigations { get; set; }
        public virtual WfManpowerBudgetRequest WF_ManpowerBudgetRequestNavigations { get; set; }
        public virtual ICollection<WfMasterRequestsSignature> WfMasterRequestsSignatures { get; set; } = new List<WfMasterRequestsSignature>();
        public virtual ICollection<WfMasterRequestsFile> WfMasterRequestsFiles { get; set; } = new List<WfMasterRequestsFile>();
        public virtual ICollection<WfMasterRequestsCondition> WfMasterRequestsConditionNaviagtions { get; set; } = new List<WfMasterRequestsCondition>();
    }

    /// <summary>
    /// One step of a request's signature chain: who signs, at which step, whose turn it is (0 now,
    /// 2 later) and what they did (Approved: waiting, accepted or rejected).
    /// </summary>
    public partial class WfMasterRequestsSignature
    {
        public int MasterRequestSignatureCode { get; set; }
        public int MasterRequestCode { get; set; }
        public int UserCode { get; set; }
        public int UserTypeCode { get; set; }
        public int StepNumber { get; set; }
        public int Turn { get; set; }
        public byte Approved { get; set; }

        public virtual WfMasterRequest MasterRequestCodeNavigation { get; set; }
    }

    public partial class WfMasterRequestsFile
    {
        public int MasterRequestFileCode { get; set; }
        public int MasterRequestCode { get; set; }
        public string FileName { get; set; }
    }

    public partial class WfMasterRequestsCondition
    {
        public int MasterRequestConditionCode { get; set; }
        public int MasterRequestCode { get; set; }
        public int ConditionCode { get; set; }
    }

    /// <summary>The monthly-effects detail of a master request (the fields the engine reads).</summary>
    public partial class MonthlyEffectsRequest
    {
        public int MasterRequestCode { get; set; }
        public int MonthlyEffectTypeCode { get; set; }
    }

    /// <summary>The manpower-budget detail of a master request (the fields the engine reads).</summary>
    public partial class WfManpowerBudgetRequest
    {
        public int MasterRequestCode { get; set; }
        public string SectionCode { get; set; }
        public bool ApproveSectionManager { get; set; }
    }
}

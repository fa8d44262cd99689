/*
 * Extends the partial WfMasterRequest with one reference navigation for each further request kind,
 * and adds the requested position and count to WfManpowerBudgetRequest.
 */
using DAL.Workflow.Entities.AdministrativeRequests;
using DAL.Workflow.Entities.RecruitRequests;

namespace DAL.Workflow.Entities
{
    public partial class WfMasterRequest
    {
        /// <summary>
        /// Each is a single reference, not a collection, so a master request reaches at most one
        /// detail row of each kind.
        /// </summary>
        public virtual ChangeSectionDepartRequest ChangeSectionDepartRequestNavigations { get; set; }
        public virtual EmployeeDelegationRequest EmployeeDelegationRequestNavigations { get; set; }
        public virtual IntroductionletterRequest IntroductionletterRequestNavigations { get; set; }
        public virtual HireCandidateRequest HireCandidateRequestNavigations { get; set; }
        public virtual ReimbursementRequest ReimbursementRequestNavigations { get; set; }
        public virtual ScholarshipRequest ScholarshipRequestNavigations { get; set; }
        public virtual ResidenceRequest ResidenceRequestNavigations { get; set; }
    }

    /// <summary>The position and the number of employees the manpower-budget request asks for.</summary>
    public partial class WfManpowerBudgetRequest
    {
        /// <summary>
        /// Together with SectionCode, this names the position a section asks a budget for.
        /// </summary>
        public string PositionCode { get; set; }
        public int RequestedCount { get; set; }
    }
}

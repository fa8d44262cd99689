/*
 * Validate a manpower-budget request before saving. The save DTO is a WfMasterRequestDto with
 * nothing added. Its validator requires a request date and the budget detail. A grid row and a
 * per-position budget summary are defined here as well.
 */
using FluentValidation;
using System;

namespace Models.Workflow.RecruitRequests.Dto
{
    public class WfManpowerBudgetRequestSaveDto : WfMasterRequestDto { }

    public class WfManpowerBudgetRequestSaveValidator : AbstractValidator<WfManpowerBudgetRequestSaveDto>
    {
        public WfManpowerBudgetRequestSaveValidator()
        {
            RuleFor(p => p.RequestDate).NotNull();
            RuleFor(p => p.WF_ManpowerBudgetRequestNavigations).NotNull();
            // The inner rules run only for a non-null detail, so the chained properties are never
            // read through null. Example: a null detail fails only the NotNull rule, while a
            // detail with an empty SectionCode and RequestedCount 0 fails both inner rules.
            When(p => p.WF_ManpowerBudgetRequestNavigations != null, () =>
            {
                RuleFor(p => p.WF_ManpowerBudgetRequestNavigations.SectionCode).NotEmpty();
                // A count of 0 or less fails, and 1 passes.
                RuleFor(p => p.WF_ManpowerBudgetRequestNavigations.RequestedCount).GreaterThan(0);
            });
        }
    }

    public class ManpowerBudgetRequestOutPutGridDto
    {
        public int MasterRequestCode { get; set; }
        public int MasterRequestNo { get; set; }
        public DateTime? RequestDate { get; set; }
        public int CreatedBy { get; set; }
        public string SectionCode { get; set; }
        public string PositionCode { get; set; }
        public int RequestedCount { get; set; }
    }

    /// <summary>A position's budget in a section, what other open requests already ask for it, and what is left.</summary>
    public class PositionBudgetDetailsDto
    {
        public string PositionCode { get; set; }
        public int BudgetCount { get; set; }
        public int RequestedCount { get; set; }
        public int RemainingCount { get; set; }
    }
}

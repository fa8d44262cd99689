/*
 * Adds no members to WfMasterRequestDto. The validator requires RequestDate and the navigation
 * object, and it requires Amount above 0 only when that object exists.
 */
using FluentValidation;

namespace Models.Workflow.AdministrativeRequests.Dto
{
    public class WfReimbursementRequestSaveDto : WfMasterRequestDto { }

    public class WfReimbursementRequestSaveValidator : AbstractValidator<WfReimbursementRequestSaveDto>
    {
        public WfReimbursementRequestSaveValidator()
        {
            RuleFor(p => p.RequestDate).NotNull();
            RuleFor(p => p.ReimbursementRequestNavigations).NotNull();
            RuleFor(p => p.ReimbursementRequestNavigations.Amount).GreaterThan(0).When(p => p.ReimbursementRequestNavigations != null);
        }
    }
}

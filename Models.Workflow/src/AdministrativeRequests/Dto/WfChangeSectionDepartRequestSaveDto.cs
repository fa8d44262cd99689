/*
 * Adds no members to WfMasterRequestDto. The validator requires RequestDate and the navigation
 * object, and it requires a non-empty NewSectionCode only when that object is present, so a null
 * object gives one NotNull failure and no null dereference.
 */
using FluentValidation;

namespace Models.Workflow.AdministrativeRequests.Dto
{
    public class WfChangeSectionDepartRequestSaveDto : WfMasterRequestDto { }

    public class WfChangeSectionDepartRequestSaveValidator : AbstractValidator<WfChangeSectionDepartRequestSaveDto>
    {
        public WfChangeSectionDepartRequestSaveValidator()
        {
            RuleFor(p => p.RequestDate).NotNull();
            RuleFor(p => p.ChangeSectionDepartRequestNavigations).NotNull();
            RuleFor(p => p.ChangeSectionDepartRequestNavigations.NewSectionCode).NotEmpty().When(p => p.ChangeSectionDepartRequestNavigations != null);
        }
    }
}

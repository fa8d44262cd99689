/*
 * Adds no members to WfMasterRequestDto. The validator requires RequestDate and the navigation
 * object. A letter-authentication lookup type sits alongside.
 */
using FluentValidation;

namespace Models.Workflow.AdministrativeRequests.Dto
{
    public class WfIntroductionletterRequestSaveDto : WfMasterRequestDto { }

    public class WfIntroductionletterRequestSaveValidator : AbstractValidator<WfIntroductionletterRequestSaveDto>
    {
        public WfIntroductionletterRequestSaveValidator()
        {
            RuleFor(p => p.RequestDate).NotNull();
            RuleFor(p => p.IntroductionletterRequestNavigations).NotNull();
            // One When block guards both nested rules. A null navigation object then fails only
            // the NotNull rule above, and a present one needs both codes to be at least 1 (a code
            // of 0 fails).
            When(p => p.IntroductionletterRequestNavigations != null, () =>
            {
                RuleFor(p => p.IntroductionletterRequestNavigations.LetterTypeCode).GreaterThan(0);
                RuleFor(p => p.IntroductionletterRequestNavigations.LetterAuthorityCode).GreaterThan(0);
            });
        }
    }

    public class LetterAuthenticationDto
    {
        public int LetterAuthenticationCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}

using FluentValidation;
using Models.Workflow;

namespace BLL.Workflow
{
    /// <summary>A master request names its type and date, which its checks and signatures rest on.</summary>
    public class WfMasterRequestValidator : AbstractValidator<WfMasterRequestDto>
    {
        public WfMasterRequestValidator()
        {
            RuleFor(p => p.RequestTypeCode).GreaterThan(0);
            RuleFor(p => p.RequestDate).NotNull();
        }
    }
}

/*
 * Declare FluentValidation validators for lookup DTOs. Three reuse NamedDtoValidator, so their
 * types must implement INamedDto. The request-type validator writes the same two non-empty rules
 * against its own properties.
 */
using FluentValidation;
using Models.Workflow.BasicData.Dto;
using Models.Workflow.BasicData.Resource;
using Models.Workflow.FinancialRequests.Dto;

namespace Models.Workflow
{
    public class WfRequestTypeValidator : AbstractValidator<WfRequestTypeDto>
    {
        public WfRequestTypeValidator()
        {
            // RequestTypeNameEn takes the English-name message and RequestTypeName the Arabic one.
            RuleFor(x => x.RequestTypeNameEn).NotEmpty().WithMessage(BasicDataRes.NameRequired);
            RuleFor(x => x.RequestTypeName).NotEmpty().WithMessage(BasicDataRes.ArabicNameRequired);
        }
    }

    public class BonusTypeValidator : NamedDtoValidator<BonusTypeDto>
    {
    }

    public class WfCostCenterValidator : NamedDtoValidator<WfCostCenterDto>
    {
    }

    public class FingerPrintTypeValidator : NamedDtoValidator<FingerPrintTypeDto>
    {
    }
}

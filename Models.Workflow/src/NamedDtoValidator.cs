using FluentValidation;
using Models.Workflow.BasicData.Resource;

namespace Models.Workflow
{
    /// <summary>
    /// A record with an English and an Arabic name.
    /// </summary>
    public interface INamedDto
    {
        string Name { get; }
        string Arabic_Name { get; }
    }

    /// <summary>
    /// Both names are required.
    /// </summary>
    public class NamedDtoValidator<T> : AbstractValidator<T> where T : INamedDto
    {
        public NamedDtoValidator()
        {
            RuleFor(x => x.Name).NotEmpty().WithMessage(BasicDataRes.NameRequired);
            RuleFor(x => x.Arabic_Name).NotEmpty().WithMessage(BasicDataRes.ArabicNameRequired);
        }
    }
}

/*
 * Lookup row: an integer code, a name and an Arabic name; its validator adds nothing to
 * NamedDtoValidator.
 */
namespace Models.Workflow
{
    public class AcademicActivityTypeDto : BaseDto, INamedDto
    {
        public int ActivityTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }

    public class AcademicActivityTypeValidator : NamedDtoValidator<AcademicActivityTypeDto>
    {
    }
}

/*
 * Lookup row of an agency nature: an integer code, a name and an Arabic name; the validator adds
 * nothing.
 */
namespace Models.Workflow
{
    public class AcademicAgencyNatureDto : BaseDto, INamedDto
    {
        public int AgencyNatureCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }

    public class AcademicAgencyNatureValidator : NamedDtoValidator<AcademicAgencyNatureDto>
    {
    }
}

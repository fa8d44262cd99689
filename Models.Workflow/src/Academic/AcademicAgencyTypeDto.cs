/*
 * Agency type lookup row: an integer code, a name and an Arabic name; the validator adds nothing.
 */
namespace Models.Workflow
{
    public class AcademicAgencyTypeDto : BaseDto, INamedDto
    {
        public int AgencyTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }

    public class AcademicAgencyTypeValidator : NamedDtoValidator<AcademicAgencyTypeDto>
    {
    }
}

/*
 * Author order lookup row: an integer code, a name and an Arabic name; its validator adds nothing.
 */
namespace Models.Workflow
{
    public class AcademicAuthorOrderDto : BaseDto, INamedDto
    {
        public int AuthorOrderCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }

    public class AcademicAuthorOrderValidator : NamedDtoValidator<AcademicAuthorOrderDto>
    {
    }
}

/*
 * A code with English and Arabic names; NamedDtoValidator rejects either name when it is empty.
 */
namespace Models.Workflow.General
{
    public class CircularsDecisionTypeDto : INamedDto
    {
        public int CircularsDecisionTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }

    public class CircularsDecisionTypeValidator : NamedDtoValidator<CircularsDecisionTypeDto>
    {
    }
}

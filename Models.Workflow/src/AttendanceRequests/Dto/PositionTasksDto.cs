/*
 * A position task record, the paged search request for it, and its validator. The validator keeps
 * the name rules of NamedDtoValidator and adds a required position.
 */
using DALTATO.ExtensionMethods.Paging;
using FluentValidation;
using Models.Workflow.BasicData.Resource;

namespace Models.Workflow.AttendanceRequests.Dto
{
    public class PositionTasksDto : INamedDto
    {
        public int PositionTasksCode { get; set; }
        public string PositionCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }

    /// <summary>
    /// Search of position tasks: by position, and by name when IsQuickSearch is set.
    /// </summary>
    public class PositionTaskSerchDto
    {
        public string PositionCode { get; set; }
        public bool IsQuickSearch { get; set; }
        public string SrchQuickSearch { get; set; }
        /// <summary>
        /// Paging for the search, carried with the filter so both travel in one request.
        /// </summary>
        public PagingRequest PagingRequest { get; set; }
    }

    public class PositionTasksValidator : NamedDtoValidator<PositionTasksDto>
    {
        public PositionTasksValidator()
        {
            // FluentValidation's NotEmpty fails on null, on an empty string and on whitespace
            // only.
            RuleFor(x => x.PositionCode).NotEmpty().WithMessage(BasicDataRes.PositionRequired);
        }
    }
}

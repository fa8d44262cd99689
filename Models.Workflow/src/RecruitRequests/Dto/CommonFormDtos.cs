/*
 * Bundle the lookup lists a new-employees request form needs into one object, and define job-type
 * and currency items, each with a code and English and Arabic names.
 */
using Models.Workflow.BasicData.Dto;
using SharedKernel.Global.Dto;
using System.Collections.Generic;

namespace Models.Workflow.RecruitRequests.Dto
{
    public class NewEmployeesRequestAllCommonDto
    {
        public List<PositionDto> PositionListDto { get; set; }
        public List<CostCenterDto> CostCenterListDto { get; set; }
        public List<GeneralTypeDto> GeneralTypeListDto { get; set; }
        public List<JobTypeDto> JobTypeListDto { get; set; }
        public List<CurrencyDto> CurrencyListDto { get; set; }
        /// <summary>
        /// Job statuses come as generic LookupDto items rather than a type of their own.
        /// </summary>
        public List<LookupDto> JobStatusListDto { get; set; }
        public List<SectionDto> SectionListDto { get; set; }
    }

    /// <summary>
    /// Has Name and Arabic_Name but does not declare INamedDto, so NamedDtoValidator cannot take it
    /// as written; the same holds for CurrencyDto.
    /// </summary>
    public class JobTypeDto
    {
        public int JobTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }

    public class CurrencyDto
    {
        public int CurrencyCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}

/*
 * Carries one department's scalar fields, its parent Division and its child Sections.
 */
using System.Collections.Generic;

namespace SharedKernel.Global.Dto
{
    public class DepartmentDto
    {
        public string DepartmentCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public string DivisionCode { get; set; }
        public bool? Closed { get; set; }
        public string TempSort { get; set; }
        public int? ManagerCode { get; set; }

        /// <summary>
        /// DivisionDto.Departments and SectionDto.Department point back here, so a fully filled
        /// graph forms a cycle from department to division and back.
        /// </summary>
        public virtual DivisionDto Division { get; set; }
        public virtual ICollection<SectionDto> Sections { get; set; }
    }
}

/*
 * Carries one section with codes, budget and actual counts, local and foreigner figures, manager
 * codes, its parent Department and its Employees. Each EmployeeDto can point back through Section,
 * and the Department through Sections, so the graph can loop.
 */
using System;
using System.Collections.Generic;

namespace SharedKernel.Global.Dto
{
    public class SectionDto
    {
        public string SectionCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        /// <summary>
        /// DepartmentCode and DivisionCode sit beside the Department navigation, whose own
        /// DivisionCode may differ; nothing here syncs them.
        /// </summary>
        public string DepartmentCode { get; set; }
        public string CostCenter { get; set; }
        /// <summary>
        /// Counts here are int?, wider than PositionDto's short? Budget and Actual.
        /// </summary>
        public int? Budget { get; set; }
        public int? Actual { get; set; }
        public int? Cagual_Actual { get; set; }
        public bool? Closed { get; set; }
        public int? ActualManager { get; set; }
        public int? ActualNormal { get; set; }
        public string TempSort { get; set; }
        public int? MandatoryLocation { get; set; }
        public int? BudgetManager { get; set; }
        public int? BudgetNormal { get; set; }
        public int? ManagerCode { get; set; }
        public DateTime? LastTimeCheckDate { get; set; }
        public bool? AllowedCreditHours { get; set; }
        public int? OccupancyTypeCode { get; set; }
        public double? BudgetLocal { get; set; }
        public double? BudgetForeigner { get; set; }
        public double? ActualLocal { get; set; }
        public double? ActualForeigner { get; set; }
        public int? FPCode { get; set; }
        public string WDName { get; set; }
        public string DivisionCode { get; set; }
        public int? ManagerCode2 { get; set; }
        public virtual DepartmentDto Department { get; set; }

        public virtual ICollection<EmployeeDto> Employees { get; set; }
    }
}

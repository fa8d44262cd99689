/*
 * DTOs shared by the employee screens: a budget-overload check result, the organisation lists for
 * the user's employees, screen labels, and the closing year and month. ListCommonDto gathers the
 * unit lists in one object. Each section carries its department code and each department its
 * division code, so the lists can be filtered in a cascade.
 */
using Models.Workflow.BasicData.Dto;
using System.Collections.Generic;

namespace Models.Workflow.Employees.Dto
{
    /// <summary>Whether a salary is outside its position's budget range, and why.</summary>
    public class CheckPosotionOverloadBudgetDto
    {
        /// <summary>
        /// The flag comes with a Status byte and a Massage text giving the reason.
        /// </summary>
        public bool IsOverloadBudget { get; set; }
        public byte Status { get; set; }
        public string Massage { get; set; }
    }

    /// <summary>The organisation units and locations the user's employees belong to.</summary>
    public class ListCommonDto
    {
        public List<DivisionCommonDto> DivisionListDto { get; set; }
        public List<PositionCommonDto> PositionListDto { get; set; }
        public List<SectionCommonDto> SectionListDto { get; set; }
        public List<LocationCommonDto> LocationListDto { get; set; }
        public List<DepartmentCommonDto> DepartmentListDto { get; set; }
        /// <summary>
        /// Request types as plain LookupDto code and label pairs.
        /// </summary>
        public List<LookupDto> RequestTypeListDto { get; set; }
    }

    public class DivisionCommonDto
    {
        public string DivisionCode { get; set; }
        public string DivisionName { get; set; }
    }

    public class PositionCommonDto
    {
        public string PositionCode { get; set; }
        public string PositionName { get; set; }
    }

    public class SectionCommonDto
    {
        public string SectionCode { get; set; }
        public string SectionName { get; set; }
        /// <summary>
        /// The parent department code, for filtering sections by department.
        /// </summary>
        public string DepartmentCode { get; set; }
    }

    public class LocationCommonDto
    {
        /// <summary>
        /// Byte, like LocationDto.LocationCode.
        /// </summary>
        public byte LocationCode { get; set; }
        public string NameLocation { get; set; }
    }

    public class DepartmentCommonDto
    {
        public string DepartmentCode { get; set; }
        public string DepartmentName { get; set; }
        /// <summary>
        /// The parent division code, for filtering departments by division.
        /// </summary>
        public string DivisionCode { get; set; }
    }

    /// <summary>A label of the screens, in both languages.</summary>
    public class LabelsNameDto
    {
        public int LabelCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }

    public class ClosingYearandMonth
    {
        /// <summary>
        /// Year and month as ints; LoanRequestAllCommonDto holds only a ClosingYear.
        /// </summary>
        public int ClosingYear { get; set; }
        public int ClosingMonth { get; set; }
    }
}

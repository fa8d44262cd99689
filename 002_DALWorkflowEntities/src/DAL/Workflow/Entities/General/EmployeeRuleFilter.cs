using System;
using System.ComponentModel.DataAnnotations;

namespace DAL.Workflow.Entities.General
{
    /// <summary>
    /// A named set of criteria over employees (ranges and lists of codes, date ranges, activity)
    /// and the WHERE fragment built from them, which selects the employees a rule applies to.
    /// </summary>
    public class EmployeeRuleFilter
    {
        [Key]
        public int EmployeeRuleFilterId { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public string EmployeeFilter { get; set; }
        public int? FromLocationCode { get; set; }
        public int? ToLocationCode { get; set; }
        public string LocationCodes { get; set; }
        public int? FromDivisionCode { get; set; }
        public int? ToDivisionCode { get; set; }
        public string DivisionCodes { get; set; }
        public int? FromDepartmentCode { get; set; }
        public int? ToDepartmentCode { get; set; }
        public string DepartmentCodes { get; set; }
        public int? FromSectionCode { get; set; }
        public int? ToSectionCode { get; set; }
        public string SectionCodes { get; set; }
        public int? FromPositionCode { get; set; }
        public int? ToPositionCode { get; set; }
        public string PositionCodes { get; set; }
        public int? FromLevelCode { get; set; }
        public int? ToLevelCode { get; set; }
        public string LevelCodes { get; set; }
        public DateTime? FromHiringDate { get; set; }
        public DateTime? ToHiringDate { get; set; }
        public DateTime? FromProbationDate { get; set; }
        public DateTime? ToProbationDate { get; set; }
        public DateTime? FromContractDate { get; set; }
        public DateTime? ToContractDate { get; set; }
        public DateTime? FromContractExpireDate { get; set; }
        public DateTime? ToContractExpireDate { get; set; }
        public bool? IsActive { get; set; }
    }

    /// <summary>
    /// An employee named on a rule filter beside its criteria.
    /// </summary>
    public class EmployeeRuleFilterDetail
    {
        [Key]
        public int EmployeeRuleFilterDetailId { get; set; }
        public int EmployeeRuleFilterId { get; set; }
        public int EmployeeCode { get; set; }
    }
}

/*
 * Holds one employee's codes with their display names, as IEmployeeRepo.GetEmployeeInfo returns it
 * for a language.
 */
namespace DAL.Workflow.Models
{
    /// <summary>
    /// An employee's names and placement: the codes, and the names in the asked language
    /// (PositionName, DepartmentName and SectionName English, the ...Ar ones Arabic).
    /// </summary>
    public partial class EmployeeInfo
    {
        public int EmployeeCode { get; set; }
        public string Name { get; set; }
        public string English_Name { get; set; }
        public string Arabic_Name { get; set; }
        public string PositionCode { get; set; }
        public string PositionName { get; set; }
        public string PositionNameAr { get; set; }
        public string DepartmentCode { get; set; }
        public string DepartmentName { get; set; }
        public string DepartmentNameAr { get; set; }
        public string SectionCode { get; set; }
        public string SectionName { get; set; }
        public string SectionNameAr { get; set; }
        /// <summary>
        /// DivisionName and the names after it have no Ar counterpart, so each of them holds a
        /// single name.
        /// </summary>
        public string DivisionCode { get; set; }
        public string DivisionName { get; set; }
        public string CostCenter { get; set; }
        public string CostCenterName { get; set; }
        /// <summary>
        /// The three byte codes are nullable, so an employee may lack a level, location or general
        /// type. LocationCode and GeneralTypeCode match the byte? parameters of the track and
        /// e-mail template look-ups.
        /// </summary>
        public byte? LevelCode { get; set; }
        public string LevelName { get; set; }
        public byte? LocationCode { get; set; }
        public string LocationName { get; set; }
        public byte? GeneralTypeCode { get; set; }
        public string GeneralTypeName { get; set; }
    }
}

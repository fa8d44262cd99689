using System.Collections.Generic;

namespace DAL.Workflow
{
    /// <summary>What an employee search is limited to: an employee, a location (or several) and organisation codes.</summary>
    public class EmployeeSearch
    {
        public int EmpCode { get; set; }
        public byte? LocationCode { get; set; }
        public List<byte> LocationCodeList { get; set; }
        public List<string> DivisionCode { get; set; }
        public List<string> DepartmentCode { get; set; }
        public List<string> SectionCode { get; set; }
        public int PrivilegeBy { get; set; }
    }
}

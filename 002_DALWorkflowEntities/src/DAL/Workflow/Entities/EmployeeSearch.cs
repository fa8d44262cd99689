/*
 * Holds the limits of an employee search as plain properties; the code shown only stores them, so
 * how they combine is left to whatever reads the object.
 */
using System.Collections.Generic;

namespace DAL.Workflow.Entities
{
    /// <summary>What an employee search is limited to: an employee, a location (or several) and organisation codes.</summary>
    public class EmployeeSearch
    {
        public int? EmpCode { get; set; }
        public byte? LocationCode { get; set; }
        /// <summary>
        /// Same byte type as LocationCode, for limiting a search to several locations; it is not
        /// initialised, so it is null until set.
        /// </summary>
        public List<byte> LocationCodeList { get; set; }
        public List<string> DivisionCode { get; set; }
        public List<string> DepartmentCode { get; set; }
        public List<string> SectionCode { get; set; }
        public int PrivilegeBy { get; set; }
        public string Org4 { get; set; }
        public string Org5 { get; set; }
        public string Org6 { get; set; }
        public string Org7 { get; set; }
        public string Org8 { get; set; }
        public string Org9 { get; set; }
        public string SrchDivisionCode { get; set; }
    }
}

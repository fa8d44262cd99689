/*
 * Holds one division's code, names, Closed flag, MandatoryLocation and a set of nullable int
 * codes, plus its Departments.
 */
using System.Collections.Generic;

namespace SharedKernel.Global.Dto
{
    public class DivisionDto
    {
        public string DivisionCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public bool? Closed { get; set; }
        public int? MandatoryLocation { get; set; }
        public int? ManagerCode { get; set; }
        public int? PersonalManagerCode { get; set; }
        public int? HRManagerCode { get; set; }
        public int? ChiefAccountantCode { get; set; }
        public int? FinancialControlerCode { get; set; }
        public int? GeneralManagerCode { get; set; }
        public int? GovernmentRelationsOfficer { get; set; }
        public int? DirectorOfHumanResourcesCode { get; set; }

        /// <summary>
        /// Each DepartmentDto in this collection can point back through its Division; the
        /// collection stays null unless set.
        /// </summary>
        public virtual ICollection<DepartmentDto> Departments { get; set; }
    }
}

/*
 * Copies DivisionDto's scalar fields without the Departments collection; it is the shape
 * DepartmentListDto.Division uses.
 */
namespace SharedKernel.Global.Dto
{
    public class DivisionListDto
    {
        public string DivisionCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        /// <summary>
        /// Closed is bool?, so it can be true, false or unset.
        /// </summary>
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
    }
}

/*
 * Keeps a section's codes and names with a DepartmentListDto parent and no employees, so there are
 * no back-references.
 */
namespace SharedKernel.Global.Dto
{
    public class SectionListDto
    {
        public string SectionCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public string DepartmentCode { get; set; }
        public string DivisionCode { get; set; }
        public virtual DepartmentListDto Department { get; set; }
    }
}

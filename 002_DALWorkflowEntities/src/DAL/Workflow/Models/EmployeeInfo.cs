namespace DAL.Workflow.Models
{
    /// <summary>An employee's names, section and level, in the language asked for.</summary>
    public class EmployeeInfo
    {
        public int EmployeeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public string English_Name { get; set; }
        public string SectionCode { get; set; }
        public byte? LevelCode { get; set; }
    }
}

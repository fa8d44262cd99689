namespace DAL.Workflow.Models
{
    /// <summary>A row a commit added, changed or removed, with who did it from which menu.</summary>
    public class AuditDataModel
    {
        public string TableName { get; set; }
        public string State { get; set; }
        public string Key { get; set; }
        public int UserCode { get; set; }
        public int MenuCode { get; set; }
    }
}

namespace DAL.Workflow.Models
{
    /// <summary>An employee's names, section and level, as mail templates show them.</summary>
    public class EmployeeInfo
    {
        public int EmployeeCode { get; set; }
        public string Arabic_Name { get; set; }
        public string English_Name { get; set; }
        public string SectionCode { get; set; }
        public byte? LevelCode { get; set; }
    }
}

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

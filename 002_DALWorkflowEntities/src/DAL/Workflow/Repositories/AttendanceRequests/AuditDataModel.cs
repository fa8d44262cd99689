namespace Logging
{
    /// <summary>A row a commit added, changed or removed: its table, the action and who did it.</summary>
    public class AuditDataModel
    {
        public string TableName { get; set; }
        public string Action { get; set; }
        public int UserCode { get; set; }
    }
}

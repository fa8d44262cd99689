namespace SharedKernel.Global.Log
{
    /// <summary>
    /// Who did an action, from where, in which menu, and whether data changes are audited.
    /// </summary>
    public class LogData
    {
        public string IPAddress { get; set; }
        public int UserCode { get; set; }
        public int MenuCode { get; set; }
        public string WinUserName { get; set; }
        public bool IsAuditingDataEnabled { get; set; }
    }
}

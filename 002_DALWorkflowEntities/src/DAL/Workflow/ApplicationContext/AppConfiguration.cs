namespace DAL.Workflow.ApplicationContext
{
    /// <summary>
    /// Program settings read from the ConnectionData section of appsettings.json.
    /// </summary>
    public static partial class AppConfiguration
    {
        public static string ErpPhysicalPath;
        public static string ErpPublishURL;
        public static bool SyncHRApproval;
        public static string CrystalReportUrl;
        public static string MailPickupDirectory;
        public static string MailFrom;
    }
}

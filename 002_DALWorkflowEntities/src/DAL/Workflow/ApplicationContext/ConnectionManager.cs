using DALTATO.ExtensionMethods.Models;

namespace DAL.Workflow.ApplicationContext
{
    /// <summary>
    /// The databases and caller of the current request, set by Startup from the settings and the
    /// request headers, and the connection strings built from them.
    /// </summary>
    public static partial class ConnectionManager
    {
        public static string dbServer;
        public static string dbName;
        public static string dbClientServer;
        public static string logDbName;
        public static int ActionBy;
        public static int ClientCode;
        public static bool HasWhatsAppService;
        public static int BranchId;
        public static string CountryCode;

        /// <summary>The branch (workflow) database of the request.</summary>
        public static string BranchConnectionString { get; private set; }

        /// <summary>The same database on the client (payroll) server.</summary>
        public static string ErpClientConnectionString { get; private set; }

        public static void SetAppConnectionString()
        {
            BranchConnectionString = ConnectionStringData.GetConnectionString(null, dbServer, dbName);
        }

        public static void SetPayrollConnectionString()
        {
            ErpClientConnectionString = ConnectionStringData.GetConnectionString(null, dbClientServer, dbName);
        }
    }
}

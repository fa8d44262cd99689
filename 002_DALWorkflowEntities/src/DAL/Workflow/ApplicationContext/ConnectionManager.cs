using DALTATO.ExtensionMethods.Models;
using System.Threading;

namespace DAL.Workflow.ApplicationContext
{
    /// <summary>
    /// The databases and caller of the current request, set by Startup from the settings and the
    /// request headers, and the connection strings built from them. Each request holds its own
    /// values (BeginRequest), so concurrent requests do not overwrite each other's; outside a
    /// request the values set at start are read.
    /// </summary>
    public static partial class ConnectionManager
    {
        private class Values
        {
            public string dbServer, dbName, dbClientServer, logDbName, CountryCode, BranchConnectionString, ErpClientConnectionString;
            public int ActionBy, ClientCode, BranchId;
            public bool HasWhatsAppService;
        }

        private static readonly Values startValues = new Values();
        private static readonly AsyncLocal<Values> requestValues = new AsyncLocal<Values>();
        private static Values Current => requestValues.Value ?? startValues;

        /// <summary>Gives the request now starting values of its own.</summary>
        public static void BeginRequest() => requestValues.Value = new Values();

        public static string dbServer { get => Current.dbServer; set => Current.dbServer = value; }
        public static string dbName { get => Current.dbName; set => Current.dbName = value; }
        public static string dbClientServer { get => Current.dbClientServer; set => Current.dbClientServer = value; }
        public static string logDbName { get => Current.logDbName; set => Current.logDbName = value; }
        public static int ActionBy { get => Current.ActionBy; set => Current.ActionBy = value; }
        public static int ClientCode { get => Current.ClientCode; set => Current.ClientCode = value; }
        public static bool HasWhatsAppService { get => Current.HasWhatsAppService; set => Current.HasWhatsAppService = value; }
        public static int BranchId { get => Current.BranchId; set => Current.BranchId = value; }
        public static string CountryCode { get => Current.CountryCode; set => Current.CountryCode = value; }

        /// <summary>The branch (workflow) database of the request.</summary>
        public static string BranchConnectionString { get => Current.BranchConnectionString; private set => Current.BranchConnectionString = value; }

        /// <summary>The same database on the client (payroll) server.</summary>
        public static string ErpClientConnectionString { get => Current.ErpClientConnectionString; private set => Current.ErpClientConnectionString = value; }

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

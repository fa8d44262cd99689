using Dapper;
using DALTATO.ExtensionMethods.Models;
using System.Data.SqlClient;

namespace DAL.Workflow.ApplicationContext
{
    public static partial class ConnectionManager
    {
        /// <summary>The database of a branch (its Branches row), or the request's own when none is named.</summary>
        public static string GetConnectionStringByBranch(int? branchId)
        {
            if (branchId == null)
                return BranchConnectionString;
            using var conn = new SqlConnection(BranchConnectionString);
            var dbName = conn.QueryFirstOrDefault<string>("SELECT DataBaseName FROM Branches WHERE BranchId=@BranchId", new { BranchId = branchId });
            return ConnectionStringData.GetConnectionString(null, dbServer, dbName);
        }
    }
}

/*
 * Opens a new SQL Server connection per call, runs the query with each dictionary entry as a named
 * parameter, and disposes the connection on return.
 */
using Dapper;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace DALTATO.Dapper
{
    /// <summary>Queries on a connection string with named parameters.</summary>
    public static class DapperDataLayer
    {
        public static IEnumerable<T> Query<T>(string connectionString, string sql, Dictionary<string, object> parameters)
        {
            using var conn = new SqlConnection(connectionString);
            return conn.Query<T>(sql, new DynamicParameters(parameters));
        }
    }
}

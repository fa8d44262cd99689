using System.Data.Common;
using System.Net;

namespace DALTATO.ExtensionMethods.Models
{
    /// <summary>
    /// Builds a SQL Server connection string: SQL sign-in when credentials are given, the
    /// process's Windows identity otherwise.
    /// </summary>
    public static class ConnectionStringData
    {
        public static string GetConnectionString(NetworkCredential credential, string serverName, string databaseName)
        {
            var builder = new DbConnectionStringBuilder
            {
                ["Server"] = serverName,
                ["Database"] = databaseName
            };
            if (credential == null)
                builder["Integrated Security"] = "True";
            else
            {
                builder["User Id"] = credential.UserName;
                builder["Password"] = credential.Password;
            }
            return builder.ConnectionString;
        }
    }
}

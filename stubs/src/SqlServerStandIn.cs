// Stand-in for SQL Server, which does not run on these machines: a SQL Server connection string
// is mapped to a SQLite file named after its database, next to the program.
using System;
using System.Data.Common;
using System.IO;
using System.Text.RegularExpressions;

namespace Stubs
{
    public static class SqlServerStandIn
    {
        public static string ToSqlite(string sqlServerConnectionString)
        {
            var builder = new DbConnectionStringBuilder { ConnectionString = sqlServerConnectionString ?? string.Empty };
            var database = builder.TryGetValue("Database", out var name) || builder.TryGetValue("Initial Catalog", out name)
                ? Convert.ToString(name) : "master";
            return "Data Source=" + Path.Combine(AppContext.BaseDirectory, database + ".db");
        }

        /// <summary>
        /// T-SQL that SQLite reads otherwise: the dbo schema and INSERT without INTO.
        /// </summary>
        public static string ToSqliteDialect(string sql)
        {
            if (string.IsNullOrEmpty(sql))
                return sql;
            sql = Regex.Replace(sql, @"\[?dbo\]?\.", string.Empty, RegexOptions.IgnoreCase);
            return Regex.Replace(sql, @"\bINSERT\s+(?!INTO\b)", "INSERT INTO ", RegexOptions.IgnoreCase);
        }
    }
}

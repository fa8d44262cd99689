// Stand-in for SQL Server, which does not run on these machines: a SQL Server connection string
// is mapped to a SQLite file named after its database, next to the program (a name holding a
// folder keeps only its last part, so the file stays beside the program).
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
            return "Data Source=" + Path.Combine(AppContext.BaseDirectory, Path.GetFileName(database) + ".db");
        }

        /// <summary>
        /// T-SQL that SQLite reads otherwise: the dbo schema, INSERT without INTO, statements of a
        /// batch with no ';' between them, CONVERT(DATE, x), and the nested inner join form
        /// "JOIN a JOIN b ON x ON y", which is "JOIN a JOIN b ON x AND y".
        /// </summary>
        public static string ToSqliteDialect(string sql)
        {
            if (string.IsNullOrEmpty(sql))
                return sql;
            const RegexOptions options = RegexOptions.IgnoreCase | RegexOptions.Singleline;
            sql = Regex.Replace(sql, @"(\[dbo\]|\bdbo)\.", string.Empty, options);
            sql = Regex.Replace(sql, @"(?<=\))\s*(?=INSERT\b)", "; ", options);
            sql = Regex.Replace(sql, @"\bINSERT\s+(?!INTO\b)", "INSERT INTO ", options);
            sql = Regex.Replace(sql, @"\bCONVERT\s*\(\s*DATE\s*,", "date(", options);
            return Regex.Replace(sql, @"(\bon\s+(?:(?!\b(?:join|where|on)\b).)+?)\bon\b", "$1 and", options);
        }
    }
}

// Stand-in for System.Data.SqlClient.SqlConnection (SQL Server is not available here): a SQLite
// connection on the file that the SQL Server connection string names, whose commands accept the
// T-SQL forms the project's queries use.
using Microsoft.Data.Sqlite;
using Stubs;

namespace System.Data.SqlClient
{
    public class SqlConnection : SqliteConnection
    {
        public SqlConnection(string connectionString) : base(SqlServerStandIn.ToSqlite(connectionString))
        {
        }

        public override SqliteCommand CreateCommand() => new SqlCommand { Connection = this, CommandTimeout = DefaultTimeout, Transaction = Transaction };
    }

    public class SqlCommand : SqliteCommand
    {
        public override string CommandText
        {
            get => base.CommandText;
            set => base.CommandText = SqlServerStandIn.ToSqliteDialect(value);
        }
    }
}

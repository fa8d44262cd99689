// Stand-in for EF Core's SQL Server provider (UseSqlServer): the context is handed to the SQLite
// provider on the file that the connection string names, with the same provider options
// (e.g. the migrations assembly).
using Microsoft.EntityFrameworkCore.Infrastructure;
using Stubs;
using System;

namespace Microsoft.EntityFrameworkCore
{
    public static class SqlServerDbContextOptionsExtensions
    {
        public static DbContextOptionsBuilder UseSqlServer(this DbContextOptionsBuilder optionsBuilder, string connectionString,
            Action<SqliteDbContextOptionsBuilder> sqlServerOptionsAction = null)
            => optionsBuilder.UseSqlite(SqlServerStandIn.ToSqlite(connectionString), sqlServerOptionsAction);
    }
}

// Stand-in for Hangfire.SqlServer (SQL Server is not available here): the job storage is handed
// to Hangfire.InMemory; the SQL Server tuning options are accepted and have no effect there.
using Hangfire.SqlServer;
using System;

namespace Hangfire.SqlServer
{
    public class SqlServerStorageOptions
    {
        public TimeSpan? CommandBatchMaxTimeout { get; set; }
        public TimeSpan SlidingInvisibilityTimeout { get; set; }
        public TimeSpan QueuePollInterval { get; set; }
        public bool UseRecommendedIsolationLevel { get; set; }
        public bool DisableGlobalLocks { get; set; }
        public bool EnableHeavyMigrations { get; set; }
        public bool PrepareSchemaIfNecessary { get; set; }
        public TimeSpan JobExpirationCheckInterval { get; set; }
    }
}

namespace Hangfire
{
    public static class SqlServerStorageExtensions
    {
        public static IGlobalConfiguration UseSqlServerStorage(this IGlobalConfiguration configuration, string nameOrConnectionString,
            SqlServerStorageOptions options)
            => configuration.UseInMemoryStorage();
    }
}

/*
 * Hosts the real program in memory, with ConnectionData:Database replaced by a name unique to each
 * factory, so the program's database is expected at DatabaseFile. Seed and Query each open a new
 * DI scope to get WorkflowContext. MigratedScope sends one request before returning a scope.
 * Dispose shuts down the host, clears the SQLite connection pools and deletes the file. Tests in
 * this assembly run one at a time.
 */
using DAL.Workflow.ApplicationContext;
using API.Workflow;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Workflow.Tests
{
    /// <summary>
    /// The real program (Program, Startup) on a database file of its own, removed afterwards.
    /// </summary>
    public class WorkflowApiFactory : WebApplicationFactory<Program>
    {
        /// <summary>
        /// The Guid in "N" format is 32 hex digits with no dashes, so each factory gets a different
        /// database name.
        /// </summary>
        public string DatabaseName { get; } = "WorkflowTest_" + Guid.NewGuid().ToString("N");

        public string DatabaseFile => Path.Combine(AppContext.BaseDirectory, DatabaseName + ".db");

        protected override void ConfigureWebHost(IWebHostBuilder builder)
        {
            builder.ConfigureAppConfiguration((context, configuration) =>
                configuration.AddInMemoryCollection(new Dictionary<string, string> { ["ConnectionData:Database"] = DatabaseName }));
        }

        /// <summary>
        /// A DI scope of the program after its first request has migrated the database.
        /// </summary>
        public IServiceScope MigratedScope()
        {
            CreateClient().GetAsync("/api/none").Wait();
            return Services.CreateScope();
        }

        /// <summary>Puts data in the program's database.</summary>
        public void Seed(Action<WorkflowContext> seed)
        {
            using var scope = Services.CreateScope();
            var db = scope.ServiceProvider.GetRequiredService<WorkflowContext>();
            seed(db);
            // Changes are saved after the callback runs, so seed only needs to add or change
            // entities.
            db.SaveChanges();
        }

        public T Query<T>(Func<WorkflowContext, T> query)
        {
            using var scope = Services.CreateScope();
            return query(scope.ServiceProvider.GetRequiredService<WorkflowContext>());
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            // Pooled connections are released before the delete, since an open handle can stop the
            // file from being removed.
            Microsoft.Data.Sqlite.SqliteConnection.ClearAllPools();
            if (File.Exists(DatabaseFile))
                File.Delete(DatabaseFile);
        }
    }
}

/*
 * Starts the program through WorkflowApiFactory and checks that its Swagger document has the title
 * "Workflow API". It then sends one request and checks that the database file exists and records
 * the migration named in the query.
 */
using Microsoft.Data.Sqlite;
using Newtonsoft.Json.Linq;
using System.IO;
using System.Threading.Tasks;
using Xunit;

namespace Workflow.Tests
{
    public class StartupTests
    {
        [Fact]
        public async Task ProgramServesSwaggerAndMigratesOnFirstRequest()
        {
            using var factory = new WorkflowApiFactory();
            var client = factory.CreateClient();

            var swagger = JObject.Parse(await client.GetStringAsync("/swagger/v1/swagger.json"));
            Assert.Equal("Workflow API", (string)swagger["info"]["title"]);

            // The response is ignored; the request only needs to reach the program before the
            // database is inspected.
            await client.GetAsync("/api/none");
            Assert.True(File.Exists(factory.DatabaseFile));
            using var connection = new SqliteConnection("Data Source=" + factory.DatabaseFile);
            connection.Open();
            using var command = connection.CreateCommand();
            command.CommandText = "SELECT COUNT(*) FROM __EFMigrationsHistory WHERE MigrationId LIKE '%addHaveDifferentTrackToResignation'";
            // SQLite returns COUNT(*) as a 64-bit integer, hence the long.
            Assert.Equal(1L, (long)command.ExecuteScalar());
        }
    }
}

/*
 * Adds a nullable RequestTypeCode column to MissionPlaces, and removes it again on rollback.
 */
using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Migrations.Workflow.Migrations
{
    /// <summary>The request type a mission place is offered on, which the vacation form filters by.</summary>
    [DbContext(typeof(WorkflowContext))]
    [Migration("20250115000000_MissionPlaceRequestType")]
    public partial class MissionPlaceRequestType : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullable with no default, so existing mission places get null.
            migrationBuilder.AddColumn<int>(name: "RequestTypeCode", table: "MissionPlaces", nullable: true);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Drops only the column that Up added, so Down returns MissionPlaces to its earlier
            // shape and loses any values stored in that column.
            migrationBuilder.DropColumn(name: "RequestTypeCode", table: "MissionPlaces");
        }
    }
}

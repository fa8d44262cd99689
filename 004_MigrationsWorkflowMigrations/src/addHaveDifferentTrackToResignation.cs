/*
 * Entity Framework Core migration for the workflow context that adds a required boolean
 * HaveDifferentTrack column to ResignationReasons and removes it again on rollback.
 */
using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Migrations.Workflow.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(WorkflowContext))]
    [Migration("20250120111446_addHaveDifferentTrackToResignation")]
    public partial class addHaveDifferentTrackToResignation : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The false default fills rows that already exist, so a NOT NULL bit column can be
            // added to a table that holds data.
            migrationBuilder.AddColumn<bool>(
                name: "HaveDifferentTrack",
                table: "ResignationReasons",
                type: "bit",
                nullable: false,
                defaultValue: false);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards its stored values, and running Up again resets every
            // row to false.
            migrationBuilder.DropColumn(
                name: "HaveDifferentTrack",
                table: "ResignationReasons");
        }
    }
}

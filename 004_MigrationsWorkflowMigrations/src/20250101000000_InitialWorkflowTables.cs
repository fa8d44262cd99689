/*
 * Creates the ResignationReasons table: an integer key, English and Arabic names, and audit
 * columns. The creator and creation date are required; the modifier and modification date stay
 * null until a row is changed.
 */
using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Migrations.Workflow.Migrations
{
    /// <summary>
    /// The tables the later migrations and the jobs build on.
    /// </summary>
    [DbContext(typeof(WorkflowContext))]
    [Migration("20250101000000_InitialWorkflowTables")]
    public partial class InitialWorkflowTables : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The SQLite autoincrement annotation has the SQLite provider generate
            // ResignationReasonCode on insert, so inserts may leave it out.
            migrationBuilder.CreateTable(
                name: "ResignationReasons",
                columns: table => new
                {
                    ResignationReasonCode = table.Column<int>(nullable: false).Annotation("Sqlite:Autoincrement", true),
                    Name = table.Column<string>(nullable: true),
                    Arabic_Name = table.Column<string>(nullable: true),
                    CreatedBy = table.Column<int>(nullable: false),
                    CreationDate = table.Column<System.DateTime>(nullable: false),
                    ModifiedBy = table.Column<int>(nullable: true),
                    ModificationDate = table.Column<System.DateTime>(nullable: true)
                },
                constraints: table => table.PrimaryKey("PK_ResignationReasons", x => x.ResignationReasonCode));
        }
    }
}

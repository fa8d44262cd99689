/*
 * Adds project and unit tables under finger areas, links each login log row to a project and a
 * unit, and records the position tasks attached to a log. FingerAreaUnits is the only table with a
 * foreign key, which points to FingerAreaProjects, so the projects table is created first. The two
 * AddColumn calls need FingerAreaLogs to exist already; FingerAreaTables creates it.
 */
using Microsoft.EntityFrameworkCore.Migrations;
using System;

namespace Migrations.Workflow.Migrations
{
    /// <summary>
    /// Projects and units of finger areas, the project and unit of each check-in's log, and the
    /// position tasks done on it.
    /// </summary>
    public partial class FingerAreaProjectTables
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // IsActive is required. FingerAreaCode is a nullable int with no foreign key, so a
            // project can exist without an area, and deleting an area does not touch its projects.
            // ProjectCode and CostCenterCode are nullable strings with no length limit.
            migrationBuilder.CreateTable(
                name: "FingerAreaProjects",
                columns: t => new
                {
                    FingerAreaProjectsCode = t.Column<int>(nullable: false).Annotation("Sqlite:Autoincrement", true),
                    Name = t.Column<string>(nullable: true),
                    ArabicName = t.Column<string>(nullable: true),
                    ProjectCode = t.Column<string>(nullable: true),
                    CostCenterCode = t.Column<string>(nullable: true),
                    IsActive = t.Column<bool>(nullable: false),
                    FingerAreaCode = t.Column<int>(nullable: true),
                    CreatedBy = t.Column<int>(nullable: false),
                    CreationDate = t.Column<DateTime>(nullable: false),
                    ModifiedBy = t.Column<int>(nullable: true),
                    ModificationDate = t.Column<DateTime>(nullable: true)
                },
                constraints: t => t.PrimaryKey("PK_FingerAreaProjects", x => x.FingerAreaProjectsCode));

            // Each unit belongs to exactly one project through the required FingerAreaProjectCode.
            migrationBuilder.CreateTable(
                name: "FingerAreaUnits",
                columns: t => new
                {
                    FingerAreaUnitCode = t.Column<int>(nullable: false).Annotation("Sqlite:Autoincrement", true),
                    FingerAreaProjectCode = t.Column<int>(nullable: false),
                    UnitCode = t.Column<string>(nullable: true),
                    UnitNumber = t.Column<string>(nullable: true),
                    CreatedBy = t.Column<int>(nullable: false),
                    CreationDate = t.Column<DateTime>(nullable: false),
                    ModifiedBy = t.Column<int>(nullable: true),
                    ModificationDate = t.Column<DateTime>(nullable: true)
                },
                constraints: t =>
                {
                    t.PrimaryKey("PK_FingerAreaUnits", x => x.FingerAreaUnitCode);
                    // The names differ on each side: the unit's FingerAreaProjectCode points at
                    // the project's FingerAreaProjectsCode. Cascade delete removes a project's
                    // units along with it.
                    t.ForeignKey("FK_FingerAreaUnits_FingerAreaProjects", x => x.FingerAreaProjectCode, "FingerAreaProjects", "FingerAreaProjectsCode", onDelete: ReferentialAction.Cascade);
                });

            // Both new columns are nullable, so log rows written before them read null for project
            // and unit. Neither column gets a foreign key.
            migrationBuilder.AddColumn<int>(name: "FingerAreaProjectsCode", table: "FingerAreaLogs", nullable: true);
            migrationBuilder.AddColumn<int>(name: "FingerAreaUnitCode", table: "FingerAreaLogs", nullable: true);

            // Pairs a log id with a position task code, one row per task. No foreign key or unique
            // constraint prevents the same pair from being stored twice.
            migrationBuilder.CreateTable(
                name: "FingerAreaLogTasks",
                columns: t => new
                {
                    FingerAreaLogTaskId = t.Column<int>(nullable: false).Annotation("Sqlite:Autoincrement", true),
                    FingerAreaLogId = t.Column<int>(nullable: false),
                    PositionTasksCode = t.Column<int>(nullable: false)
                },
                constraints: t => t.PrimaryKey("PK_FingerAreaLogTasks", x => x.FingerAreaLogTaskId));
        }
    }
}

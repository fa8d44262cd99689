/*
 * Creates the circular decision types, the employee rule filters and the detail rows that list
 * employees per filter. The detail table holds a cascading foreign key to the filter table, so the
 * filters are created first, and deleting a filter removes its employee rows.
 */
using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using System;

namespace Migrations.Workflow.Migrations
{
    /// <summary>
    /// Circulars decision types and employee rule filters.
    /// </summary>
    [DbContext(typeof(WorkflowContext))]
    [Migration("20250103000000_GeneralTables")]
    public partial class GeneralTables : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Holds only a key and two names; unlike the lookup tables of the earlier migration,
            // it has no audit columns.
            migrationBuilder.CreateTable(
                name: "CircularsDecisionTypes",
                columns: t => new
                {
                    CircularsDecisionTypeCode = t.Column<int>(nullable: false).Annotation("Sqlite:Autoincrement", true),
                    Name = t.Column<string>(nullable: true),
                    Arabic_Name = t.Column<string>(nullable: true)
                },
                constraints: t => t.PrimaryKey("PK_CircularsDecisionTypes", x => x.CircularsDecisionTypeCode));

            // Every criterion column is nullable, so a filter row can leave any criterion unset,
            // and IsActive can be true, false or null. Each organisational level (location,
            // division, department, section, position, level) gets a From/To pair of int codes
            // plus a text column named for a list of codes. The hiring, probation, contract and
            // contract-expiry dates get only From/To pairs.
            migrationBuilder.CreateTable(
                name: "EmployeeRuleFilters",
                columns: t => new
                {
                    EmployeeRuleFilterId = t.Column<int>(nullable: false).Annotation("Sqlite:Autoincrement", true),
                    Name = t.Column<string>(nullable: true),
                    Arabic_Name = t.Column<string>(nullable: true),
                    EmployeeFilter = t.Column<string>(nullable: true),
                    FromLocationCode = t.Column<int>(nullable: true),
                    ToLocationCode = t.Column<int>(nullable: true),
                    LocationCodes = t.Column<string>(nullable: true),
                    FromDivisionCode = t.Column<int>(nullable: true),
                    ToDivisionCode = t.Column<int>(nullable: true),
                    DivisionCodes = t.Column<string>(nullable: true),
                    FromDepartmentCode = t.Column<int>(nullable: true),
                    ToDepartmentCode = t.Column<int>(nullable: true),
                    DepartmentCodes = t.Column<string>(nullable: true),
                    FromSectionCode = t.Column<int>(nullable: true),
                    ToSectionCode = t.Column<int>(nullable: true),
                    SectionCodes = t.Column<string>(nullable: true),
                    FromPositionCode = t.Column<int>(nullable: true),
                    ToPositionCode = t.Column<int>(nullable: true),
                    PositionCodes = t.Column<string>(nullable: true),
                    FromLevelCode = t.Column<int>(nullable: true),
                    ToLevelCode = t.Column<int>(nullable: true),
                    LevelCodes = t.Column<string>(nullable: true),
                    FromHiringDate = t.Column<DateTime>(nullable: true),
                    ToHiringDate = t.Column<DateTime>(nullable: true),
                    FromProbationDate = t.Column<DateTime>(nullable: true),
                    ToProbationDate = t.Column<DateTime>(nullable: true),
                    FromContractDate = t.Column<DateTime>(nullable: true),
                    ToContractDate = t.Column<DateTime>(nullable: true),
                    FromContractExpireDate = t.Column<DateTime>(nullable: true),
                    ToContractExpireDate = t.Column<DateTime>(nullable: true),
                    IsActive = t.Column<bool>(nullable: true)
                },
                constraints: t => t.PrimaryKey("PK_EmployeeRuleFilters", x => x.EmployeeRuleFilterId));

            // Links a filter to single employees; only the surrogate id is unique, so the schema
            // does not stop the same employee from appearing twice under one filter.
            migrationBuilder.CreateTable(
                name: "EmployeeRuleFilterDetails",
                columns: t => new
                {
                    EmployeeRuleFilterDetailId = t.Column<int>(nullable: false).Annotation("Sqlite:Autoincrement", true),
                    EmployeeRuleFilterId = t.Column<int>(nullable: false),
                    EmployeeCode = t.Column<int>(nullable: false)
                },
                constraints: t =>
                {
                    t.PrimaryKey("PK_EmployeeRuleFilterDetails", x => x.EmployeeRuleFilterDetailId);
                    // With cascade, deleting a filter deletes all of its detail rows; EmployeeCode
                    // has no foreign key.
                    t.ForeignKey("FK_EmployeeRuleFilterDetails_EmployeeRuleFilters", x => x.EmployeeRuleFilterId, "EmployeeRuleFilters", "EmployeeRuleFilterId", onDelete: ReferentialAction.Cascade);
                });
        }
    }
}

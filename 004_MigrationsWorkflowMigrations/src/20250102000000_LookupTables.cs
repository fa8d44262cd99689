/*
 * Creates the lookup tables in one step. Seven tables share one shape, so a loop over (table, key
 * column) pairs builds each one with an auto-incrementing integer key, English and Arabic names
 * and audit columns. The general request types, loan types, loan detail and split rows, and
 * position tasks have their own shapes and are created one by one after the loop. The loan detail
 * and split tables hold foreign keys to LoanTypes, so LoanTypes must be created before them.
 */
using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using System;

namespace Migrations.Workflow.Migrations
{
    /// <summary>
    /// The lookup tables: academic types, letter types and authorities, general request, keeping
    /// and loan types, and position tasks.
    /// </summary>
    [DbContext(typeof(WorkflowContext))]
    [Migration("20250102000000_LookupTables")]
    public partial class LookupTables : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Each pair gives a table name and the name of its key column; ("LetterTypes",
            // "LetterTypeCode") yields table LetterTypes, keyed on an int column LetterTypeCode,
            // with primary key PK_LetterTypes.
            foreach (var (table, key) in new[] { ("Academic_ActivityTypes", "ActivityTypeCode"), ("Academic_AgencyNatures", "AgencyNatureCode"),
                ("Academic_AgencyTypes", "AgencyTypeCode"), ("Academic_AuthorOrders", "AuthorOrderCode"), ("LetterTypes", "LetterTypeCode"),
                ("LetterAuthorities", "LetterAuthorityCode"), ("KeepingTypes", "KeepingTypeCode") })
            {
                // The anonymous property is called Code for every table so one lambda fits all of
                // them; the name argument sets the real column name, and the primary key is
                // declared on that property.
                migrationBuilder.CreateTable(
                    name: table,
                    columns: t => new
                    {
                        Code = t.Column<int>(name: key, nullable: false).Annotation("Sqlite:Autoincrement", true),
                        Name = t.Column<string>(nullable: true),
                        Arabic_Name = t.Column<string>(nullable: true),
                        CreatedBy = t.Column<int>(nullable: false),
                        CreationDate = t.Column<DateTime>(nullable: false),
                        ModifiedBy = t.Column<int>(nullable: true),
                        ModificationDate = t.Column<DateTime>(nullable: true)
                    },
                    constraints: t => t.PrimaryKey("PK_" + table, x => x.Code));
            }

            // The key is a byte, so this table can hold at most 256 distinct codes (0 to 255);
            // TrackCode is nullable and has no foreign key.
            migrationBuilder.CreateTable(
                name: "GeneralRequestTypes",
                columns: t => new
                {
                    GeneralRequestTypeCode = t.Column<byte>(nullable: false).Annotation("Sqlite:Autoincrement", true),
                    Name = t.Column<string>(nullable: true),
                    Arabic_Name = t.Column<string>(nullable: true),
                    IsActive = t.Column<bool>(nullable: false),
                    TrackCode = t.Column<int>(nullable: true)
                },
                constraints: t => t.PrimaryKey("PK_GeneralRequestTypes", x => x.GeneralRequestTypeCode));

            // Must be created before the two tables below, whose foreign keys point at
            // LoanTypeCode.
            migrationBuilder.CreateTable(
                name: "LoanTypes",
                columns: t => new
                {
                    LoanTypeCode = t.Column<int>(nullable: false).Annotation("Sqlite:Autoincrement", true),
                    Name = t.Column<string>(nullable: true),
                    Arabic_Name = t.Column<string>(nullable: true),
                    LoanCategoryCode = t.Column<int>(nullable: true),
                    IsSplitLoan = t.Column<bool>(nullable: false),
                    CreatedBy = t.Column<int>(nullable: false),
                    CreationDate = t.Column<DateTime>(nullable: false),
                    ModifiedBy = t.Column<int>(nullable: true),
                    ModificationDate = t.Column<DateTime>(nullable: true)
                },
                constraints: t => t.PrimaryKey("PK_LoanTypes", x => x.LoanTypeCode));

            migrationBuilder.CreateTable(
                name: "LoanTypeDetials",
                columns: t => new
                {
                    LoanTypeDetialCode = t.Column<int>(nullable: false).Annotation("Sqlite:Autoincrement", true),
                    LoanTypeCode = t.Column<int>(nullable: false),
                    CanEditLoanDate = t.Column<bool>(nullable: false),
                    DisplayMonthToStartLoanDeduct = t.Column<bool>(nullable: false),
                    HasGuarantor = t.Column<bool>(nullable: false)
                },
                constraints: t =>
                {
                    t.PrimaryKey("PK_LoanTypeDetials", x => x.LoanTypeDetialCode);
                    // With cascade, deleting a loan type also deletes its detail rows;
                    // LoanTypeCode is not unique here, so one loan type may have several detail
                    // rows.
                    t.ForeignKey("FK_LoanTypeDetials_LoanTypes", x => x.LoanTypeCode, "LoanTypes", "LoanTypeCode", onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateTable(
                name: "LoanTypeSplits",
                columns: t => new
                {
                    LoanTypeSplitCode = t.Column<int>(nullable: false).Annotation("Sqlite:Autoincrement", true),
                    LoanTypeCode = t.Column<int>(nullable: false),
                    LoanPercentage = t.Column<double>(nullable: false),
                    CalculateNumber = t.Column<int>(nullable: false),
                    IsInstallment = t.Column<bool>(nullable: false),
                    MaxInstallmentsCount = t.Column<int>(nullable: false)
                },
                constraints: t =>
                {
                    t.PrimaryKey("PK_LoanTypeSplits", x => x.LoanTypeSplitCode);
                    // Cascades like the detail rows; LoanPercentage is a required double, and the
                    // schema puts no range check on it.
                    t.ForeignKey("FK_LoanTypeSplits_LoanTypes", x => x.LoanTypeCode, "LoanTypes", "LoanTypeCode", onDelete: ReferentialAction.Cascade);
                });

            // PositionCode is kept as nullable text with no foreign key declared.
            migrationBuilder.CreateTable(
                name: "PositionTasks",
                columns: t => new
                {
                    PositionTasksCode = t.Column<int>(nullable: false).Annotation("Sqlite:Autoincrement", true),
                    PositionCode = t.Column<string>(nullable: true),
                    Name = t.Column<string>(nullable: true),
                    Arabic_Name = t.Column<string>(nullable: true)
                },
                constraints: t => t.PrimaryKey("PK_PositionTasks", x => x.PositionTasksCode));
        }
    }
}

/*
 * Builds the per-type request detail schema. Each of the eight detail tables uses
 * MasterRequestCode as its primary key, and that column is also a cascading foreign key to
 * WF_MasterRequest. So a master request has at most one row per detail table, and deleting it
 * deletes its details. A local helper applies that shape, a loop creates three lookup tables with
 * the same layout, and two standalone tables hold per-country residency fees and position budgets.
 * Lookup codes in the detail tables are plain integer columns that no foreign key ties to the
 * lookups created here.
 */
using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Migrations.Operations.Builders;
using System;
using System.Linq.Expressions;

namespace Migrations.Workflow.Migrations
{
    /// <summary>
    /// The detail tables of the request types (change section, delegation, introduction letter,
    /// manpower budget, hire candidate, reimbursement, scholarship, residence), each keyed by its
    /// master request, and the lookups they read.
    /// </summary>
    [DbContext(typeof(WorkflowContext))]
    [Migration("20250107000000_RequestTypeTables")]
    public partial class RequestTypeTables : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // T is the anonymous type that the columns lambda builds, and key selects one of its
            // properties. The same selector feeds both the primary key and the foreign key, so the
            // key column is also the one that references WF_MasterRequest.MasterRequestCode.
            // Constraint names derive from the table name, so WF_ResidenceRequest yields
            // PK_WF_ResidenceRequest and FK_WF_ResidenceRequest_WF_MasterRequest.
            void Detail<T>(string table, Func<ColumnsBuilder, T> columns, Expression<Func<T, object>> key)
            {
                migrationBuilder.CreateTable(table, columns, constraints: t =>
                {
                    t.PrimaryKey("PK_" + table, key);
                    // With cascade delete, removing a WF_MasterRequest row also removes its detail
                    // row here. The referenced table is not created in this migration.
                    t.ForeignKey("FK_" + table + "_WF_MasterRequest", key, "WF_MasterRequest", "MasterRequestCode", onDelete: ReferentialAction.Cascade);
                });
            }
            Detail("WF_ChangeSectionDepartRequest", t => new
            {
                MasterRequestCode = t.Column<int>(nullable: false),
                CurrentSectionCode = t.Column<string>(maxLength: 50, nullable: true),
                NewSectionCode = t.Column<string>(maxLength: 50, nullable: true),
                Reason = t.Column<string>(maxLength: 500, nullable: true)
            }, x => x.MasterRequestCode);
            Detail("WF_EmployeeDelegationRequest", t => new
            {
                MasterRequestCode = t.Column<int>(nullable: false),
                EmpDelegationId = t.Column<int>(nullable: false)
            }, x => x.MasterRequestCode);
            // Letter type and authority are required, but the authentication code may be null.
            // Only LetterAuthenticationCode gets a lookup table further down.
            Detail("WF_IntroductionletterRequest", t => new
            {
                MasterRequestCode = t.Column<int>(nullable: false),
                LetterTypeCode = t.Column<int>(nullable: false),
                LetterAuthorityCode = t.Column<int>(nullable: false),
                LetterAuthenticationCode = t.Column<int>(nullable: true),
                Notes = t.Column<string>(maxLength: 500, nullable: true)
            }, x => x.MasterRequestCode);
            Detail("WF_ManpowerBudgetRequest", t => new
            {
                MasterRequestCode = t.Column<int>(nullable: false),
                SectionCode = t.Column<string>(maxLength: 50, nullable: true),
                ApproveSectionManager = t.Column<bool>(nullable: false),
                PositionCode = t.Column<string>(maxLength: 50, nullable: true),
                RequestedCount = t.Column<int>(nullable: false)
            }, x => x.MasterRequestCode);
            Detail("WF_HireCandidateRequest", t => new
            {
                MasterRequestCode = t.Column<int>(nullable: false),
                NewEmployeesRequestCode = t.Column<int>(nullable: true),
                RecruitJobPositionCode = t.Column<string>(maxLength: 50, nullable: true),
                CandidateUserCode = t.Column<int>(nullable: true),
                IsForeigner = t.Column<bool>(nullable: false)
            }, x => x.MasterRequestCode);
            // Amount has no explicit precision, so the provider's default decimal mapping applies.
            Detail("WF_ReimbursementRequest", t => new
            {
                MasterRequestCode = t.Column<int>(nullable: false),
                Amount = t.Column<decimal>(nullable: false),
                ExpenseDate = t.Column<DateTime>(nullable: true),
                Description = t.Column<string>(maxLength: 500, nullable: true),
                PaymentMethod = t.Column<byte>(nullable: true),
                BankAccountNo = t.Column<string>(maxLength: 50, nullable: true)
            }, x => x.MasterRequestCode);
            Detail("WF_ScholarshipRequest", t => new
            {
                MasterRequestCode = t.Column<int>(nullable: false),
                ProgramTitleTypeCode = t.Column<int>(nullable: true),
                SchoolTitleTypeCode = t.Column<int>(nullable: true)
            }, x => x.MasterRequestCode);
            Detail("WF_ResidenceRequest", t => new
            {
                MasterRequestCode = t.Column<int>(nullable: false),
                ResidenceTypeCode = t.Column<int>(nullable: false),
                TypeResidencyFeeCode = t.Column<int>(nullable: true),
                PaymentNo = t.Column<string>(maxLength: 50, nullable: true)
            }, x => x.MasterRequestCode);

            // Each tuple pairs a table name with its key column name, and name: renames the
            // anonymous property Code to that column. LetterAuthentications thus gets
            // LetterAuthenticationCode, ResidenceTypes gets ResidenceTypeCode and
            // TypeResidencyFees gets TypeResidencyFeeCode, matching the column names used in the
            // detail tables above. The Sqlite:Autoincrement annotation only has an effect on the
            // SQLite provider.
            foreach (var (table, key) in new[] { ("LetterAuthentications", "LetterAuthenticationCode"), ("ResidenceTypes", "ResidenceTypeCode"), ("TypeResidencyFees", "TypeResidencyFeeCode") })
            {
                migrationBuilder.CreateTable(table, t => new
                {
                    Code = t.Column<int>(name: key, nullable: false).Annotation("Sqlite:Autoincrement", true),
                    Name = t.Column<string>(nullable: true),
                    Arabic_Name = t.Column<string>(nullable: true)
                }, constraints: t => t.PrimaryKey("PK_" + table, x => x.Code));
            }
            // Only TypeResidencyFees gets Fee and IsActive, so the three lookups no longer share
            // one layout after this. These must run after the loop that creates the table. Adding
            // a non-null column needs a default, and here it gives any existing row 0 and true.
            migrationBuilder.AddColumn<decimal>("Fee", "TypeResidencyFees", nullable: false, defaultValue: 0m);
            migrationBuilder.AddColumn<bool>("IsActive", "TypeResidencyFees", nullable: false, defaultValue: true);

            // Fees are keyed by an integer CountryCode, with no foreign key to TypeResidencyFees
            // or to any country table.
            migrationBuilder.CreateTable("ResidencyFeesNationalities", t => new
            {
                ResidencyFeesNationalityCode = t.Column<int>(nullable: false).Annotation("Sqlite:Autoincrement", true),
                CountryCode = t.Column<int>(nullable: false),
                Fee = t.Column<decimal>(nullable: false)
            }, constraints: t => t.PrimaryKey("PK_ResidencyFeesNationalities", x => x.ResidencyFeesNationalityCode));

            // Holds budget counts per section and position pair; nothing here makes that pair
            // unique, so the database accepts duplicates.
            migrationBuilder.CreateTable("PositionBudgets", t => new
            {
                PositionBudgetCode = t.Column<int>(nullable: false).Annotation("Sqlite:Autoincrement", true),
                SectionCode = t.Column<string>(maxLength: 50, nullable: true),
                PositionCode = t.Column<string>(maxLength: 50, nullable: true),
                BudgetCount = t.Column<int>(nullable: false)
            }, constraints: t => t.PrimaryKey("PK_PositionBudgets", x => x.PositionBudgetCode));

        }
    }
}

/*
 * Creates the recruitment schema in a fixed order. First come two request tables with identity
 * keys and audit columns, then a signature table for each, then three per-hire detail tables, two
 * extra detail columns and the document type lookup. The loops create tables of identical shape
 * and rename their generic anonymous properties through name:, so each table gets columns prefixed
 * by its own request or detail name. Signatures and details hang off their parent by cascading
 * foreign keys, so deleting a request deletes them too. Other code columns, such as
 * NewHireRequest.NewEmployeesRequestCode, carry no constraint.
 */
using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using System;

namespace Migrations.Workflow.Migrations
{
    /// <summary>
    /// New-employees and new-hire requests with their signatures, the new hire's documents,
    /// conditions and custody; the conditions, position conditions and document types they read.
    /// </summary>
    [DbContext(typeof(WorkflowContext))]
    [Migration("20250108000000_RecruitmentTables")]
    public partial class RecruitmentTables : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Holds one new-employees request, with NumberOfEmployees as a required count. Its
            // identity key NewEmployeesRequestCode is what the signature table references.
            // NewEmployeesRequestNo is a separate required number with no uniqueness rule here.
            migrationBuilder.CreateTable(
                name: "WF_NewEmployeesRequest",
                columns: table => new
                {
                    NewEmployeesRequestCode = table.Column<int>(nullable: false).Annotation("Sqlite:Autoincrement", true),
                    NewEmployeesRequestNo = table.Column<int>(nullable: false),
                    TrackCode = table.Column<int>(nullable: false),
                    SectionCode = table.Column<string>(maxLength: 50, nullable: true),
                    PositionCode = table.Column<string>(maxLength: 50, nullable: true),
                    NumberOfEmployees = table.Column<int>(nullable: false),
                    ReplacedEmployeeCode = table.Column<int>(nullable: true),
                    RequestDate = table.Column<DateTime>(nullable: false),
                    Notes = table.Column<string>(maxLength: 4000, nullable: true),
                    MainType = table.Column<byte>(nullable: false),
                    CreatedBy = table.Column<int>(nullable: false),
                    CreationDate = table.Column<DateTime>(nullable: false),
                    ModifiedBy = table.Column<int>(nullable: true),
                    ModificationDate = table.Column<DateTime>(nullable: true)
                },
                constraints: table => table.PrimaryKey("PK_WF_NewEmployeesRequest", x => x.NewEmployeesRequestCode));

            // NewEmployeesRequestCode is nullable and unconstrained, so a hire request can stand
            // alone or point at a new-employees request by value only. LocationCode and MainType
            // are required bytes, and CountryCode is text of up to 10 characters.
            migrationBuilder.CreateTable(
                name: "WF_NewHireRequest",
                columns: table => new
                {
                    NewHireRequestCode = table.Column<int>(nullable: false).Annotation("Sqlite:Autoincrement", true),
                    TrackCode = table.Column<int>(nullable: false),
                    NewEmployeesRequestCode = table.Column<int>(nullable: true),
                    EmployeeCode = table.Column<int>(nullable: true),
                    Name = table.Column<string>(maxLength: 200, nullable: true),
                    Arabic_Name = table.Column<string>(maxLength: 200, nullable: true),
                    PositionCode = table.Column<string>(maxLength: 50, nullable: true),
                    SectionCode = table.Column<string>(maxLength: 50, nullable: true),
                    LocationCode = table.Column<byte>(nullable: false),
                    CountryCode = table.Column<string>(maxLength: 10, nullable: true),
                    JoiningDate = table.Column<DateTime>(nullable: true),
                    MainType = table.Column<byte>(nullable: false),
                    CreatedBy = table.Column<int>(nullable: false),
                    CreationDate = table.Column<DateTime>(nullable: false),
                    ModifiedBy = table.Column<int>(nullable: true),
                    ModificationDate = table.Column<DateTime>(nullable: true)
                },
                constraints: table => table.PrimaryKey("PK_WF_NewHireRequest", x => x.NewHireRequestCode));

            // Produces WF_NewEmployeesRequestSignature and WF_NewHireRequestSignature. For
            // NewHireRequest the key column becomes NewHireRequestSignatureCode and the parent
            // column NewHireRequestCode, which equals the parent's key name, so the foreign key
            // lines up. The loop follows both request tables because each iteration references one
            // of them.
            foreach (var request in new[] { "NewEmployeesRequest", "NewHireRequest" })
                migrationBuilder.CreateTable(
                    name: $"WF_{request}Signature",
                    columns: table => new
                    {
                        SignatureCode = table.Column<int>(name: $"{request}SignatureCode", nullable: false).Annotation("Sqlite:Autoincrement", true),
                        RequestCode = table.Column<int>(name: $"{request}Code", nullable: false),
                        UserCode = table.Column<int>(nullable: false),
                        UserTypeCode = table.Column<int>(nullable: false),
                        StepNumber = table.Column<int>(nullable: false),
                        Turn = table.Column<int>(nullable: false),
                        Approved = table.Column<byte>(nullable: false),
                        SignatureDate = table.Column<DateTime>(nullable: true),
                        SignatureComment = table.Column<string>(maxLength: 4000, nullable: true)
                    },
                    constraints: table =>
                    {
                        table.PrimaryKey($"PK_WF_{request}Signature", x => x.SignatureCode);
                        // A request can have many signature rows because only the identity column
                        // is unique. StepNumber and Turn are plain integers with no uniqueness
                        // rule within a request.
                        table.ForeignKey($"FK_WF_{request}Signature_WF_{request}", x => x.RequestCode, $"WF_{request}", $"{request}Code", onDelete: ReferentialAction.Cascade);
                    });

            // Each tuple names a detail suffix and its type column. This yields
            // WF_NewHireRequestDocument with DocumentTypeCode, WF_NewHireRequestCondition with
            // ConditionCode and WF_NewHireRequestKeeping with KeepingTypeCode, all sharing one
            // layout: identity key, parent code and type code.
            foreach (var (detail, column) in new[] { ("Document", "DocumentTypeCode"), ("Condition", "ConditionCode"), ("Keeping", "KeepingTypeCode") })
                migrationBuilder.CreateTable(
                    name: $"WF_NewHireRequest{detail}",
                    columns: table => new
                    {
                        DetailCode = table.Column<int>(name: $"NewHireRequest{detail}Code", nullable: false).Annotation("Sqlite:Autoincrement", true),
                        NewHireRequestCode = table.Column<int>(nullable: false),
                        TypeCode = table.Column<int>(name: column, nullable: false)
                    },
                    constraints: table =>
                    {
                        table.PrimaryKey($"PK_WF_NewHireRequest{detail}", x => x.DetailCode);
                        // A hire request can have many detail rows, and they are deleted along
                        // with it. Their type codes are not tied to DocumentsTypes or any other
                        // lookup by a foreign key.
                        table.ForeignKey($"FK_WF_NewHireRequest{detail}_WF_NewHireRequest", x => x.NewHireRequestCode, "WF_NewHireRequest", "NewHireRequestCode", onDelete: ReferentialAction.Cascade);
                    });
            // These columns are added after the loop because the tables exist only once it has
            // run, and the shared layout cannot give one table a column the others lack.
            // IsAvailable defaults to false for any row.
            migrationBuilder.AddColumn<string>("FileName", "WF_NewHireRequestDocument", maxLength: 500, nullable: true);
            migrationBuilder.AddColumn<bool>("IsAvailable", "WF_NewHireRequestCondition", nullable: false, defaultValue: false);



            // also created by BasicData
            migrationBuilder.CreateTable(
                name: "DocumentsTypes",
                columns: table => new
                {
                    DocumentTypeCode = table.Column<int>(nullable: false).Annotation("Sqlite:Autoincrement", true),
                    Name = table.Column<string>(maxLength: 200, nullable: false),
                    Arabic_Name = table.Column<string>(maxLength: 200, nullable: false),
                    ShowInNewHireRequest = table.Column<bool>(nullable: false, defaultValue: true),
                    MandatoryInNewHireRequest = table.Column<bool>(nullable: false, defaultValue: false),
                    CreatedBy = table.Column<int>(nullable: false, defaultValue: 1),
                    CreationDate = table.Column<DateTime>(nullable: false, defaultValueSql: "CURRENT_TIMESTAMP"),
                    ModifiedBy = table.Column<int>(nullable: true),
                    ModificationDate = table.Column<DateTime>(nullable: true)
                },
                constraints: table => table.PrimaryKey("PK_DocumentsTypes", x => x.DocumentTypeCode));
        }
    }
}

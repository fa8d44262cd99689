/*
 * Adds resignation and disclaimer tables to the workflow schema and extends existing ones. It adds
 * two switches on WF_Track and a disclaimer date on WF_VacationRequest, and creates a seeded
 * request-status lookup, resignation requests with cascading signatures, disclaimer signatures and
 * signature files. WF_Track and WF_VacationRequest must already exist. This migration's id sorts
 * after the attendance migration that creates WF_VacationRequest, so EF Core applies it later.
 */
using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using System;

namespace Migrations.Workflow.Migrations
{
    /// <summary>
    /// Resignation requests and their signatures, disclaimer signatures, vacation requests, the
    /// request states and signature files; the track's order and auto-approval switches.
    /// </summary>
    [DbContext(typeof(WorkflowContext))]
    [Migration("20250111000000_ResignationTables")]
    public partial class ResignationTables : Migration
    {
        /// <summary>
        /// The status table is seeded right after it is created, and the resignation signature
        /// table follows ResignationRequests because its foreign key names that table.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Non-null with default true, so every WF_Track row already present becomes true, and
            // new rows that omit the column also get true.
            migrationBuilder.AddColumn<bool>(name: "IsOrdered", table: "WF_Track", nullable: false, defaultValue: true);
            // Defaults to false, so existing tracks start with this switch off.
            migrationBuilder.AddColumn<bool>(name: "AutoApproveSigSequence", table: "WF_Track", nullable: false, defaultValue: false);

            // also created by attendance
            migrationBuilder.CreateTable(
                name: "WF_RequestStatus",
                columns: table => new
                {
                    RequestStatusId = table.Column<byte>(nullable: false),
                    RequestStatusName = table.Column<string>(maxLength: 100, nullable: true),
                    RequestStatusNameEn = table.Column<string>(maxLength: 100, nullable: true)
                },
                constraints: table => table.PrimaryKey("PK_WF_RequestStatus", x => x.RequestStatusId));
            // Seeds three fixed rows with ids 0, 1 and 2, each with an Arabic and an English name.
            // The ids are cast to byte to match the byte key column, and inserting the same ids
            // again would collide with these keys.
            migrationBuilder.InsertData("WF_RequestStatus", new[] { "RequestStatusId", "RequestStatusName", "RequestStatusNameEn" }, new[] { "tinyint", "nvarchar(100)", "nvarchar(100)" },
                new object[,] { { (byte)0, "قيد الانتظار", "Pending" }, { (byte)1, "موافق", "Approved" }, { (byte)2, "مرفوض", "Refused" } });

            // Comment is capped at 4000 characters in the model. The disclaimer approval and track
            // columns are nullable, so a resignation can be stored without any disclaimer data.
            migrationBuilder.CreateTable(
                name: "ResignationRequests",
                columns: table => new
                {
                    ResignationRequestCode = table.Column<int>(nullable: false).Annotation("Sqlite:Autoincrement", true),
                    EmployeeCode = table.Column<int>(nullable: false),
                    ResignationDate = table.Column<DateTime>(nullable: false),
                    ResignationReasonCode = table.Column<int>(nullable: false),
                    Comment = table.Column<string>(maxLength: 4000, nullable: true),
                    TrackCode = table.Column<int>(nullable: false),
                    MainType = table.Column<byte>(nullable: false),
                    DepartmentApproval = table.Column<byte>(nullable: false),
                    HRApproval = table.Column<byte>(nullable: false),
                    DisclaimerDepartmentApproval = table.Column<byte>(nullable: true),
                    DisclaimerTrackCode = table.Column<int>(nullable: true),
                    CreatedBy = table.Column<int>(nullable: false),
                    CreationDate = table.Column<DateTime>(nullable: false),
                    ModifiedBy = table.Column<int>(nullable: true),
                    ModificationDate = table.Column<DateTime>(nullable: true)
                },
                constraints: table => table.PrimaryKey("PK_ResignationRequests", x => x.ResignationRequestCode));

            // Turn is an int here, where the other signature tables use a byte. SignatureDateHijri
            // and SignatureTime are strings of up to 10 characters kept alongside SignatureDate.
            migrationBuilder.CreateTable(
                name: "ResignationRequestSignatures",
                columns: table => new
                {
                    ResignationRequestSignatureCode = table.Column<int>(nullable: false).Annotation("Sqlite:Autoincrement", true),
                    ResignationRequestCode = table.Column<int>(nullable: false),
                    UserCode = table.Column<int>(nullable: false),
                    UserTypeCode = table.Column<int>(nullable: false),
                    StepNumber = table.Column<int>(nullable: false),
                    Turn = table.Column<int>(nullable: false),
                    Approved = table.Column<byte>(nullable: false),
                    SignatureComment = table.Column<string>(maxLength: 4000, nullable: true),
                    SignatureDate = table.Column<DateTime>(nullable: true),
                    SignatureDateHijri = table.Column<string>(maxLength: 10, nullable: true),
                    SignatureTime = table.Column<string>(maxLength: 10, nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ResignationRequestSignatures", x => x.ResignationRequestSignatureCode);
                    // Cascade deletes a resignation's signatures along with it.
                    table.ForeignKey("FK_ResignationRequestSignatures_ResignationRequests", x => x.ResignationRequestCode, "ResignationRequests", "ResignationRequestCode", onDelete: ReferentialAction.Cascade);
                });

            // Linked to its request only by the RequestCode and RequestTypeId values, with no
            // foreign key, so deleting a request leaves these rows. AmountRemaining has precision
            // 18 and scale 3, so it holds up to 15 digits before the point and 3 after, for
            // example 1234.567.
            migrationBuilder.CreateTable(
                name: "DisclaimerRequestSignatures",
                columns: table => new
                {
                    DisclaimerRequestSignatureCode = table.Column<int>(nullable: false).Annotation("Sqlite:Autoincrement", true),
                    RequestCode = table.Column<int>(nullable: false),
                    RequestTypeId = table.Column<int>(nullable: false),
                    StepNumber = table.Column<int>(nullable: false),
                    Turn = table.Column<int>(nullable: false),
                    Approved = table.Column<byte>(nullable: false),
                    UserCode = table.Column<int>(nullable: false),
                    OldUserCode = table.Column<int>(nullable: true),
                    SignatureComment = table.Column<string>(maxLength: 4000, nullable: true),
                    SignatureDate = table.Column<DateTime>(nullable: true),
                    SignatureDateHijri = table.Column<string>(maxLength: 10, nullable: true),
                    SignatureTime = table.Column<string>(maxLength: 10, nullable: true),
                    AmountRemaining = table.Column<decimal>(precision: 18, scale: 3, nullable: true),
                    ChangedBy = table.Column<int>(nullable: true),
                    ChangeDate = table.Column<DateTime>(nullable: true)
                },
                constraints: table => table.PrimaryKey("PK_DisclaimerRequestSignatures", x => x.DisclaimerRequestSignatureCode));

            // Nullable, so existing vacation requests get null and no default is needed.
            migrationBuilder.AddColumn<DateTime>(name: "DisclaimerSignatureDate", table: "WF_VacationRequest", nullable: true);

            // also created by the other signature areas
            migrationBuilder.CreateTable(
                name: "RequestSignaturesFiles",
                columns: table => new
                {
                    RequestSignaturesFileCode = table.Column<int>(nullable: false).Annotation("Sqlite:Autoincrement", true),
                    RequestSignatureCode = table.Column<int>(nullable: false),
                    RequestTypeId = table.Column<int>(nullable: false),
                    FileName = table.Column<string>(maxLength: 500, nullable: true)
                },
                constraints: table => table.PrimaryKey("PK_RequestSignaturesFiles", x => x.RequestSignaturesFileCode));
        }
    }
}

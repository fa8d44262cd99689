/*
 * Creates six request tables and their six signature tables, and adds columns to four existing
 * request tables. Every request table has a required TrackCode and a byte MainType, a
 * 4000-character comment or notes field and a creation or add date. Their key and employee columns
 * are named either with Code or with Id, and the signature loop copies that naming table by table.
 * The signature tables come from one loop over tuples that name the table, its key, its request
 * column and its user column, so they differ only in those names. No foreign keys are declared, so
 * requests and signatures are linked only by matching numbers.
 */
using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using System;

namespace Migrations.Workflow.Migrations
{
    /// <summary>
    /// Air-ticket, punch-correction (fingerprint), casual (event), loan, promotion and penalty
    /// requests with their signatures, as the change-request-signatures listing reads them, and what it
    /// reads of the others: a permission's kind, a resignation's posting date, a new hire's
    /// department and staff category.
    /// </summary>
    [DbContext(typeof(WorkflowContext))]
    [Migration("20250114000000_ChangeSignatureTables")]
    public partial class ChangeSignatureTables : Migration
    {
        /// <summary>
        /// The request tables are created before the AddColumn calls and the signature loop. None
        /// of the tables references another, so this order does not change the result.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // TicketFromDate, TicketToDate and both airline codes are nullable. GoingAirlineCode
            // and BackAirlineCode are plain ints with no foreign key to AirlinesCompanies.
            migrationBuilder.CreateTable("WF_AirTicketRequest", t => new
            {
                AirTicketRequestCode = t.Column<int>(nullable: false).Annotation("Sqlite:Autoincrement", true),
                EmployeeCode = t.Column<int>(nullable: false),
                TicketFromDate = t.Column<DateTime>(nullable: true),
                TicketToDate = t.Column<DateTime>(nullable: true),
                AirTicketConditionCode = t.Column<int>(nullable: true),
                GoingAirlineCode = t.Column<int>(nullable: true),
                BackAirlineCode = t.Column<int>(nullable: true),
                TrackCode = t.Column<int>(nullable: false),
                MainType = t.Column<byte>(nullable: false),
                Comment = t.Column<string>(maxLength: 4000, nullable: true),
                CreationDate = t.Column<DateTime>(nullable: false)
            }, constraints: t => t.PrimaryKey("PK_WF_AirTicketRequest", x => x.AirTicketRequestCode));
            // Uses Id names (FingerPrintRequestId, EmployeeId) and RecordAddDate, where the
            // Code-named tables use CreationDate. RequestDate is required, RequestTime is a
            // separate nullable DateTime, and Direction is a nullable byte.
            migrationBuilder.CreateTable("WF_FingerPrintRequest", t => new
            {
                FingerPrintRequestId = t.Column<int>(nullable: false).Annotation("Sqlite:Autoincrement", true),
                EmployeeId = t.Column<int>(nullable: false),
                RequestDate = t.Column<DateTime>(nullable: false),
                RequestTime = t.Column<DateTime>(nullable: true),
                Direction = t.Column<byte>(nullable: true),
                TrackCode = t.Column<int>(nullable: false),
                MainType = t.Column<byte>(nullable: false),
                Notes = t.Column<string>(maxLength: 4000, nullable: true),
                RecordAddDate = t.Column<DateTime>(nullable: false)
            }, constraints: t => t.PrimaryKey("PK_WF_FingerPrintRequest", x => x.FingerPrintRequestId));
            // Has no employee column. A row describes an event by its dates, location and attendee
            // count, all of which are optional.
            migrationBuilder.CreateTable("WF_CasualRequest", t => new
            {
                CasualRequestCode = t.Column<int>(nullable: false).Annotation("Sqlite:Autoincrement", true),
                EventDateFrom = t.Column<DateTime>(nullable: true),
                EventDateTo = t.Column<DateTime>(nullable: true),
                EventLocation = t.Column<string>(maxLength: 500, nullable: true),
                AttendeesCount = t.Column<int>(nullable: true),
                TrackCode = t.Column<int>(nullable: false),
                MainType = t.Column<byte>(nullable: false),
                Comment = t.Column<string>(maxLength: 4000, nullable: true),
                CreationDate = t.Column<DateTime>(nullable: false)
            }, constraints: t => t.PrimaryKey("PK_WF_CasualRequest", x => x.CasualRequestCode));
            // LoanAmount is a nullable decimal and NumberOfInstallments a nullable int, while
            // LoanTypeCode and RequestDate are required. Like WF_FingerPrintRequest, this table
            // uses Id naming, which is why its signature tuple names LoanRequestId and UserId.
            migrationBuilder.CreateTable("WF_LoanRequest", t => new
            {
                LoanRequestId = t.Column<int>(nullable: false).Annotation("Sqlite:Autoincrement", true),
                EmployeeId = t.Column<int>(nullable: false),
                RequestDate = t.Column<DateTime>(nullable: false),
                LoanTypeCode = t.Column<int>(nullable: false),
                LoanAmount = t.Column<decimal>(nullable: true),
                NumberOfInstallments = t.Column<int>(nullable: true),
                RequestReason = t.Column<string>(maxLength: 4000, nullable: true),
                TrackCode = t.Column<int>(nullable: false),
                MainType = t.Column<byte>(nullable: false),
                RecordAddDate = t.Column<DateTime>(nullable: false)
            }, constraints: t => t.PrimaryKey("PK_WF_LoanRequest", x => x.LoanRequestId));
            // WfCommonAppService (.5) counts the branches' promotion signatures on these two with SQL.
            migrationBuilder.CreateTable("WF_PromotionRequest", t => new
            {
                PromotionRequestCode = t.Column<int>(nullable: false).Annotation("Sqlite:Autoincrement", true),
                EmployeeCode = t.Column<int>(nullable: false),
                EffectDate = t.Column<DateTime>(nullable: true),
                PromotionReasonsCode = t.Column<int>(nullable: true),
                TrackCode = t.Column<int>(nullable: false),
                MainType = t.Column<byte>(nullable: false),
                DepartmentApproval = t.Column<byte>(nullable: false),
                HRApproval = t.Column<byte>(nullable: false),
                Comment = t.Column<string>(maxLength: 4000, nullable: true),
                CreationDate = t.Column<DateTime>(nullable: false)
            }, constraints: t => t.PrimaryKey("PK_WF_PromotionRequest", x => x.PromotionRequestCode));
            // PenaltyDate and PenaltyCode are both required, unlike the optional dates in most of
            // the other request tables.
            migrationBuilder.CreateTable("WF_PenaltyRequest", t => new
            {
                PenaltyRequestCode = t.Column<int>(nullable: false).Annotation("Sqlite:Autoincrement", true),
                EmployeeCode = t.Column<int>(nullable: false),
                PenaltyDate = t.Column<DateTime>(nullable: false),
                PenaltyCode = t.Column<int>(nullable: false),
                TrackCode = t.Column<int>(nullable: false),
                MainType = t.Column<byte>(nullable: false),
                Comment = t.Column<string>(maxLength: 4000, nullable: true),
                CreationDate = t.Column<DateTime>(nullable: false)
            }, constraints: t => t.PrimaryKey("PK_WF_PenaltyRequest", x => x.PenaltyRequestCode));

            // Nullable, so existing permission requests read null.
            migrationBuilder.AddColumn<int>("TimePermissionKindCode", "WF_PermissionRequest", nullable: true);
            // A nullable DateTime added to ResignationRequests, so existing rows read null.
            migrationBuilder.AddColumn<DateTime>("PostingDate", "ResignationRequests", nullable: true);
            // The department is stored as a string of up to 50 characters, not as an int.
            migrationBuilder.AddColumn<string>("DepartmentCode", "WF_NewHireRequest", maxLength: 50, nullable: true);
            // A nullable int added beside DepartmentCode. Both new columns leave existing new-hire
            // rows null.
            migrationBuilder.AddColumn<int>("GeneralTypeCode", "WF_NewHireRequest", nullable: true);

            // The signature tables share one shape: key, request, signer and the step's state.
            foreach (var (table, key, request, user) in new[]
            {
                ("WF_AirTicketRequestSignature", "AirTicketRequestSignatureCode", "AirTicketRequestCode", "UserCode"),
                ("WF_FingerPrintRequestSignature", "FingerPrintRequestSignatureId", "FingerPrintRequestId", "UserId"),
                ("WF_CasualRequestSignature", "CasualRequestSignatureCode", "CasualRequestCode", "UserCode"),
                ("WF_LoanRequestSignature", "LoanRequestSignatureId", "LoanRequestId", "UserId"),
                ("WF_PromotionRequestSignature", "PromotionRequestSignatureCode", "PromotionRequestCode", "UserCode"),
                ("WF_PenaltyRequestSignature", "PenaltyRequestSignatureCode", "PenaltyRequestCode", "UserCode")
            })
            {
                // The anonymous properties are always Key, Request and User, but name: gives each
                // column its real name, and the primary key on x.Key lands on the named key
                // column. Traced for the loan tuple: WF_LoanRequestSignature gets
                // LoanRequestSignatureId as its autoincrement key, LoanRequestId and UserId as
                // required ints, and PK_WF_LoanRequestSignature. foreach declares fresh tuple
                // variables on each pass and CreateTable runs its lambdas immediately, so each
                // table gets its own names. SignatureComment allows 4000 characters here, against
                // 500 in the CommonTables2 signature tables.
                migrationBuilder.CreateTable(table, t => new
                {
                    Key = t.Column<int>(name: key, nullable: false).Annotation("Sqlite:Autoincrement", true),
                    Request = t.Column<int>(name: request, nullable: false),
                    User = t.Column<int>(name: user, nullable: false),
                    UserTypeCode = t.Column<int>(nullable: false),
                    StepNumber = t.Column<int>(nullable: false),
                    Turn = t.Column<int>(nullable: false),
                    Approved = t.Column<byte>(nullable: false),
                    SignatureDate = t.Column<DateTime>(nullable: true),
                    SignatureComment = t.Column<string>(maxLength: 4000, nullable: true)
                }, constraints: t => t.PrimaryKey("PK_" + table, x => x.Key));
            }
        }
    }
}

/*
 * Creates the request engine schema in one step. A track names its request type by id, keeps its
 * ordered steps in WF_TrackDetails, and is mapped to employees per request type in
 * WF_EmployeeTrack. A master request records its type, track, employee and dates; its signatures,
 * files, conditions and job-offer rows each point back at it through a cascading foreign key. The
 * remaining tables hold employees, security users with their group privileges and employee scopes,
 * delegations, cost centres and key-value configuration. The common-tables migration adds columns
 * to several of these tables, so this one must run first.
 */
using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using System;

namespace Migrations.Workflow.Migrations
{
    /// <summary>
    /// The tables of the request engine: master requests with their signatures, files and
    /// conditions, job-offer requests, tracks, request types, users and employees, privileges,
    /// delegations, cost centres and configuration parameters.
    /// </summary>
    [DbContext(typeof(WorkflowContext))]
    [Migration("20250105000000_RequestEngineTables")]
    public partial class RequestEngineTables : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Unlike most keys in this migration, RequestTypeId has no autoincrement annotation.
            // The two day columns are nullable ints.
            migrationBuilder.CreateTable(
                name: "WF_RequestType",
                columns: table => new
                {
                    RequestTypeId = table.Column<int>(nullable: false),
                    RequestTypeName = table.Column<string>(maxLength: 200, nullable: true),
                    RequestTypeNameEn = table.Column<string>(maxLength: 200, nullable: true),
                    DaysAfterRequestDate = table.Column<int>(nullable: true),
                    DaysBeforeRequestDate = table.Column<int>(nullable: true)
                },
                constraints: table => table.PrimaryKey("PK_WF_RequestType", x => x.RequestTypeId));

            // RequestTypeId links the track to a request type, but no foreign key is declared.
            // Both flags default to false, so inserts may leave them out. LocationCode is a byte,
            // the same width as the location columns of WF_MasterRequest and Employees.
            migrationBuilder.CreateTable(
                name: "WF_Track",
                columns: table => new
                {
                    TrackId = table.Column<int>(nullable: false).Annotation("Sqlite:Autoincrement", true),
                    RequestTypeId = table.Column<int>(nullable: false),
                    Name = table.Column<string>(maxLength: 200, nullable: true),
                    LocationCode = table.Column<byte>(nullable: true),
                    MonthlyEffectTypeCode = table.Column<int>(nullable: true),
                    IsOverloadBudget = table.Column<bool>(nullable: false, defaultValue: false),
                    IgnoreDuplicateUser = table.Column<bool>(nullable: false, defaultValue: false)
                },
                constraints: table => table.PrimaryKey("PK_WF_Track", x => x.TrackId));

            // Holds one row per step of a track. StepNumber orders the steps, but nothing in the
            // schema makes it unique within a track. UserId defaults to 0 and Skippable to false.
            migrationBuilder.CreateTable(
                name: "WF_TrackDetails",
                columns: table => new
                {
                    TrackDetailId = table.Column<int>(nullable: false).Annotation("Sqlite:Autoincrement", true),
                    TrackId = table.Column<int>(nullable: false),
                    StepNumber = table.Column<int>(nullable: false),
                    UserTypeId = table.Column<int>(nullable: false),
                    UserId = table.Column<int>(nullable: false, defaultValue: 0),
                    Skippable = table.Column<bool>(nullable: false, defaultValue: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_WF_TrackDetails", x => x.TrackDetailId);
                    // With cascade, deleting a track deletes its step rows.
                    table.ForeignKey("FK_WF_TrackDetails_WF_Track", x => x.TrackId, "WF_Track", "TrackId", onDelete: ReferentialAction.Cascade);
                });

            // Maps an employee, a request type and an optional OtherTypeCode to a track. No unique
            // key covers that combination, so the schema does not block duplicate mappings.
            migrationBuilder.CreateTable(
                name: "WF_EmployeeTrack",
                columns: table => new
                {
                    EmployeeTrackId = table.Column<int>(nullable: false).Annotation("Sqlite:Autoincrement", true),
                    EmployeeCode = table.Column<int>(nullable: false),
                    RequestTypeId = table.Column<int>(nullable: false),
                    OtherTypeCode = table.Column<int>(nullable: true),
                    TrackId = table.Column<int>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_WF_EmployeeTrack", x => x.EmployeeTrackId);
                    // With cascade, deleting a track also removes every employee mapping that
                    // points at it.
                    table.ForeignKey("FK_WF_EmployeeTrack_WF_Track", x => x.TrackId, "WF_Track", "TrackId", onDelete: ReferentialAction.Cascade);
                });

            // MasterRequestCode is the generated key. MasterRequestNo is a separate required
            // number that the schema does not make unique. Each date has a Hijri column stored as
            // text of at most 10 characters. CreatedBy and CreationDate are required; the
            // modification columns stay null until set.
            migrationBuilder.CreateTable(
                name: "WF_MasterRequest",
                columns: table => new
                {
                    MasterRequestCode = table.Column<int>(nullable: false).Annotation("Sqlite:Autoincrement", true),
                    MasterRequestNo = table.Column<int>(nullable: false),
                    RequestTypeCode = table.Column<int>(nullable: false),
                    TrackCode = table.Column<int>(nullable: false),
                    EmployeeCode = table.Column<int>(nullable: true),
                    LocationCode = table.Column<byte>(nullable: true),
                    MainType = table.Column<byte>(nullable: false),
                    RequestDate = table.Column<DateTime>(nullable: true),
                    RequestDateHijri = table.Column<string>(maxLength: 10, nullable: true),
                    CreatedBy = table.Column<int>(nullable: false),
                    CreationDate = table.Column<DateTime>(nullable: false),
                    CreationDateHijri = table.Column<string>(maxLength: 10, nullable: true),
                    ModifiedBy = table.Column<int>(nullable: true),
                    ModificationDate = table.Column<DateTime>(nullable: true),
                    ModificationDateHijri = table.Column<string>(maxLength: 10, nullable: true)
                },
                constraints: table => table.PrimaryKey("PK_WF_MasterRequest", x => x.MasterRequestCode));

            // Each row ties a user and a user type to a step number and a turn within one request.
            // Approved is stored as a byte rather than a bool.
            migrationBuilder.CreateTable(
                name: "WF_MasterRequestsSignature",
                columns: table => new
                {
                    MasterRequestSignatureCode = table.Column<int>(nullable: false).Annotation("Sqlite:Autoincrement", true),
                    MasterRequestCode = table.Column<int>(nullable: false),
                    UserCode = table.Column<int>(nullable: false),
                    UserTypeCode = table.Column<int>(nullable: false),
                    StepNumber = table.Column<int>(nullable: false),
                    Turn = table.Column<int>(nullable: false),
                    Approved = table.Column<byte>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_WF_MasterRequestsSignature", x => x.MasterRequestSignatureCode);
                    // Signatures, files, conditions and job-offer rows all cascade, so removing a
                    // master request removes all four kinds of child rows with it.
                    table.ForeignKey("FK_WF_MasterRequestsSignature_WF_MasterRequest", x => x.MasterRequestCode, "WF_MasterRequest", "MasterRequestCode", onDelete: ReferentialAction.Cascade);
                });

            // Stores only a file name of up to 500 characters per row; a request can have any
            // number of file rows.
            migrationBuilder.CreateTable(
                name: "WF_MasterRequestsFile",
                columns: table => new
                {
                    MasterRequestFileCode = table.Column<int>(nullable: false).Annotation("Sqlite:Autoincrement", true),
                    MasterRequestCode = table.Column<int>(nullable: false),
                    FileName = table.Column<string>(maxLength: 500, nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_WF_MasterRequestsFile", x => x.MasterRequestFileCode);
                    table.ForeignKey("FK_WF_MasterRequestsFile_WF_MasterRequest", x => x.MasterRequestCode, "WF_MasterRequest", "MasterRequestCode", onDelete: ReferentialAction.Cascade);
                });

            // ConditionCode has no foreign key. Only the surrogate key is unique, so a request can
            // list the same condition more than once.
            migrationBuilder.CreateTable(
                name: "WF_MasterRequestsCondition",
                columns: table => new
                {
                    MasterRequestConditionCode = table.Column<int>(nullable: false).Annotation("Sqlite:Autoincrement", true),
                    MasterRequestCode = table.Column<int>(nullable: false),
                    ConditionCode = table.Column<int>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_WF_MasterRequestsCondition", x => x.MasterRequestConditionCode);
                    table.ForeignKey("FK_WF_MasterRequestsCondition_WF_MasterRequest", x => x.MasterRequestCode, "WF_MasterRequest", "MasterRequestCode", onDelete: ReferentialAction.Cascade);
                });

            // SectionCode is stored as text of up to 50 characters, as it is in Employees.
            migrationBuilder.CreateTable(
                name: "WF_JobOfferRequest",
                columns: table => new
                {
                    JobOfferRequestId = table.Column<int>(nullable: false).Annotation("Sqlite:Autoincrement", true),
                    MasterRequestCode = table.Column<int>(nullable: false),
                    JobOfferCode = table.Column<int>(nullable: false),
                    SectionCode = table.Column<string>(maxLength: 50, nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_WF_JobOfferRequest", x => x.JobOfferRequestId);
                    table.ForeignKey("FK_WF_JobOfferRequest_WF_MasterRequest", x => x.MasterRequestCode, "WF_MasterRequest", "MasterRequestCode", onDelete: ReferentialAction.Cascade);
                });

            // EmployeeCode has no autoincrement annotation. The common-tables migration later adds
            // many columns to this table, and every one of them is nullable.
            migrationBuilder.CreateTable(
                name: "Employees",
                columns: table => new
                {
                    EmployeeCode = table.Column<int>(nullable: false),
                    Name = table.Column<string>(maxLength: 200, nullable: true),
                    Arabic_Name = table.Column<string>(maxLength: 200, nullable: true),
                    SectionCode = table.Column<string>(maxLength: 50, nullable: true),
                    LocationCode = table.Column<byte>(nullable: true)
                },
                constraints: table => table.PrimaryKey("PK_Employees", x => x.EmployeeCode));

            // A user has one required SecurityGroupCode and may link to an employee and to a user
            // type; both links are nullable and have no foreign keys.
            migrationBuilder.CreateTable(
                name: "SecurityUser",
                columns: table => new
                {
                    SecurityUserCode = table.Column<int>(nullable: false),
                    SecurityGroupCode = table.Column<int>(nullable: false),
                    UserName = table.Column<string>(maxLength: 100, nullable: true),
                    Name = table.Column<string>(maxLength: 200, nullable: true),
                    Arabic_Name = table.Column<string>(maxLength: 200, nullable: true),
                    Email = table.Column<string>(maxLength: 200, nullable: true),
                    IsActive = table.Column<bool>(nullable: false),
                    EmployeeCode = table.Column<int>(nullable: true),
                    UserTypeCode = table.Column<int>(nullable: true)
                },
                constraints: table => table.PrimaryKey("PK_SecurityUser", x => x.SecurityUserCode));

            // This table spells the column ArabicName, without the underscore used by Arabic_Name
            // elsewhere, so any mapping must use this spelling.
            migrationBuilder.CreateTable(
                name: "UserType",
                columns: table => new
                {
                    UserTypeCode = table.Column<int>(nullable: false),
                    Name = table.Column<string>(maxLength: 200, nullable: true),
                    ArabicName = table.Column<string>(maxLength: 200, nullable: true)
                },
                constraints: table => table.PrimaryKey("PK_UserType", x => x.UserTypeCode));

            // The composite key lets each (group, privilege) pair appear at most once; the table
            // has no other columns.
            migrationBuilder.CreateTable(
                name: "SecurityGroupPrivilege",
                columns: table => new
                {
                    SecurityGroupCode = table.Column<int>(nullable: false),
                    PrivilegeCode = table.Column<int>(nullable: false)
                },
                constraints: table => table.PrimaryKey("PK_SecurityGroupPrivilege", x => new { x.SecurityGroupCode, x.PrivilegeCode }));

            // The key covers user, employee and PrivilegeType together. One user can therefore
            // hold the same employee under several privilege types, but not under the same type
            // twice.
            migrationBuilder.CreateTable(
                name: "SecurityUserEmployee",
                columns: table => new
                {
                    SecurityUserCode = table.Column<int>(nullable: false),
                    EmployeeCode = table.Column<int>(nullable: false),
                    PrivilegeType = table.Column<int>(nullable: false)
                },
                constraints: table => table.PrimaryKey("PK_SecurityUserEmployee", x => new { x.SecurityUserCode, x.EmployeeCode, x.PrivilegeType }));

            // FromDate and ToDate are both required, but the schema does not check that FromDate
            // comes before ToDate. RowStatusCode is a required byte.
            migrationBuilder.CreateTable(
                name: "EmpDelegation",
                columns: table => new
                {
                    EmpDelegationId = table.Column<int>(nullable: false).Annotation("Sqlite:Autoincrement", true),
                    EmployeeId = table.Column<int>(nullable: false),
                    DelegatorId = table.Column<int>(nullable: false),
                    FromDate = table.Column<DateTime>(nullable: false),
                    ToDate = table.Column<DateTime>(nullable: false),
                    RowStatusCode = table.Column<byte>(nullable: false)
                },
                constraints: table => table.PrimaryKey("PK_EmpDelegation", x => x.EmpDelegationId));

            // Lists the delegation types of one delegation. A delegation can have several rows,
            // nothing stops a type from repeating, and deleting the delegation deletes them all.
            migrationBuilder.CreateTable(
                name: "EmpDelegationDetails",
                columns: table => new
                {
                    EmpDelegationDetailId = table.Column<int>(nullable: false).Annotation("Sqlite:Autoincrement", true),
                    EmpDelegationId = table.Column<int>(nullable: false),
                    DelegationTypeId = table.Column<int>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_EmpDelegationDetails", x => x.EmpDelegationDetailId);
                    table.ForeignKey("FK_EmpDelegationDetails_EmpDelegation", x => x.EmpDelegationId, "EmpDelegation", "EmpDelegationId", onDelete: ReferentialAction.Cascade);
                });

            // The key is text of up to 50 characters, so codes are compared as strings: "010" and
            // "10" are different keys.
            migrationBuilder.CreateTable(
                name: "CostCenter",
                columns: table => new
                {
                    CostCenterCode = table.Column<string>(maxLength: 50, nullable: false),
                    HirarchyCode = table.Column<string>(maxLength: 50, nullable: true)
                },
                constraints: table => table.PrimaryKey("PK_CostCenter", x => x.CostCenterCode));

            // A key-value store: each ConfigKey of up to 100 characters appears once, and its
            // value may be null or up to 4000 characters long.
            migrationBuilder.CreateTable(
                name: "ConfigParameters",
                columns: table => new
                {
                    ConfigKey = table.Column<string>(maxLength: 100, nullable: false),
                    ConfigValue = table.Column<string>(maxLength: 4000, nullable: true)
                },
                constraints: table => table.PrimaryKey("PK_ConfigParameters", x => x.ConfigKey));
        }
    }
}

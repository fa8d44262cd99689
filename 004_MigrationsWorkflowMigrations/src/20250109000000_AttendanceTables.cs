/*
 * Extends the workflow schema for attendance by creating lookup tables for time-permission types,
 * mission places and vacation types. It also creates the permission and vacation request tables
 * that point at those lookups, a signature table for each request kind, and standalone tables for
 * balances, leave transactions, holidays, punches and email templates. Two columns are added to
 * Employees and one to SecurityUser, so those tables must already exist when this runs. Each
 * lookup table is created before the request table whose foreign key names it, and each request
 * table before its signature table, because a foreign key can only name a table that already
 * exists.
 */
using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using System;

namespace Migrations.Workflow.Migrations
{
    /// <summary>
    /// Permission requests and their types and signatures, mission places, vacation requests with
    /// their signatures, types and balances.
    /// </summary>
    [DbContext(typeof(WorkflowContext))]
    [Migration("20250109000000_AttendanceTables")]
    public partial class AttendanceTables : Migration
    {
        /// <summary>
        /// Runs the steps top to bottom as one migration. The DbContext and Migration attributes
        /// bind it to WorkflowContext, and EF Core applies migrations in id order. This one, with
        /// an id starting 20250109, therefore runs before the 20250110 and 20250111 migrations; the
        /// latter adds a column to the WF_VacationRequest table created here.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Every key column in this method carries the Sqlite:Autoincrement annotation, which
            // the EF Core SQLite provider turns into AUTOINCREMENT, so the database assigns
            // TimePermissionCode. The three flags with defaultValue false are filled with false
            // when an insert leaves them out, while EffectInAppraisal has no database default and
            // must be supplied.
            migrationBuilder.CreateTable(
                name: "TimePermissionsTypes",
                columns: t => new
                {
                    TimePermissionCode = t.Column<int>(nullable: false).Annotation("Sqlite:Autoincrement", true),
                    Name = t.Column<string>(nullable: true),
                    Arabic_Name = t.Column<string>(nullable: true),
                    MaxMinutesPerMonth = t.Column<int>(nullable: true),
                    EffectInAppraisal = t.Column<bool>(nullable: false),
                    IncludeWorkingHour = t.Column<bool>(nullable: false, defaultValue: false),
                    Closed = t.Column<bool>(nullable: false, defaultValue: false),
                    PayrollConfig = t.Column<bool>(nullable: false, defaultValue: false)
                },
                constraints: t => t.PrimaryKey("PK_TimePermissionsTypes", x => x.TimePermissionCode));

            // Created with no foreign keys. The MissionPlaceCode columns on the permission and
            // vacation request tables below are plain nullable ints, so the database doesn't check
            // them against this table.
            migrationBuilder.CreateTable(
                name: "MissionPlaces",
                columns: t => new
                {
                    MissionPlaceCode = t.Column<int>(nullable: false).Annotation("Sqlite:Autoincrement", true),
                    Name = t.Column<string>(nullable: true),
                    Arabic_Name = t.Column<string>(nullable: true),
                    LevelCode = t.Column<byte>(nullable: true)
                },
                constraints: t => t.PrimaryKey("PK_MissionPlaces", x => x.MissionPlaceCode));

            // Must follow TimePermissionsTypes, which its foreign key names. Both dates, Minutes,
            // TrackCode, the byte status columns and the add columns are non-null without
            // defaults, so every insert has to supply them; ModifiedBy and ModifiedDate are
            // nullable and can be left empty on a new row.
            migrationBuilder.CreateTable(
                name: "WF_PermissionRequest",
                columns: t => new
                {
                    PermissionRequestId = t.Column<long>(nullable: false).Annotation("Sqlite:Autoincrement", true),
                    EmployeeId = t.Column<int>(nullable: false),
                    PermissionTypeId = t.Column<int>(nullable: false),
                    FromDate = t.Column<DateTime>(nullable: false),
                    ToDate = t.Column<DateTime>(nullable: false),
                    Minutes = t.Column<int>(nullable: false),
                    TrackCode = t.Column<int>(nullable: false),
                    MissionPlaceCode = t.Column<int>(nullable: true),
                    Notes = t.Column<string>(nullable: true),
                    MainType = t.Column<byte>(nullable: false),
                    DepartmentApproval = t.Column<byte>(nullable: false),
                    HRApproval = t.Column<byte>(nullable: false),
                    HRApprovalMailSent = t.Column<bool>(nullable: false),
                    AddBy = t.Column<int>(nullable: false),
                    AddDate = t.Column<DateTime>(nullable: false),
                    ModifiedBy = t.Column<int>(nullable: true),
                    ModifiedDate = t.Column<DateTime>(nullable: true)
                },
                constraints: t =>
                {
                    t.PrimaryKey("PK_WF_PermissionRequest", x => x.PermissionRequestId);
                    // No onDelete is given, so the default NoAction applies: deleting a type row
                    // that requests still reference is rejected rather than cascaded, unlike the
                    // signature rows below.
                    t.ForeignKey("FK_WF_PermissionRequest_Type", x => x.PermissionTypeId, "TimePermissionsTypes", "TimePermissionCode");
                });

            // Holds one row per signer of a permission request. SignatureDate and SignatureComment
            // are nullable, so a signer row can be stored with no date or comment yet.
            migrationBuilder.CreateTable(
                name: "WF_PermissionRequestSignature",
                columns: t => new
                {
                    SignatureId = t.Column<long>(nullable: false).Annotation("Sqlite:Autoincrement", true),
                    PermissionRequestId = t.Column<long>(nullable: false),
                    UserId = t.Column<int>(nullable: false),
                    UserTypeCode = t.Column<int>(nullable: false),
                    StepNumber = t.Column<int>(nullable: false),
                    Turn = t.Column<byte>(nullable: false),
                    Approved = t.Column<byte>(nullable: false),
                    SignatureDate = t.Column<DateTime>(nullable: true),
                    SignatureComment = t.Column<string>(nullable: true)
                },
                constraints: t =>
                {
                    t.PrimaryKey("PK_WF_PermissionRequestSignature", x => x.SignatureId);
                    // Cascade means deleting a permission request also deletes its signature rows;
                    // for example, removing request 5 removes every row whose PermissionRequestId
                    // is 5.
                    t.ForeignKey("FK_WF_PermissionRequestSignature_Request", x => x.PermissionRequestId, "WF_PermissionRequest", "PermissionRequestId", onDelete: ReferentialAction.Cascade);
                });

            // DayOffs is nullable, so existing Employees rows just get null and no default is
            // needed.
            migrationBuilder.AddColumn<string>(name: "DayOffs", table: "Employees", nullable: true);
            // Adding a non-null column to a table that may already hold rows needs a default;
            // defaultValue false gives every existing employee false.
            migrationBuilder.AddColumn<bool>(name: "OutAutoWeekendDay", table: "Employees", nullable: false, defaultValue: false);
            // Nullable, so existing SecurityUser rows take null and need no default.
            migrationBuilder.AddColumn<int>(name: "ClientUserCode", table: "SecurityUser", nullable: true);

            // Unlike TimePermissionsTypes, Closed here is a nullable bool with no default, so a
            // row can hold null, false or true. FixedNumberOfDays is a double, so it can hold a
            // fraction such as 0.5.
            migrationBuilder.CreateTable(
                name: "VacationTypes",
                columns: t => new
                {
                    VacationCode = t.Column<int>(nullable: false).Annotation("Sqlite:Autoincrement", true),
                    Name = t.Column<string>(nullable: true),
                    Arabic_Name = t.Column<string>(nullable: true),
                    CollectCode = t.Column<byte>(nullable: false),
                    ReplacementEmployeeRequired = t.Column<bool>(nullable: false),
                    CantAddRequestForEmpHaveFingerPrint = t.Column<bool>(nullable: false),
                    IsMissionPlace = t.Column<bool>(nullable: false),
                    FixedNumberOfDays = t.Column<double>(nullable: true),
                    MaxDaysPerMonth = t.Column<int>(nullable: true),
                    MaxDaysPerWeek = t.Column<int>(nullable: true),
                    RequestSystem = t.Column<bool>(nullable: true),
                    Closed = t.Column<bool>(nullable: true),
                    ByTime = t.Column<bool>(nullable: true)
                },
                constraints: t => t.PrimaryKey("PK_VacationTypes", x => x.VacationCode));

            // Follows VacationTypes, which its foreign key names. DaysCount and EffectDaysCount
            // are doubles, so a value like 0.5 fits. The Hijri dates are plain strings stored
            // beside the DateTime columns, and the database doesn't derive one from the other.
            migrationBuilder.CreateTable(
                name: "WF_VacationRequest",
                columns: t => new
                {
                    VacationRequestId = t.Column<long>(nullable: false).Annotation("Sqlite:Autoincrement", true),
                    UnitNumber = t.Column<long>(nullable: false),
                    EmployeeId = t.Column<int>(nullable: false),
                    VacationTypeId = t.Column<int>(nullable: false),
                    FromDate = t.Column<DateTime>(nullable: false),
                    ToDate = t.Column<DateTime>(nullable: false),
                    FromDateHijri = t.Column<string>(nullable: true),
                    ToDateHijri = t.Column<string>(nullable: true),
                    TimeFrom = t.Column<TimeSpan>(nullable: true),
                    TimeTo = t.Column<TimeSpan>(nullable: true),
                    DaysCount = t.Column<double>(nullable: true),
                    EffectDaysCount = t.Column<double>(nullable: true),
                    Period = t.Column<int>(nullable: true),
                    Pyear = t.Column<int>(nullable: true),
                    CompensationDate = t.Column<DateTime>(nullable: true),
                    TrackCode = t.Column<int>(nullable: false),
                    MainType = t.Column<byte>(nullable: false),
                    DepartmentApproval = t.Column<byte>(nullable: false),
                    HRApproval = t.Column<byte>(nullable: false),
                    ReplacementEmployeeCode = t.Column<int>(nullable: true),
                    MissionPlaceCode = t.Column<int>(nullable: true),
                    AirTicketRequired = t.Column<byte>(nullable: true),
                    IsHaveDisclaimer = t.Column<bool>(nullable: false),
                    DisclaimerTrackCode = t.Column<int>(nullable: true),
                    DisclaimerDepartmentApproval = t.Column<byte>(nullable: true),
                    Notes = t.Column<string>(nullable: true),
                    AddBy = t.Column<int>(nullable: false),
                    AddDate = t.Column<DateTime>(nullable: false),
                    ModifiedBy = t.Column<int>(nullable: true),
                    ModifiedDate = t.Column<DateTime>(nullable: true)
                },
                constraints: t =>
                {
                    t.PrimaryKey("PK_WF_VacationRequest", x => x.VacationRequestId);
                    // Default NoAction again, so a vacation type that requests reference can't be
                    // deleted by cascade.
                    t.ForeignKey("FK_WF_VacationRequest_Type", x => x.VacationTypeId, "VacationTypes", "VacationCode");
                });

            // Same signer columns as the permission signature table but keyed to
            // WF_VacationRequest; it must come after that table for its foreign key.
            migrationBuilder.CreateTable(
                name: "WF_VacationRequestSignature",
                columns: t => new
                {
                    SignatureId = t.Column<long>(nullable: false).Annotation("Sqlite:Autoincrement", true),
                    VacationRequestId = t.Column<long>(nullable: false),
                    UserId = t.Column<int>(nullable: false),
                    UserTypeCode = t.Column<int>(nullable: false),
                    StepNumber = t.Column<int>(nullable: false),
                    Turn = t.Column<byte>(nullable: false),
                    Approved = t.Column<byte>(nullable: false),
                    SignatureDate = t.Column<DateTime>(nullable: true),
                    SignatureComment = t.Column<string>(nullable: true)
                },
                constraints: t =>
                {
                    t.PrimaryKey("PK_WF_VacationRequestSignature", x => x.SignatureId);
                    // Cascade removes a vacation request's signatures along with the request.
                    t.ForeignKey("FK_WF_VacationRequestSignature_Request", x => x.VacationRequestId, "WF_VacationRequest", "VacationRequestId", onDelete: ReferentialAction.Cascade);
                });

            // Has no foreign keys and no unique index, so the database doesn't stop two balance
            // rows for the same EmployeeId, VacationTypeId and Year. Balance is a double, so a
            // value such as 21.5 fits.
            migrationBuilder.CreateTable(
                name: "VacationBalances",
                columns: t => new
                {
                    VacationBalanceId = t.Column<int>(nullable: false).Annotation("Sqlite:Autoincrement", true),
                    EmployeeId = t.Column<int>(nullable: false),
                    VacationTypeId = t.Column<int>(nullable: false),
                    Year = t.Column<int>(nullable: false),
                    Balance = t.Column<double>(nullable: false)
                },
                constraints: t => t.PrimaryKey("PK_VacationBalances", x => x.VacationBalanceId));

            // Stores only employee, vacation type and date range, with no foreign key to
            // WF_VacationRequest or VacationTypes.
            migrationBuilder.CreateTable(
                name: "LeaveTransactions",
                columns: t => new
                {
                    LeaveTransactionId = t.Column<long>(nullable: false).Annotation("Sqlite:Autoincrement", true),
                    EmployeeId = t.Column<int>(nullable: false),
                    VacationTypeId = t.Column<int>(nullable: false),
                    FromDate = t.Column<DateTime>(nullable: false),
                    ToDate = t.Column<DateTime>(nullable: false)
                },
                constraints: t => t.PrimaryKey("PK_LeaveTransactions", x => x.LeaveTransactionId));

            // Both dates are required, and nothing in the table orders them, so a FromDate later
            // than ToDate isn't rejected by the database.
            migrationBuilder.CreateTable(
                name: "Holidays",
                columns: t => new
                {
                    HolidayId = t.Column<int>(nullable: false).Annotation("Sqlite:Autoincrement", true),
                    Name = t.Column<string>(nullable: true),
                    FromDate = t.Column<DateTime>(nullable: false),
                    ToDate = t.Column<DateTime>(nullable: false)
                },
                constraints: t => t.PrimaryKey("PK_Holidays", x => x.HolidayId));

            // Each row is one EmployeeId with one PunchTime. The table has no index besides its
            // key, so repeated punches for the same employee and moment are all kept.
            migrationBuilder.CreateTable(
                name: "AttendancePunches",
                columns: t => new
                {
                    PunchId = t.Column<long>(nullable: false).Annotation("Sqlite:Autoincrement", true),
                    EmployeeId = t.Column<int>(nullable: false),
                    PunchTime = t.Column<DateTime>(nullable: false)
                },
                constraints: t => t.PrimaryKey("PK_AttendancePunches", x => x.PunchId));

            // Every targeting column except EmailTemplateTypeCode is nullable, so a template may
            // leave level, general type, job type or main type unset.
            migrationBuilder.CreateTable(
                name: "EmailTemplates",
                columns: t => new
                {
                    EmailTemplateCode = t.Column<int>(nullable: false).Annotation("Sqlite:Autoincrement", true),
                    EmailTemplateTypeCode = t.Column<int>(nullable: false),
                    LevelCode = t.Column<int>(nullable: true),
                    GeneralTypeCode = t.Column<byte>(nullable: true),
                    JobTypeCode = t.Column<int>(nullable: true),
                    MainType = t.Column<int>(nullable: true),
                    Subject = t.Column<string>(nullable: true),
                    Body = t.Column<string>(nullable: true),
                    MessageTemplate = t.Column<string>(nullable: true),
                    SubjectAppendCode = t.Column<int>(nullable: true)
                },
                constraints: t => t.PrimaryKey("PK_EmailTemplates", x => x.EmailTemplateCode));
        }
    }
}

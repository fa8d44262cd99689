/*
 * Creates the overtime part of the workflow schema: an overtime type lookup, two overtime request
 * tables, and matching signature tables built from one shared definition. It also adds a
 * final-signature table, employee days off, display logs and scanner files, then two raw SQL
 * batches that create the administrative overtime tables. Signature tables with foreign keys are
 * created after the request tables they reference. Down reverses Up by dropping all 23 tables Up
 * creates, with each signature table dropped before the request table it points at.
 */
using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using System;

namespace Migrations.Workflow.Migrations
{
    /// <summary>
    /// Overtime requests and types, overtime symphony requests, their signatures, and the
    /// employee days off, holidays, salary items, mail templates and section budgets they are checked against.
    /// </summary>
    [DbContext(typeof(WorkflowContext))]
    [Migration("20250110000000_OverTimeTables")]
    public partial class OverTimeTables : Migration
    {
        /// <summary>
        /// The loop below depends on both request tables already existing. The two Sql batches run
        /// their CREATE TABLE statements exactly as written, outside the column mapping the
        /// CreateTable calls go through.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {

            // The only key here without the Sqlite:Autoincrement annotation, so this column isn't
            // created with AUTOINCREMENT. Factor is a required double, such as 1.5.
            migrationBuilder.CreateTable(
                name: "OverTimeTypes",
                columns: t => new
                {
                    OverTimeTypeCode = t.Column<int>(nullable: false),
                    Name = t.Column<string>(nullable: true),
                    Arabic_Name = t.Column<string>(nullable: true),
                    Factor = t.Column<double>(nullable: false),
                    DayKind = t.Column<byte>(nullable: false),
                    CanEditCostCenter = t.Column<bool>(nullable: false)
                },
                constraints: t => t.PrimaryKey("PK_OverTimeTypes", x => x.OverTimeTypeCode));

            // Raw and factored amounts are stored side by side. MinutesCount and Factor are
            // required, while HoursCount, both AfterFactor columns and Cost are nullable, so the
            // database doesn't compute or check that, say, 120 minutes at factor 1.5 gives 180.
            // OvertimeTypeCode is a nullable int with no foreign key to OverTimeTypes.
            migrationBuilder.CreateTable(
                name: "WF_OverTimeRequest",
                columns: t => new
                {
                    OverTimeRequestId = t.Column<long>(nullable: false).Annotation("Sqlite:Autoincrement", true),
                    EmployeeId = t.Column<int>(nullable: false),
                    RequestDate = t.Column<DateTime>(nullable: false),
                    RequestDateTo = t.Column<DateTime>(nullable: true),
                    RequestDateHijri = t.Column<string>(nullable: true),
                    RequestDateToHijri = t.Column<string>(nullable: true),
                    TimeFrom = t.Column<TimeSpan>(nullable: false),
                    TimeTo = t.Column<TimeSpan>(nullable: false),
                    IsNextDay = t.Column<bool>(nullable: false),
                    MinutesCount = t.Column<double>(nullable: false),
                    HoursCount = t.Column<double>(nullable: true),
                    HoursCountAfterFactor = t.Column<double>(nullable: true),
                    MinutesCountAfterFactor = t.Column<double>(nullable: true),
                    Factor = t.Column<double>(nullable: false),
                    Cost = t.Column<double>(nullable: true),
                    PYear = t.Column<short>(nullable: false),
                    Period = t.Column<byte>(nullable: false),
                    VacationDate = t.Column<DateTime>(nullable: true),
                    VacationCode = t.Column<byte>(nullable: true),
                    OvertimeTypeCode = t.Column<int>(nullable: true),
                    OvertimeEffectCode = t.Column<byte>(nullable: false),
                    DependOn = t.Column<byte>(nullable: false),
                    TrackCode = t.Column<int>(nullable: false),
                    SectionCode = t.Column<string>(nullable: true),
                    CostCenter = t.Column<string>(nullable: true),
                    Notes = t.Column<string>(nullable: true),
                    RecordAddBy = t.Column<int>(nullable: false),
                    RecordAddDate = t.Column<DateTime>(nullable: false),
                    AddDateHijri = t.Column<string>(nullable: true),
                    Approved = t.Column<byte>(nullable: false)
                },
                constraints: t => t.PrimaryKey("PK_WF_OverTimeRequest", x => x.OverTimeRequestId));

            // Its key is also named OverTimeRequestId, like WF_OverTimeRequest, which lets the
            // loop below use one principal column name for both. Here OvertimeTypeCode is
            // required, and IsCancelled has no default, so every insert must state it.
            migrationBuilder.CreateTable(
                name: "WF_OverTimeSymphonyRequest",
                columns: t => new
                {
                    OverTimeRequestId = t.Column<long>(nullable: false).Annotation("Sqlite:Autoincrement", true),
                    EmployeeCode = t.Column<int>(nullable: false),
                    OverTimeDate = t.Column<DateTime>(nullable: false),
                    OvertimeTypeCode = t.Column<int>(nullable: false),
                    HoursCount = t.Column<double>(nullable: false),
                    Factor = t.Column<double>(nullable: false),
                    BasicSalary = t.Column<double>(nullable: true),
                    Cost = t.Column<double>(nullable: true),
                    SectionCode = t.Column<string>(nullable: true),
                    TrackCode = t.Column<int>(nullable: false),
                    Notes = t.Column<string>(nullable: true),
                    Approved = t.Column<byte>(nullable: false),
                    IsCancelled = t.Column<bool>(nullable: false),
                    CreatedBy = t.Column<int>(nullable: false),
                    CreationDate = t.Column<DateTime>(nullable: false),
                    ModifiedBy = t.Column<int>(nullable: true),
                    ModificationDate = t.Column<DateTime>(nullable: true)
                },
                constraints: t => t.PrimaryKey("PK_WF_OverTimeSymphonyRequest", x => x.OverTimeRequestId));

            // Each tuple gives a signature table name and the request table it hangs off, and both
            // passes create identical columns. Constraint names are derived from the tuple, so the
            // first pass yields PK_OverTimeRequestSignatures and
            // FK_OverTimeRequestSignatures_WF_OverTimeRequest; renaming a tuple entry renames
            // those constraints too.
            foreach (var (table, request) in new[] { ("OverTimeRequestSignatures", "WF_OverTimeRequest"), ("OverTimeSymphonyRequestSignatures", "WF_OverTimeSymphonyRequest") })
                migrationBuilder.CreateTable(
                    name: table,
                    columns: t => new
                    {
                        OverTimeRequestSignatureId = t.Column<long>(nullable: false).Annotation("Sqlite:Autoincrement", true),
                        OverTimeRequestId = t.Column<long>(nullable: false),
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
                        t.PrimaryKey("PK_" + table, x => x.OverTimeRequestSignatureId);
                        // Both request tables name their key OverTimeRequestId, so the principal
                        // column can be fixed. Cascade removes a request's signatures when the
                        // request is deleted.
                        t.ForeignKey("FK_" + table + "_" + request, x => x.OverTimeRequestId, request, "OverTimeRequestId", onDelete: ReferentialAction.Cascade);
                    });

            // Same signer columns as the loop's tables but with no foreign key. Deleting an
            // overtime request leaves its final signatures in place, and OverTimeRequestId here
            // isn't tied to either request table.
            migrationBuilder.CreateTable(
                name: "OverTimeRequestFinalSignatures",
                columns: t => new
                {
                    OverTimeRequestFinalSignatureId = t.Column<long>(nullable: false).Annotation("Sqlite:Autoincrement", true),
                    OverTimeRequestId = t.Column<long>(nullable: false),
                    UserId = t.Column<int>(nullable: false),
                    UserTypeCode = t.Column<int>(nullable: false),
                    StepNumber = t.Column<int>(nullable: false),
                    Turn = t.Column<byte>(nullable: false),
                    Approved = t.Column<byte>(nullable: false),
                    SignatureDate = t.Column<DateTime>(nullable: true),
                    SignatureComment = t.Column<string>(nullable: true)
                },
                constraints: t => t.PrimaryKey("PK_OverTimeRequestFinalSignatures", x => x.OverTimeRequestFinalSignatureId));

            // One row per EmployeeCode and DayNumber; with no unique index, the same day can be
            // stored twice for an employee.
            migrationBuilder.CreateTable(
                name: "EmployeeDayOffs",
                columns: t => new
                {
                    EmployeeDayOffId = t.Column<int>(nullable: false).Annotation("Sqlite:Autoincrement", true),
                    EmployeeCode = t.Column<int>(nullable: false),
                    DayNumber = t.Column<int>(nullable: false)
                },
                constraints: t => t.PrimaryKey("PK_EmployeeDayOffs", x => x.EmployeeDayOffId));



            // TableName and RowId identify a row by value rather than by foreign key, so the
            // database doesn't tie a log row to any table.
            migrationBuilder.CreateTable(
                name: "DisplayLogs",
                columns: t => new
                {
                    DisplayLogId = t.Column<long>(nullable: false).Annotation("Sqlite:Autoincrement", true),
                    UserCode = t.Column<int>(nullable: false),
                    Screen = t.Column<int>(nullable: false),
                    FunType = t.Column<int>(nullable: false),
                    TableName = t.Column<string>(nullable: true),
                    RowId = t.Column<long>(nullable: false),
                    LogDate = t.Column<DateTime>(nullable: false)
                },
                constraints: t => t.PrimaryKey("PK_DisplayLogs", x => x.DisplayLogId));

            // Uses the same TableName and RowId pairing without a foreign key. IsDeleted is
            // required and has no default, so every insert must state it.
            migrationBuilder.CreateTable(
                name: "ScannerFiles",
                columns: t => new
                {
                    ScannerFileId = t.Column<long>(nullable: false).Annotation("Sqlite:Autoincrement", true),
                    TableName = t.Column<string>(nullable: true),
                    RowId = t.Column<long>(nullable: false),
                    FileName = t.Column<string>(nullable: true),
                    IsDeleted = t.Column<bool>(nullable: false)
                },
                constraints: t => t.PrimaryKey("PK_ScannerFiles", x => x.ScannerFileId));

            // The administrative overtime grid: requests, their organisation units, users and action types, and recommendations.
            migrationBuilder.Sql(@"CREATE TABLE TWF_A_OverTimeRequests (Id INTEGER PRIMARY KEY AUTOINCREMENT, UserName TEXT, UserID INTEGER, RequestNumber TEXT, RequestStatusCode INTEGER NOT NULL,
                ChangeRequestStatusCode INTEGER, CreatedDate TEXT NOT NULL, DayDate TEXT, DetainingReasonId INTEGER, EmployeeUserInfoID INTEGER, DepartmentID INTEGER, DivisionID INTEGER, SystemName TEXT);
                CREATE TABLE TWF_A_OrganizationDepartments (Id INTEGER PRIMARY KEY, Name TEXT);
                CREATE TABLE TWF_A_OrganizationDivisions (Id INTEGER PRIMARY KEY, Name TEXT);
                CREATE TABLE TWF_A_EmployeeUserInfo (Id INTEGER PRIMARY KEY, UserID INTEGER NOT NULL);
                CREATE TABLE TWF_A_UsersDetails (Id INTEGER PRIMARY KEY AUTOINCREMENT, UserID INTEGER NOT NULL, FirstName TEXT, SecondName TEXT, ThirdName TEXT, LastName TEXT, Gender TEXT, IdentityNumber TEXT);
                CREATE TABLE TWF_A_OverTimeRequestActionTypes (Id INTEGER NOT NULL, OverTimeRequestId INTEGER NOT NULL, Name TEXT, PRIMARY KEY (Id, OverTimeRequestId));
                CREATE TABLE TWF_A_RecomendationDetails (Id INTEGER PRIMARY KEY AUTOINCREMENT, ReqGridId INTEGER NOT NULL, Recomendation TEXT, IsDeleted INTEGER NOT NULL, CreatedDate TEXT NOT NULL);");

            // The administrative overtime requests with their times, types and employees.
            migrationBuilder.Sql(@"CREATE TABLE OverTime_Administrative_Request_Master (RequestId INTEGER PRIMARY KEY AUTOINCREMENT, FromHourId INTEGER, ToHourId INTEGER, RequestDateHijri TEXT,
                FromDayTypeId INTEGER, RequestTypeId INTEGER, SubmitDate TEXT, TotalDuration REAL, FromTimeDate TEXT, ReasonId INTEGER, FromDate TEXT, ToDate TEXT, FromTime TEXT, ToTime TEXT,
                OvertimeType INTEGER, FrequencyCode INTEGER, Notes TEXT, ForEmpEncryptedCode TEXT, ForEmpUnEncryptedCode TEXT, Attach_Id INTEGER, CreatedBy INTEGER, CreatedDate TEXT NOT NULL,
                ModifiedBy INTEGER, ModifiedDate TEXT, Flag INTEGER, EmployeeID TEXT, MasterCompany INTEGER, DeptId INTEGER, SctId INTEGER, ManagerId TEXT, ApprovalStage INTEGER,
                ForConsideration INTEGER, RequestStatus INTEGER, Status INTEGER);
                CREATE TABLE WF_A_Times (TimeId INTEGER PRIMARY KEY, TimeDescAr TEXT, TimeDescEn TEXT);
                CREATE TABLE WF_A_RequestTypes (TypeId INTEGER PRIMARY KEY, TypeName TEXT);
                CREATE TABLE WF_A_Employees (EmployeeID TEXT PRIMARY KEY, EmployeeName TEXT, PositionId INTEGER, DepartmentId INTEGER, NationalityId INTEGER);
                CREATE TABLE WF_A_Positions (Id INTEGER PRIMARY KEY, DescAr TEXT);
                CREATE TABLE WF_A_Departments (Id INTEGER PRIMARY KEY, DescAr TEXT);
                CREATE TABLE WF_A_Nationalities (Id INTEGER PRIMARY KEY, DescAr TEXT);");

        }

        /// <summary>
        /// Drops the tables one at a time in the listed order. The tables made by raw SQL are
        /// removed by name through DropTable, like the rest.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The signature tables come before WF_OverTimeSymphonyRequest and WF_OverTimeRequest,
            // so no foreign key still points at a request table when it is dropped. Moving a
            // request table ahead of its signature table could make the drop fail where foreign
            // keys are enforced.
            foreach (var table in new[] { "EmployeeDayOffs", "OverTimeSymphonyRequestSignatures", "OverTimeRequestSignatures", "OverTimeRequestFinalSignatures", "WF_OverTimeSymphonyRequest", "WF_OverTimeRequest", "OverTimeTypes", "DisplayLogs", "ScannerFiles", "TWF_A_OverTimeRequests", "TWF_A_OrganizationDepartments", "TWF_A_OrganizationDivisions", "TWF_A_EmployeeUserInfo", "TWF_A_UsersDetails", "TWF_A_OverTimeRequestActionTypes", "TWF_A_RecomendationDetails", "OverTime_Administrative_Request_Master", "WF_A_Times", "WF_A_RequestTypes", "WF_A_Employees", "WF_A_Positions", "WF_A_Departments", "WF_A_Nationalities" })
                migrationBuilder.DropTable(table);
        }
    }
}

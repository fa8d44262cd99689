/*
 * Creates the common look-up and organisation tables, and adds columns to existing ones, in one
 * step. Tables that share a shape are built by loops over (table, key) tuples; the rest are
 * created one by one. Many AddColumn calls target tables created earlier in this same Up, so they
 * must stay after those CreateTable calls. UserType, WF_Track, SecurityUserEmployee,
 * WF_RequestType and Employees come from the request engine migration, which must already have
 * run. Most keys here have no autoincrement annotation; the exceptions are the serial keys of the
 * assignment, budget, position condition, promotion, penalty, notification log, air-ticket and
 * allowance-level tables.
 */
using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using System;

namespace Migrations.Workflow.Migrations
{
    /// <summary>
    /// The tables of the common look-ups (permission, vacation and finger-print types, shifts,
    /// organisation units, closed months, sub-contract assignments, branches) and the employee
    /// columns they read.
    /// </summary>
    [DbContext(typeof(WorkflowContext))]
    [Migration("20250106000000_CommonTables")]
    public partial class CommonTables : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Builds eight name-only look-ups, each with an int key named by its tuple;
            // ("Foundation", "FoundationCode") yields table Foundation, keyed on FoundationCode,
            // with primary key PK_Foundation. Unlike the loop in the lookup migration, these keys
            // have no autoincrement annotation.
            foreach (var (table, key) in new[] { ("TimePermissionsKind", "TimePermissionKindCode"), ("InsteadTimeSign", "InsteadTimeSignCode"),
                ("PartShift", "PartShiftCode"), ("FingerPrintType", "FingerPrintTypeCode"),
                ("Academic_TrackType", "TrackTypeCode"), ("AirTicketCondition", "AirTicketConditionCode"), ("RequiredDocumentType", "RequiredDocumentTypeCode"), ("Foundation", "FoundationCode") })
                migrationBuilder.CreateTable(table, t => new { Code = t.Column<int>(name: key, nullable: false), Name = t.Column<string>(maxLength: 200, nullable: true), Arabic_Name = t.Column<string>(maxLength: 200, nullable: true) },
                    constraints: t => t.PrimaryKey("PK_" + table, x => x.Code));

            // Same shape but with a byte key, so each of these tables holds at most 256 codes;
            // Employees later gets byte GeneralTypeCode, NationalityCode and LevelCode columns of
            // the same width.
            foreach (var (table, key) in new[] { ("GeneralType", "GeneralTypeCode"), ("Nationality", "NationalityCode"), ("Levels", "LevelCode") })
                migrationBuilder.CreateTable(table, t => new { Code = t.Column<byte>(name: key, nullable: false), Name = t.Column<string>(maxLength: 200, nullable: true), Arabic_Name = t.Column<string>(maxLength: 200, nullable: true) },
                    constraints: t => t.PrimaryKey("PK_" + table, x => x.Code));
            // The text key column is named CostCenter, not CostCenterCode as in the CostCenter
            // table; the Employees.CostCenter column added below has the same 50-character width.
            migrationBuilder.CreateTable("WF_CostCenter", t => new { CostCenter = t.Column<string>(maxLength: 50, nullable: false), Name = t.Column<string>(maxLength: 200, nullable: true), Arabic_Name = t.Column<string>(maxLength: 200, nullable: true) },
                constraints: t => t.PrimaryKey("PK_WF_CostCenter", x => x.CostCenter));
            // Column<int>() without arguments makes a required int column; FoundationCode is the
            // only nullable column here.
            migrationBuilder.CreateTable("Establishment", t => new { EstablishmentCode = t.Column<int>(), FoundationCode = t.Column<int>(nullable: true) },
                constraints: t => t.PrimaryKey("PK_Establishment", x => x.EstablishmentCode));
            // The composite key lets an employee link to several establishments, but to each one
            // only once.
            migrationBuilder.CreateTable("EmployeeLaborOffice", t => new { EmployeeCode = t.Column<int>(), EstablishmentCode = t.Column<int>() },
                constraints: t => t.PrimaryKey("PK_EmployeeLaborOffice", x => new { x.EmployeeCode, x.EstablishmentCode }));
            // Holds one row per EmployeeExtendCode, with an optional residence number of up to 50
            // characters.
            migrationBuilder.CreateTable("EmployeesExtend", t => new { EmployeeExtendCode = t.Column<int>(), ResidenceNumber = t.Column<string>(maxLength: 50, nullable: true) },
                constraints: t => t.PrimaryKey("PK_EmployeesExtend", x => x.EmployeeExtendCode));
            // also created by the finger area project area (ProjectContracts name it)
            migrationBuilder.CreateTable("Contract", t => new
            {
                ContractCode = t.Column<int>(nullable: false),
                Name = t.Column<string>(maxLength: 200, nullable: true),
                Arabic_Name = t.Column<string>(maxLength: 200, nullable: true),
                Closed = t.Column<bool>(nullable: true),
                Probation = t.Column<int>(nullable: true),
                ProbationDurationByDays = t.Column<bool>(nullable: true),
                Period = t.Column<int>(nullable: true)
            }, constraints: t => t.PrimaryKey("PK_Contract", x => x.ContractCode));




            // RequestTypeId is nullable and has no foreign key to WF_RequestType.
            migrationBuilder.CreateTable("SubContractGroup", t => new
            {
                SubContractGroupCode = t.Column<int>(nullable: false),
                Name = t.Column<string>(maxLength: 200, nullable: true),
                Arabic_Name = t.Column<string>(maxLength: 200, nullable: true),
                RequestTypeId = t.Column<int>(nullable: true)
            }, constraints: t => t.PrimaryKey("PK_SubContractGroup", x => x.SubContractGroupCode));

            // Serial is required alongside the generated key. FromDate is required but ToDate is
            // nullable, so an assignment row may have no end date.
            migrationBuilder.CreateTable("EmployeeAssignment", t => new
            {
                EmployeeAssignmentId = t.Column<int>(nullable: false).Annotation("Sqlite:Autoincrement", true),
                EmployeeCode = t.Column<int>(nullable: false),
                SubContractGroupCode = t.Column<int>(nullable: false),
                Serial = t.Column<int>(nullable: false),
                SectionCode = t.Column<string>(maxLength: 50, nullable: true),
                FromDate = t.Column<DateTime>(nullable: false),
                ToDate = t.Column<DateTime>(nullable: true)
            }, constraints: t => t.PrimaryKey("PK_EmployeeAssignment", x => x.EmployeeAssignmentId));

            // The three-column key allows one row per employee, request type and track type, so an
            // employee can hold several track types for the same request type.
            migrationBuilder.CreateTable("Academic_EmployeeTrackType", t => new { EmployeeCode = t.Column<int>(), RequestTypeId = t.Column<int>(), TrackTypeCode = t.Column<int>() },
                constraints: t => t.PrimaryKey("PK_Academic_EmployeeTrackType", x => new { x.EmployeeCode, x.RequestTypeId, x.TrackTypeCode }));
            // Each (Year, Month) pair is stored once; nothing limits Month to 1 through 12.
            migrationBuilder.CreateTable("ClosingMonths", t => new { Year = t.Column<int>(), Month = t.Column<int>() },
                constraints: t => t.PrimaryKey("PK_ClosingMonths", x => new { x.Year, x.Month }));
            // Holds one row per employee and location pair; LocationCode is a byte, like the other
            // location columns.
            migrationBuilder.CreateTable("EmployeeLocations", t => new { EmployeeCode = t.Column<int>(), LocationCode = t.Column<byte>() },
                constraints: t => t.PrimaryKey("PK_EmployeeLocations", x => new { x.EmployeeCode, x.LocationCode }));

            // Each tuple gives a table, its key and the key of the level above it; Divisions has
            // null, so it gets no parent column.
            foreach (var (table, key, parent) in new[] { ("Divisions", "DivisionCode", (string)null), ("Departments", "DepartmentCode", "DivisionCode"),
                ("Sections", "SectionCode", "DepartmentCode"), ("Positions", "PositionCode", "SectionCode") })
            {
                // Keys are text of up to 50 characters, and these tables spell ArabicName without
                // the underscore used by the look-ups above.
                migrationBuilder.CreateTable(table, t => new { Code = t.Column<string>(name: key, maxLength: 50, nullable: false), Name = t.Column<string>(maxLength: 200, nullable: true), ArabicName = t.Column<string>(maxLength: 200, nullable: true) },
                    constraints: t => t.PrimaryKey("PK_" + table, x => x.Code));
                // After each CreateTable, adds the parent's key name as a nullable text column;
                // ("Sections", "SectionCode", "DepartmentCode") yields Sections.DepartmentCode. No
                // foreign key is declared, so a child row can name a parent code that does not
                // exist.
                if (parent != null)
                    migrationBuilder.AddColumn<string>(parent, table, maxLength: 50, nullable: true);
            }
            // Runs after the loop, because Divisions must already exist when the column is added.
            migrationBuilder.AddColumn<int>("MandatoryLocation", "Divisions", nullable: true);
            // Departments and Sections each get a nullable Closed flag and a ManagerCode;
            // Divisions and Positions do not.
            foreach (var table in new[] { "Departments", "Sections" })
            {
                migrationBuilder.AddColumn<bool>("Closed", table, nullable: true);
                migrationBuilder.AddColumn<int>("ManagerCode", table, nullable: true);
            }

            // also created by the financial requests area
            migrationBuilder.CreateTable("BonusType", t => new
            {
                BonusTypeCode = t.Column<int>(nullable: false),
                Name = t.Column<string>(maxLength: 200, nullable: true),
                Arabic_Name = t.Column<string>(maxLength: 200, nullable: true),
                Type = t.Column<int>(nullable: false, defaultValue: 0),
                Amount = t.Column<double>(nullable: false, defaultValue: 0.0),
                MaxRequestCount = t.Column<int>(nullable: false, defaultValue: 0),
                MaxRequestCountType = t.Column<int>(nullable: false, defaultValue: 0),
                DaysCountAfterHiring = t.Column<int>(nullable: false, defaultValue: 0),
                AttachmentRequired = t.Column<bool>(nullable: false, defaultValue: false),
                BandCode = t.Column<int>(nullable: false, defaultValue: 0),
                RelatedToAppraisal = t.Column<bool>(nullable: false, defaultValue: false),
                DisplayBonusAmount = t.Column<bool>(nullable: false, defaultValue: false),
                CreatedBy = t.Column<int>(nullable: false, defaultValue: 0),
                CreationDate = t.Column<DateTime>(nullable: false),
                ModifiedBy = t.Column<int>(nullable: true),
                ModificationDate = t.Column<DateTime>(nullable: true)
            }, constraints: t => t.PrimaryKey("PK_BonusType", x => x.BonusTypeCode));

            // HRActive is a nullable byte, while IsTerminated is a required flag that defaults to
            // false. Employees gets an int HrstatusCode column below.
            migrationBuilder.CreateTable("HRStatus", t => new
            {
                HRStatusCode = t.Column<int>(nullable: false),
                Name = t.Column<string>(maxLength: 200, nullable: true),
                Arabic_Name = t.Column<string>(maxLength: 200, nullable: true),
                PayStatusCode = t.Column<int>(nullable: true),
                OutOfAttendanceMachine = t.Column<bool>(nullable: true),
                OutOfCount = t.Column<bool>(nullable: true),
                OutOfAttendanceSystem = t.Column<bool>(nullable: true),
                TerminatedProcedure = t.Column<bool>(nullable: true),
                StatusProcedureCode = t.Column<int>(nullable: true),
                HRActive = t.Column<byte>(nullable: true),
                IsTerminated = t.Column<bool>(nullable: false, defaultValue: false)
            }, constraints: t => t.PrimaryKey("PK_HRStatus", x => x.HRStatusCode));

            // IsVisible defaults to true and ClientCode to 0, so an insert that leaves both out
            // gives a visible branch with client 0.
            migrationBuilder.CreateTable("Branches", t => new
            {
                BranchId = t.Column<int>(nullable: false),
                Name = t.Column<string>(maxLength: 200, nullable: true),
                Arabic_Name = t.Column<string>(maxLength: 200, nullable: true),
                DataBaseName = t.Column<string>(maxLength: 200, nullable: true),
                ServerName = t.Column<string>(maxLength: 200, nullable: true),
                IsVisible = t.Column<bool>(nullable: false, defaultValue: true),
                ClientCode = t.Column<int>(nullable: false, defaultValue: 0)
            }, constraints: t => t.PrimaryKey("PK_Branches", x => x.BranchId));

            migrationBuilder.CreateTable("ShiftsTypes", t => new
            {
                ShiftCode = t.Column<int>(nullable: false),
                Name = t.Column<string>(maxLength: 200, nullable: true),
                Arabic_Name = t.Column<string>(maxLength: 200, nullable: true),
                ShiftColor = t.Column<string>(maxLength: 50, nullable: true)
            }, constraints: t => t.PrimaryKey("PK_ShiftsTypes", x => x.ShiftCode));
            // Links shifts to sections. Each (ShiftCode, SectionCode) pair appears once, and
            // SectionCode is required because it is part of the key.
            migrationBuilder.CreateTable("ShiftSection", t => new { ShiftCode = t.Column<int>(), SectionCode = t.Column<string>(maxLength: 50) },
                constraints: t => t.PrimaryKey("PK_ShiftSection", x => new { x.ShiftCode, x.SectionCode }));

            // SerialAuto is the generated key. All other columns are nullable, including year,
            // period, section and position, so the schema allows two rows for the same section and
            // period.
            migrationBuilder.CreateTable("Budget", t => new
            {
                SerialAuto = t.Column<int>(nullable: false).Annotation("Sqlite:Autoincrement", true),
                PYear = t.Column<int>(nullable: true),
                Period = t.Column<byte>(nullable: true),
                SectionCode = t.Column<string>(maxLength: 50, nullable: true),
                PositionCode = t.Column<string>(maxLength: 50, nullable: true),
                Budget = t.Column<int>(nullable: true),
                Acc = t.Column<string>(maxLength: 50, nullable: true),
                Center = t.Column<string>(maxLength: 50, nullable: true),
                ACCHours = t.Column<string>(maxLength: 50, nullable: true),
                Actual = t.Column<int>(nullable: true),
                Cagual_Actual = t.Column<int>(nullable: true),
                BudgetLocal = t.Column<double>(nullable: true),
                BudgetForeigner = t.Column<double>(nullable: true),
                ActualLocal = t.Column<double>(nullable: true),
                ActualForeigner = t.Column<double>(nullable: true)
            }, constraints: t => t.PrimaryKey("PK_Budget", x => x.SerialAuto));
            // Keyed by BandCode, the same int column name used by Basis below and by the salary
            // item tables.
            migrationBuilder.CreateTable("BasisConfiguration", t => new { BandCode = t.Column<int>(), Name = t.Column<string>(maxLength: 200, nullable: true), Arabic_Name = t.Column<string>(maxLength: 200, nullable: true) },
                constraints: t => t.PrimaryKey("PK_BasisConfiguration", x => x.BandCode));

            // UserType, WF_Track and SecurityUserEmployee come from the request engine migration.
            // FullOption is required, so its default of false fills the rows that already exist.
            migrationBuilder.AddColumn<bool>("HaveEmployee", "UserType", nullable: true);
            migrationBuilder.AddColumn<string>("NameEn", "WF_Track", maxLength: 200, nullable: true);
            migrationBuilder.AddColumn<bool>("FullOption", "SecurityUserEmployee", nullable: false, defaultValue: false);
            // Adds seven nullable text columns of up to 50 characters each to Employees in one
            // loop.
            foreach (var column in new[] { "DivisionCode", "DepartmentCode", "PositionCode", "CostCenter", "HiringDateHijri", "Email", "Mobile" })
                migrationBuilder.AddColumn<string>(column, "Employees", maxLength: 50, nullable: true);
            // A byte, matching the byte LevelCode key of the Levels table created above.
            migrationBuilder.AddColumn<byte>("LevelCode", "Employees", nullable: true);
            foreach (var column in new[] { "HiringDate", "ContractDate", "ContractExpireDate" })
                migrationBuilder.AddColumn<DateTime>(column, "Employees", nullable: true);
            migrationBuilder.AddColumn<byte>("ContractCode", "Employees", nullable: true);
            migrationBuilder.AddColumn<byte>("NationalityCode", "Employees", nullable: true);
            migrationBuilder.AddColumn<bool>("Sex", "Employees", nullable: true);
            migrationBuilder.AddColumn<byte>("Active", "Employees", nullable: true);
            migrationBuilder.AddColumn<int>("HrstatusCode", "Employees", nullable: true);

            // The form look-ups: code, names and the columns the forms read.
            foreach (var (table, key) in new[] { ("PromotionReasons", "PromotionReasonCode"), ("Basis", "BandCode"), ("PenaltyTypes", "PenaltyCode"),
                ("PenaltyCategories", "PenaltyCategoryCode"), ("FactorTypes", "FactorTypeCode"), ("MaintenanceTypes", "MaintenanceTypeCode"), ("Directions", "DirectionCode"),
                ("VehicleTypes", "VehicleTypeCode"), ("RelativeTypes", "RelativeTypeCode"), ("Airlines", "AirlineCode"), ("SecurityPrivilege", "PrivilegeCode"),
                ("JobTypes", "JobTypeCode"), ("EmployeeGrades", "EmployeeGradeCode"), ("LabelsName", "LabelCode"), ("ConditionCategories", "ConditionCategoryCode"),
                ("Conditions", "ConditionCode"), ("FinancialPaymentTypes", "FinancialPaymentTypeCode"), ("SocialCareTypes", "SocialCareTypeCode"),
                ("MedicalInsuranceRequestStatus", "MedicalInsuranceRequestStatusCode"), ("EmployeeDataTypes", "EmployeeDataTypeCode") })
                migrationBuilder.CreateTable(table, t => new { Code = t.Column<int>(name: key, nullable: false), Name = t.Column<string>(maxLength: 200, nullable: true), Arabic_Name = t.Column<string>(maxLength: 200, nullable: true) },
                    constraints: t => t.PrimaryKey("PK_" + table, x => x.Code));
            // Byte-keyed, like the earlier byte loop; Employees gets byte BankCode and MaritalCode
            // columns at the end of this Up.
            foreach (var (table, key) in new[] { ("Banks", "BankCode"), ("MaritalStatus", "MaritalCode"), ("Currency", "CurrencyCode") })
                migrationBuilder.CreateTable(table, t => new { Code = t.Column<byte>(name: key, nullable: false), Name = t.Column<string>(maxLength: 200, nullable: true), Arabic_Name = t.Column<string>(maxLength: 200, nullable: true) },
                    constraints: t => t.PrimaryKey("PK_" + table, x => x.Code));
            // Uses a byte key named LocationCode and the ArabicName spelling, matching the byte
            // LocationCode columns elsewhere.
            migrationBuilder.CreateTable("Locations", t => new { LocationCode = t.Column<byte>(), Name = t.Column<string>(maxLength: 200, nullable: true), ArabicName = t.Column<string>(maxLength: 200, nullable: true) },
                constraints: t => t.PrimaryKey("PK_Locations", x => x.LocationCode));
            // Must follow the look-up loop above, because five of these tables are created there;
            // WF_RequestType comes from the request engine migration. Each pair adds one nullable
            // int column; ("Basis", "SystemEffect") adds Basis.SystemEffect.
            foreach (var (table, column) in new[] { ("PromotionReasons", "RelatedRequestId"), ("Basis", "SystemEffect"), ("PenaltyTypes", "PenaltyCategoryCode"),
                ("FinancialPaymentTypes", "RelatedTo"), ("SocialCareTypes", "BandCode"), ("WF_RequestType", "RequestTypePrint") })
                migrationBuilder.AddColumn<int>(column, table, nullable: true);
            // Required with a default of 0, so rows already in Conditions get 0 when the column is
            // added.
            migrationBuilder.AddColumn<int>("ConditioncategoryCode", "Conditions", nullable: false, defaultValue: 0);
            migrationBuilder.AddColumn<bool>("OutofTotal", "Basis", nullable: true);
            // Here CalculateNumber is a nullable double, while LoanTypeSplits.CalculateNumber in
            // the lookup migration is a required int.
            migrationBuilder.AddColumn<double>("CalculateNumber", "SocialCareTypes", nullable: true);
            // PositionCode is nullable text with no foreign key to Positions, and IsMandatory
            // defaults to false.
            migrationBuilder.CreateTable("PositionConditions", t => new
            {
                PositionConditionCode = t.Column<int>().Annotation("Sqlite:Autoincrement", true),
                PositionCode = t.Column<string>(maxLength: 50, nullable: true),
                ConditionCode = t.Column<int>(),
                IsMandatory = t.Column<bool>(nullable: false, defaultValue: false)
            }, constraints: t => t.PrimaryKey("PK_PositionConditions", x => x.PositionConditionCode));
            // also created by the promotion request area
            migrationBuilder.CreateTable("WF_PromotionRequestCondition", t => new
            {
                PromotionRequestConditionCode = t.Column<int>().Annotation("Sqlite:Autoincrement", true),
                PromotionRequestCode = t.Column<int>(),
                PositionConditionCode = t.Column<int>()
            }, constraints: t => t.PrimaryKey("PK_WF_PromotionRequestCondition", x => x.PromotionRequestConditionCode));
            // The old and new amounts are decimals, unlike the double amounts in
            // EmployeeSalaryItems.
            migrationBuilder.CreateTable("WF_PromotionRequestSalaryDetail", t => new
            {
                PromotionRequestSalaryDetailCode = t.Column<int>().Annotation("Sqlite:Autoincrement", true),
                PromotionRequestCode = t.Column<int>(),
                BandCode = t.Column<int>(),
                OldAmount = t.Column<decimal>(),
                NewAmount = t.Column<decimal>()
            }, constraints: t => t.PrimaryKey("PK_WF_PromotionRequestSalaryDetail", x => x.PromotionRequestSalaryDetailCode));
            // The (EmployeeCode, BandCode) key gives each employee at most one amount per band.
            migrationBuilder.CreateTable("EmployeeSalaryItems", t => new { EmployeeCode = t.Column<int>(), BandCode = t.Column<int>(), Amount = t.Column<double>() },
                constraints: t => t.PrimaryKey("PK_EmployeeSalaryItems", x => new { x.EmployeeCode, x.BandCode }));
            // EmployeeCode and PenaltyCode are nullable, but Date is required.
            migrationBuilder.CreateTable("EmployeePenalties", t => new
            {
                EmployeePenaltyId = t.Column<int>().Annotation("Sqlite:Autoincrement", true),
                EmployeeCode = t.Column<int>(nullable: true),
                PenaltyCode = t.Column<int>(nullable: true),
                Date = t.Column<DateTime>()
            }, constraints: t => t.PrimaryKey("PK_EmployeePenalties", x => x.EmployeePenaltyId));
            // Keyed by EmployeeCode alone, so each employee has at most one airline row.
            migrationBuilder.CreateTable("EmployeeAirlines", t => new { EmployeeCode = t.Column<int>(), AirlineCode = t.Column<int>() },
                constraints: t => t.PrimaryKey("PK_EmployeeAirlines", x => x.EmployeeCode));
            // Holds one row per employee and year. Each of the nine balance columns is required
            // and defaults to 0.0, so an insert that gives only the key starts every balance at
            // zero.
            migrationBuilder.CreateTable("EmployeeVacationDue", t => new
            {
                EmployeeCode = t.Column<int>(),
                Year = t.Column<int>(),
                AnnualOpening = t.Column<double>(defaultValue: 0.0),
                AnnualMonthlyDue = t.Column<double>(defaultValue: 0.0),
                AnnualConsumed = t.Column<double>(defaultValue: 0.0),
                DayoffOpening = t.Column<double>(defaultValue: 0.0),
                DayoffMonthlyDue = t.Column<double>(defaultValue: 0.0),
                DayoffConsumed = t.Column<double>(defaultValue: 0.0),
                HolidayOpening = t.Column<double>(defaultValue: 0.0),
                HolidayMonthlyDue = t.Column<double>(defaultValue: 0.0),
                HolidayConsumed = t.Column<double>(defaultValue: 0.0)
            }, constraints: t => t.PrimaryKey("PK_EmployeeVacationDue", x => new { x.EmployeeCode, x.Year }));
            // Holds one row per position code; the schema does not check that MinimumSalary is
            // below MaximumSalary.
            migrationBuilder.CreateTable("PositionSalaryBudget", t => new { PositionCode = t.Column<string>(maxLength: 50), MinimumSalary = t.Column<double>(), MaximumSalary = t.Column<double>() },
                constraints: t => t.PrimaryKey("PK_PositionSalaryBudget", x => x.PositionCode));
            // TransactionCode is a long, wider than the int keys elsewhere. ToUsers, CCUsers and
            // ErrorMessage hold up to 4000 characters each, and Status is a required flag.
            migrationBuilder.CreateTable("EmailNotificationLog", t => new
            {
                EmailNotificationLogId = t.Column<int>().Annotation("Sqlite:Autoincrement", true),
                TransactionCode = t.Column<long>(),
                ToUsers = t.Column<string>(maxLength: 4000, nullable: true),
                CCUsers = t.Column<string>(maxLength: 4000, nullable: true),
                Status = t.Column<bool>(),
                ErrorMessage = t.Column<string>(maxLength: 4000, nullable: true),
                AppModuleCode = t.Column<int>(),
                RequestTypeId = t.Column<int>(),
                CreationDate = t.Column<DateTime>(),
                CreatedBy = t.Column<int>()
            }, constraints: t => t.PrimaryKey("PK_EmailNotificationLog", x => x.EmailNotificationLogId));
            // also created by the air ticket request area
            migrationBuilder.CreateTable("WF_SaveAirTicket", t => new
            {
                SaveAirTicketId = t.Column<int>().Annotation("Sqlite:Autoincrement", true),
                EmployeeCode = t.Column<int>(),
                PYear = t.Column<int>(),
                Period = t.Column<byte>(),
                TicketsCount = t.Column<double>()
            }, constraints: t => t.PrimaryKey("PK_WF_SaveAirTicket", x => x.SaveAirTicketId));
            // The only column is also the key, so each Quantity value can be stored once and a row
            // carries no other data.
            migrationBuilder.CreateTable("WF_CardQuantity", t => new { Quantity = t.Column<int>() }, constraints: t => t.PrimaryKey("PK_WF_CardQuantity", x => x.Quantity));
            // also created by the compensation request area
            migrationBuilder.CreateTable("CompensationAllowanceTypes", t => new
            {
                CompensationAllowanceTypeCode = t.Column<int>(),
                Name = t.Column<string>(maxLength: 200, nullable: true),
                Arabic_Name = t.Column<string>(maxLength: 200, nullable: true),
                AllowanceType = t.Column<int>(defaultValue: 0),
                Factor = t.Column<double>(defaultValue: 0.0),
                CalculationNumber = t.Column<double>(defaultValue: 0.0),
                FactorTypeCode = t.Column<int>(defaultValue: 0),
                ItemNumber = t.Column<int>(nullable: true),
                VacationType = t.Column<byte>(defaultValue: (byte)0),
                IsVisable = t.Column<bool>(defaultValue: true),
                ShiftCode = t.Column<int>(nullable: true),
                BalanceFactor = t.Column<double>(nullable: true),
                BalanceFactorTypeCode = t.Column<int>(nullable: true),
                DeserveOverTime = t.Column<bool>(defaultValue: false),
                OverTimeBandCode = t.Column<int>(nullable: true),
                WorkingHourExchangeCode = t.Column<int>(nullable: true),
                DayOfWeek = t.Column<int>(nullable: true),
                NoDaysAllowedUseBalance = t.Column<int>(nullable: true),
                CanEditCostCenter = t.Column<bool>(defaultValue: false)
            }, constraints: t => t.PrimaryKey("PK_CompensationAllowanceTypes", x => x.CompensationAllowanceTypeCode));
            // Links an allowance type to a byte level code; no foreign key ties it to
            // CompensationAllowanceTypes or Levels.
            migrationBuilder.CreateTable("CompensationAllowanceLevels", t => new
            {
                CompensationAllowanceLevelCode = t.Column<int>().Annotation("Sqlite:Autoincrement", true),
                CompensationAllowanceTypeCode = t.Column<int>(),
                LevelCode = t.Column<byte>()
            }, constraints: t => t.PrimaryKey("PK_CompensationAllowanceLevels", x => x.CompensationAllowanceLevelCode));
            // Adds ten nullable text columns of up to 200 characters, wider than the 50-character
            // Employees columns added above.
            foreach (var column in new[] { "BankAccountNumber", "ArabicFullAddress", "EngFullAddress", "ExtensionNumber", "Org4Code", "Org5Code", "Org6Code", "Org7Code", "Org8Code", "Org9Code" })
                migrationBuilder.AddColumn<string>(column, "Employees", maxLength: 200, nullable: true);
            foreach (var column in new[] { "ResignationDate", "BirthDate" })
                migrationBuilder.AddColumn<DateTime>(column, "Employees", nullable: true);
            // Byte columns, matching the byte keys of GeneralType, Banks and MaritalStatus.
            foreach (var column in new[] { "GeneralTypeCode", "BankCode", "MaritalCode" })
                migrationBuilder.AddColumn<byte>(column, "Employees", nullable: true);
        }
    }
}

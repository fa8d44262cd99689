/*
 * Exercises the common lookup service by seeding rows through the program's own WorkflowContext
 * and then calling IWfCommonAppService from the same DI scope, asserting on what comes back. All
 * tests here share one WorkflowApiFactory through the class fixture, and rows written by one Run
 * call are still there for later calls: the resignation test's second Run reads the vacation due
 * row seeded in its first. Config therefore replaces a key instead of adding it, so a value set by
 * an earlier seed can be changed.
 */
using DAL.Workflow.Entities.AttendanceRequests;
using BLL.Workflow._IAppServices;
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.AdministrativeRequests;
using DAL.Workflow.Entities.BasicData;
using DAL.Workflow.Entities.RecruitRequests;
using DALTATO.Exceptions;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using SharedKernel.Global.Entities;
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;
using Department = DAL.Workflow.Entities.BasicData.Department;
using Section = DAL.Workflow.Entities.BasicData.Section;
using SecurityUser = DAL.Workflow.Entities.SecurityUser;

namespace Workflow.Tests
{
    /// <summary>WfCommonAppService through the program's DI container, on rows put in its database.</summary>
    public class CommonTests : IClassFixture<WorkflowApiFactory>
    {
        /// <summary>
        /// One factory for the whole class, handed over by xUnit's class fixture, so every test
        /// here works against the same program instance.
        /// </summary>
        private readonly WorkflowApiFactory _factory;

        public CommonTests(WorkflowApiFactory factory)
        {
            _factory = factory;
        }

        /// <summary>
        /// Seeding, saving and the service call all happen in one scope that is disposed when the
        /// method returns, so the returned value must already hold its data; the tests return
        /// tuples of finished results rather than open queries.
        /// </summary>
        private T Run<T>(Action<WorkflowContext> seed, Func<IWfCommonAppService, T> call)
        {
            using var scope = _factory.MigratedScope();
            var db = scope.ServiceProvider.GetRequiredService<WorkflowContext>();
            // Seed callbacks mostly only stage entities; raw SQL inside them runs at once.
            seed(db);
            // Writes the staged rows before the service is resolved, so the call reads them from
            // the database.
            db.SaveChanges();
            return call(scope.ServiceProvider.GetRequiredService<IWfCommonAppService>());
        }

        /// <summary>
        /// Replaces a configuration key for the caller's later SaveChanges. The stored rows for the
        /// key are deleted and saved first, and only then is the new row added. This keeps the key
        /// to one row when it is set again, as RemoveDecimalPointVacation is, first to "false" and
        /// then to "true".
        /// </summary>
        private static void Config(WorkflowContext db, string key, string value)
        {
            db.ConfigParameters.RemoveRange(db.ConfigParameters.Where(p => p.ConfigKey == key));
            db.SaveChanges();
            db.ConfigParameters.Add(new ConfigParameter { ConfigKey = key, ConfigValue = value });
        }

        [Fact]
        public void LookupsReturnTheStoredRowsTheFormsMayOffer()
        {
            // Two vacation types (one open and requestable, one closed and not); permission type
            // 4, which WFPermissionMissionNo names, and a closed type 5; a closing month of
            // December 2024; and mission places tied to request type 11, request type 2 and none.
            var types = Run(db =>
            {
                db.VacationTypes.AddRange(new VacationType { VacationCode = 1, Name = "Annual", RequestSystem = true, Closed = false },
                    new VacationType { VacationCode = 2, Name = "Sick", RequestSystem = false, Closed = true });
                db.TimePermissionsTypes.AddRange(new TimePermissionsType { TimePermissionCode = 4, Name = "Mission" }, new TimePermissionsType { TimePermissionCode = 5, Name = "Old", Closed = true });
                db.ClosingMonths.Add(new ClosingMonth { Year = 2024, Month = 12 });
                Config(db, "WFPermissionMissionNo", "4");
                db.MissionPlaces.AddRange(new MissionPlace { MissionPlaceCode = 11, Name = "Vacation", RequestTypeCode = 11 }, new MissionPlace { MissionPlaceCode = 12, Name = "Permission", RequestTypeCode = 2 },
                    new MissionPlace { MissionPlaceCode = 13, Name = "Any" });
            }, s => (s.GetVacationType(), s.GetVacationTypeNotClose(), s.GetTimePermissionsType(), s.GetClosingYear(), s.GetMonthsAfterClosingMonth(), s.GetAllCommonCombinedVacationRequest(1)));

            // Only "Annual" is returned; the closed, non-requestable "Sick" row is left out.
            Assert.Equal("Annual", types.Item1.Single().Name);
            // Code 1, the open type, comes after an entry with code 0, which is not a seeded row;
            // the closed code 2 is left out.
            Assert.Equal(new[] { 0, 1 }, types.Item2.Select(p => p.VacationCode));
            // Only type 4 is returned, the closed type 5 being dropped, and it is flagged to show
            // the mission place, matching the "4" in WFPermissionMissionNo.
            Assert.True(types.Item3.Single().ShowMissionPlace);
            // With December 2024 as the closing month the expected closing year is 2025, and the
            // months after it come back as 12 entries.
            Assert.Equal(2025, types.Item4);
            Assert.Equal(12, types.Item5.Count);
            // the vacation form offers only the places of its own request type
            Assert.Equal(11, Assert.Single(types.Item6.MissionPlaceListDto).MissionPlaceCode);
            // With nothing seeded for these arguments, GetEmployeeTrack throws NotExistException
            // instead of returning an empty result; the empty seed still goes through Run's save.
            Assert.Throws<NotExistException>(() => Run(db => { }, s => s.GetEmployeeTrack(1, 1)));
        }

        [Fact]
        public void GuarantorsComeFromTheEmployeesOwnSectionOnly()
        {
            // Employee 11 is the code passed in. Employee 12 shares his section and has a status,
            // 13 is in section S2, and 14 has no HR status.
            var guarantors = Run(db =>
            {
                db.HRStatuses.Add(new HRStatus { HRStatusCode = 1, Name = "Active" });
                foreach (var (code, section, department) in new[] { (11, "S1", "D1"), (12, "S1", "D1"), (13, "S2", "D1"), (14, "S1", "D1") })
                    db.Employees.Add(new Employee { EmployeeCode = code, Name = "E" + code, SectionCode = section, DepartmentCode = department, DivisionCode = "V1", HrstatusCode = code == 14 ? null : 1 });
                Config(db, "WFGuarantor", "3");
                Config(db, "LocationManadatory", "false");
            }, s => s.GetEmployeesGuarantor(11, 0));

            // Only 12 qualifies: the employee himself, the one in another section and the one
            // without a status are all excluded.
            Assert.Equal(12, guarantors.Single().EmployeeCode);
        }

        [Fact]
        public void UsersSeeTheirSectionsEmployeesAndThoseGrantedToThem()
        {
            // User 5 is employee 50, manager of section S9. Employee 51 is also in S9. Employee 52
            // is in S8 but is granted to user 5 with FullOption. Employee 53, in S7, has no link.
            var employees = Run(db =>
            {
                db.HRStatuses.Add(new HRStatus { HRStatusCode = 2, Name = "Working" });
                db.Sections.Add(new Section { SectionCode = "S9", Name = "Sales", ManagerCode = 50 });
                foreach (var (code, section) in new[] { (50, "S9"), (51, "S9"), (52, "S8"), (53, "S7") })
                    db.Employees.Add(new Employee { EmployeeCode = code, Name = "E" + code, SectionCode = section, HrstatusCode = 2 });
                db.SecurityUsers.Add(new SecurityUser { SecurityUserCode = 5, Name = "U5", IsActive = true, EmployeeCode = 50 });
                db.SecurityUserEmployees.Add(new SecurityUserEmployee { SecurityUserCode = 5, EmployeeCode = 52, PrivilegeType = 1, FullOption = true });
            }, s => s.GetEmployeesByUserPrivilegeOrFullOption(5));

            // Names are formatted as "code - name". The list holds the section's two employees and
            // the granted one, in code order, and 53 is absent.
            Assert.Equal(new[] { "50 - E50", "51 - E51", "52 - E52" }, employees.Select(p => p.Name));
            // isFinancial is set for 50 and 52 and not for 51.
            Assert.Equal(new[] { true, false, true }, employees.Select(p => p.isFinancial));
            // The section name comes from the Sections table, giving "Sales" for 51.
            Assert.Equal("Sales", employees[1].SectionName);
        }

        [Fact]
        public void OrganisationLookupsAndBudgetsComeFromTheirTables()
        {
            var result = Run(db =>
            {
                // Department D5 carries division V5; section S5 sets no division of its own.
                db.Departments.Add(new Department { DepartmentCode = "D5", Name = "Finance", DivisionCode = "V5", Closed = false });
                // S6 is closed and has no department.
                db.Sections.AddRange(new Section { SectionCode = "S5", Name = "Payroll", DepartmentCode = "D5", Closed = false }, new Section { SectionCode = "S6", Name = "Old", Closed = true });
                // S5/P1 has a 2024 row (4 budgeted, 1 actual) and a 2025 row (5 budgeted, 2
                // actual).
                db.Budgets.AddRange(new Budget { PYear = 2024, SectionCode = "S5", PositionCode = "P1", Budget1 = 4, Actual = 1 }, new Budget { PYear = 2025, SectionCode = "S5", PositionCode = "P1", Budget1 = 5, Actual = 2 });
            }, s => (s.GetSectionByCode("S5").Single(), s.GetFilterAllSections("pay"), s.GetPostionBudgetDetails("P1", "S5")));

            // The name is prefixed with the section code, and the division V5 reaches the section
            // through its department.
            Assert.Equal(("S5 - Payroll", "V5"), (result.Item1.Name, result.Item1.DivisionCode));
            // Filtering by "pay" finds only S5, "Payroll"; S6, "Old", does not match.
            Assert.Equal("S5", result.Item2.Single().SectionCode);
            // Both budget years leave 3 vacancies (4 − 1 and 5 − 2), so this holds whichever row
            // is read.
            Assert.Equal(3, result.Item3.VacanciesCount);
        }

        [Fact]
        public void ResignationFormCarriesTheReasonsAndTheBalancesOfTheRequestMonth()
        {
            var form = Run(db =>
            {
                db.Employees.Add(new Employee { EmployeeCode = 70, Name = "E70" });
                db.SecurityUsers.Add(new SecurityUser { SecurityUserCode = 7, Name = "U7", IsActive = true, EmployeeCode = 70 });
                // Reasons go in with raw SQL, which runs immediately rather than at Run's
                // SaveChanges.
                db.Database.ExecuteSqlRaw("INSERT INTO ResignationReasons (ResignationReasonCode, Name, CreatedBy, CreationDate) VALUES (1, 'Travel', 1, '2025-01-01')");
                db.Set<EmployeeVacationDue>().Add(new EmployeeVacationDue { EmployeeCode = 70, Year = 2025, AnnualOpening = 10, AnnualMonthlyDue = 2.5, AnnualConsumed = 3.12345, DayoffMonthlyDue = 1, HolidayOpening = 2 });
                Config(db, "RemoveDecimalPointVacation", "false");
            }, s => (s.GetAllCommonResignationRequest(7, new DateTime(2025, 6, 15)), s.GetEmployeeVacationBalanceForResignation(70, new DateTime(2024, 6, 15))));

            // The form is asked for by user 7, and the balances shown are those of his employee,
            // 70.
            Assert.Equal("Travel", form.Item1.ResignationReasonListDto.Single().Name);
            // Worked for June 2025: 10 opening + 6 × 2.5 monthly due − 3.12345 consumed =
            // 21.87655, shown as 21.877; day-off 6 × 1 = 6; holiday stays at its opening 2.
            Assert.Equal((21.877, 6.0, 2.0), (form.Item1.VacationBalanceDto.AnnualBalance, form.Item1.VacationBalanceDto.DayoffBalance, form.Item1.VacationBalanceDto.HolidayBalance));
            // There is no due row for 2024, so a 2024 request date gives an annual balance of 0.
            Assert.Equal(0, form.Item2.AnnualBalance);
            // Reuses the due row left by the first Run and only switches
            // RemoveDecimalPointVacation to "true".
            var floored = Run(db => Config(db, "RemoveDecimalPointVacation", "true"), s => s.GetEmployeeVacationBalanceForResignation(70, new DateTime(2025, 6, 15)));
            // With the switch on, the fraction is dropped: 21.87655 becomes 21.
            Assert.Equal(21, floored.AnnualBalance);
        }

        [Fact]
        public void ReplacementsComeFromTheEmployeesOwnSectionAndTransfersOfferItsPositionsConditions()
        {
            var result = Run(db =>
            {
                db.HRStatuses.Add(new HRStatus { HRStatusCode = 3, Name = "On duty" });
                // Employees 21 and 22 share section R1 and 23 is in R2. All three are in
                // department Q1, position P9 and location 9.
                foreach (var (code, section, department) in new[] { (21, "R1", "Q1"), (22, "R1", "Q1"), (23, "R2", "Q1") })
                    db.Employees.Add(new Employee { EmployeeCode = code, Name = "E" + code, SectionCode = section, DepartmentCode = department, DivisionCode = "W1", PositionCode = "P9", HrstatusCode = 3, LocationCode = 9 });
                db.SecurityUsers.Add(new SecurityUser { SecurityUserCode = 2, Name = "U2", IsActive = true, EmployeeCode = 21 });
                // P9's one mandatory condition, "Degree", belongs to the "Education" category.
                db.Set<Condition>().Add(new Condition { ConditionCode = 1, Name = "Degree", ConditionCategoryCodeNavgation = new ConditionCategory { ConditionCategoryCode = 1, Name = "Education" } });
                db.Set<PositionCondition>().Add(new PositionCondition { PositionCode = "P9", ConditionCode = 1, IsMandatory = true });
                Config(db, "VacEmployeeReplacement", "32");
                Config(db, "LocationManadatory", "true");
            }, s => (s.GetEmployeesReplacement((int?)21, (byte?)null), s.GetAllTransferRequestAllCommon(21, 2), s.GetEmployeesByUserWithoutPrivilege(2)));

            // The only replacement for 21 is his section colleague 22; 21 himself and 23 from R2
            // are left out.
            Assert.Equal(22, result.Item1.Single().EmployeeCode);
            // Without privileges, user 2 (employee 21) sees all three employees, including 23 from
            // the other section.
            Assert.Equal(new[] { "21 - E21", "22 - E22", "23 - E23" }, result.Item3.Select(p => p.Name));
            // The transfer form takes the old position P9 from employee 21 and lists P9's
            // condition with its category name.
            Assert.Equal(("Degree", "Education", "P9"), (result.Item2.PromotionRequestConditionListDto.Single().ConditionName, result.Item2.PromotionRequestConditionListDto.Single().ConditionCategoryName, result.Item2.OldPositionCode));
        }

        [Fact]
        public void ShiftTypesOfSectionsComeFromTheGivenSql()
        {
            // Rows go in positionally. ShiftSection links shift 1 to S1 and S2, shift 2 to S2, and
            // shift 3 only to S3.
            var shifts = Run(db => db.Database.ExecuteSqlRaw("INSERT INTO ShiftsTypes VALUES (1,'Day','نهار','#fff'),(2,'Night','ليل','#000'),(3,'Late','متأخر','#ccc');"
                + "INSERT INTO ShiftSection VALUES (1,'S1'),(2,'S2'),(1,'S2'),(3,'S3');"), s => s.GetShiftTypesBySections(new List<string> { "S1", "S2" }));

            // For S1 and S2 the result holds Day and Night once each, although shift 1 is linked
            // to both sections, and Late is excluded. The names are sorted because the order is
            // not part of the expectation.
            Assert.Equal(new[] { "Day", "Night" }, shifts.Select(p => p.Name).OrderBy(n => n));
        }
    }
}

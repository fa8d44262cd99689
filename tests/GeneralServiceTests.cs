/*
 * Runs the general application services against the migrated database of one WorkflowApiFactory,
 * which xUnit shares across every test in the class. Each test opens its own scope and resolves
 * the service or repository it checks. Where needed it first seeds rows through WorkflowContext.
 * It then asserts on the service's results and on the messages of the CustomExceptions thrown.
 * Sheet builds in-memory Excel workbooks for the upload services.
 */
using BLL.Workflow._IAppServices;
using BLL.Workflow._IAppServices.General;
using DAL.Workflow;
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities.AttendanceRequests;
using DAL.Workflow.Entities.General;
using DAL.Workflow.Models;
using DALTATO.ExtensionMethods.Paging;
using DALTATO.Exceptions;
using FluentValidation;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Models.Workflow;
using Models.Workflow.General;
using Models.Workflow.Resource;
using SharedKernel.Global.Entities;
using System.Collections.Generic;
using SharedKernel.Global.Dto;
using System;
using System.Linq;
using Xunit;

namespace Workflow.Tests
{
    public class GeneralServiceTests : IClassFixture<WorkflowApiFactory>
    {
        private readonly WorkflowApiFactory _factory;

        public GeneralServiceTests(WorkflowApiFactory factory)
        {
            _factory = factory;
        }

        [Fact]
        public void CircularsDecisionTypesAreSavedSearchedUpdatedAndRemoved()
        {
            using var scope = _factory.MigratedScope();
            var service = scope.ServiceProvider.GetRequiredService<ICircularsDecisionTypeAppService>();
            var first = new CircularsDecisionTypeDto { Name = "Circular", Arabic_Name = "تعميم" };
            // Save fills the dto's CircularsDecisionTypeCode, which the update, the read and the
            // removal below rely on.
            service.Save(first);
            service.Save(new CircularsDecisionTypeDto { Name = "Decision", Arabic_Name = "قرار" });

            // A quick search for "Dec" must match only the second type.
            Assert.Equal("Decision", service.GetAllSearch(new QuickSearchDto { IsQuickSearch = true, SrchQuickSearch = "Dec" }).Single().Name);
            // Saving with an existing code updates that row instead of adding one.
            service.Save(new CircularsDecisionTypeDto { Name = "Circular 2", Arabic_Name = "تعميم" }, first.CircularsDecisionTypeCode);
            Assert.Equal("Circular 2", service.GetById(first.CircularsDecisionTypeCode).Name);
            service.Remove(first.CircularsDecisionTypeCode);
            Assert.Single(service.GetAll());
            // Removing a code that no longer exists throws instead of doing nothing.
            Assert.Throws<CustomException>(() => service.Remove(first.CircularsDecisionTypeCode));

            // A dto with no Name fails with exactly one error, so the Arabic name given causes no
            // error of its own.
            var refused = scope.ServiceProvider.GetRequiredService<IValidator<CircularsDecisionTypeDto>>().Validate(new CircularsDecisionTypeDto { Arabic_Name = "x" });
            Assert.Equal("The name is required.", refused.Errors.Single().ErrorMessage);
        }

        [Fact]
        public void EmployeeRuleFilterStoresTheWhereFragmentOfItsCriteria()
        {
            using var scope = _factory.MigratedScope();
            var service = scope.ServiceProvider.GetRequiredService<IEmployeeRuleFilterAppService>();
            service.Save(new EmployeeRuleFilterDto { Name = "All", Arabic_Name = "الكل" });
            // The location range 1 to 3 and the location list 7,9 are joined by OR. The level
            // list, the hiring-date lower bound and the active flag are each added with AND.
            var filter = new EmployeeRuleFilterDto
            {
                Name = "Riyadh managers", Arabic_Name = "مدراء",
                FromLocationCode = 1, ToLocationCode = 3, LocationCodes = "7,9",
                LevelCodes = "2", FromHiringDate = new DateTime(2020, 1, 31), IsActive = true
            };
            service.Save(filter);

            var stored = service.GetById(filter.EmployeeRuleFilterId).EmployeeFilter;
            var expected = "and (((  LocationCode >= 1) and ( LocationCode <= 3)) or ( LocationCode  IN(SELECT val FROM dbo.f_split('7,9', ','))) ) "
                + "and ( LevelCode  IN(SELECT val FROM dbo.f_split('2', ','))) and ( HiringDate >= '2020-01-31') and (Active =1)";
            // The stored text is split on line breaks, each line is trimmed, and the lines are
            // joined with one space, so only the tokens and their spacing within a line are
            // compared.
            Assert.Equal(expected, string.Join(" ", stored.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).Select(l => l.Trim())));
            // A dto with no criteria and IsActive unset gives the inactive condition, written with
            // a space before 0.
            Assert.Contains("(Active = 0)", service.GetEmployeesSearch(new EmployeeRuleFilterDto()));

            var detail = new EmployeeRuleFilterDetailDto { EmployeeRuleFilterId = filter.EmployeeRuleFilterId, EmployeeCode = 10 };
            service.SaveEmployeeRuleFilterDetail(detail);
            var detailId = scope.ServiceProvider.GetRequiredService<DAL.Workflow.IUnitOfWork>().EmployeeRuleFilterDetailRepo.GetAll().Single().EmployeeRuleFilterDetailId;
            // Saving again with the existing id changes the employee code to 11 without adding a
            // row, as the Single below checks.
            service.SaveEmployeeRuleFilterDetail(new EmployeeRuleFilterDetailDto { EmployeeRuleFilterId = filter.EmployeeRuleFilterId, EmployeeCode = 11 }, detailId);
            var saved = scope.ServiceProvider.GetRequiredService<DAL.Workflow.IUnitOfWork>().EmployeeRuleFilterDetailRepo.GetAll().Single();
            Assert.Equal((filter.EmployeeRuleFilterId, 11), (saved.EmployeeRuleFilterId, saved.EmployeeCode));
        }

        [Fact]
        public void FingerprintsInAndOutOfProjectsAreSavedRefusedAndListed()
        {
            using var scope = _factory.MigratedScope();
            var context = scope.ServiceProvider.GetRequiredService<WorkflowContext>();
            context.Set<Employee>().Add(new Employee { EmployeeCode = 40, Name = "Sami", ArabicName = "سامي", SectionCode = "S1", PositionCode = "P1" });
            // The area is the square with corners at 0 and 10 on both axes; points at 5 lie inside
            // it and points at 20 lie outside.
            context.FingerAreas.Add(new FingerArea { FingerAreaCode = 1, Name = "Site", FingerAreaPoints = new[] { (0, 0), (0, 10), (10, 10), (10, 0) }.Select(p => new FingerAreaPoint { Latitude = p.Item1, Longitude = p.Item2 }).ToList() });
            context.FingerAreaProjects.Add(new FingerAreaProject { FingerAreaProjectsCode = 3, Name = "Tower", ArabicName = "برج", FingerAreaCode = 1, Audit = new CreateModify() });
            context.SaveChanges();
            var service = scope.ServiceProvider.GetRequiredService<IFingerPrintInOutProjectAppService>();
            var day = new DateTime(2026, 5, 3, 8, 0, 0);
            // Builds a check-in for employee 40 at the given number of hours after the 8:00 start,
            // with latitude and longitude both set to the given value.
            FingerPrintInProjectDto In(int hour, double at) => new FingerPrintInProjectDto { EmployeeCode = 40, FingerAreaCode = 1, FingerAreaProjectsCode = 3, CheckDateTime = day.AddHours(hour), Latitude = at, Longitude = at };

            // The check-in at 8:00 at point 5 is accepted, and its log id is kept for the
            // check-out.
            var first = service.SaveFingerPrintInProject(In(0, 5), 7);
            // With both rules broken, the same-time message is the one returned.
            Assert.Equal(WorkflowCommonRes.MsgEmployeeHaveFingerPrintInSameTime, Assert.Throws<CustomException>(() => service.SaveFingerPrintInProject(In(0, 5), 7)).Message);
            // A check-in at 9:00 is refused while the 8:00 log has no check-out.
            Assert.Equal(WorkflowCommonRes.MsgEmployeeHaveFingerPrintInNotClosed, Assert.Throws<CustomException>(() => service.SaveFingerPrintInProject(In(1, 5), 7)).Message);
            // A check-out at the same moment as its check-in is refused; the check-out at 12:00
            // closes the log.
            Assert.Throws<CustomException>(() => service.SaveFingerPrintOutProject(new FingerPrintOutProjectDto { LoginId = first, CheckDateTime = day }, 7));
            service.SaveFingerPrintOutProject(new FingerPrintOutProjectDto { LoginId = first, CheckDateTime = day.AddHours(4) }, 7);
            // With the log closed over 8:00 to 12:00, a check-in at 10:00 falls inside it and is
            // refused as an overlap.
            Assert.Equal(WorkflowCommonRes.MsgEmployeeHaveOverlapOrDuplicateOfTheFingerprint, Assert.Throws<CustomException>(() => service.SaveFingerPrintInProject(In(2, 5), 7)).Message);
            // The check-in at 13:00 at point 20 lies outside the area and is still saved, as a log
            // outside the project.
            var outside = service.SaveFingerPrintInProject(In(5, 20), 7);

            // Page 1 of size 1 holds the later, outside log, while Count still reports both logs.
            var page = service.GetFingerPrintInOutProject(new RequestSearchModel { SrchEmployeeId = 40, PagingRequest = new PagingRequest { PageNumber = 1, PageSize = 1 } });
            Assert.Equal((2, outside), (page.Count, page.Items.Single().FingerAreaCheckPointLogCode));
            var inside = service.GetFingerPrintInOutProject(new RequestSearchModel { SrchEmployeeId = 40 }).Items.Single(p => p.FingerAreaCheckPointLogCode == first);
            // The inside log shows the project's English name and its check-out time of 12:00.
            Assert.Equal(("Tower", day.AddHours(4)), (inside.ProjectNameEn, inside.CheckDateOutTime));

            var repo = scope.ServiceProvider.GetRequiredService<IUnitOfWork>().FingerprintsOutsideProjectRepo;
            // Only the outside log is returned, with the employee's position and Arabic name
            // joined in.
            var found = repo.GetEmployeeFingerprintsOutsideProject(40, day).Single();
            Assert.Equal((outside, "P1", "سامي"), (found.FingerAreaCheckPointLogCode, found.PositionCode, found.EmployeeNameAr));
            var log = repo.GetById(outside);
            // Giving the log a project, a unit and two tasks moves it into the project, so it no
            // longer counts as outside.
            log.FingerAreaProjectsCode = 3;
            log.FingerAreaUnitCode = 9;
            log.FingerAreaLogTasks = new List<FingerAreaLogTasksModel> { new FingerAreaLogTasksModel { PositionTasksCode = 11 }, new FingerAreaLogTasksModel { PositionTasksCode = 12 } };
            Assert.True(repo.SaveFingerAreaLogInProjects(log));
            Assert.Empty(repo.GetEmployeeFingerprintsOutsideProject(40, day));
            Assert.Equal(new[] { 11, 12 }, repo.GetById(outside).FingerAreaLogTasks.Select(t => t.PositionTasksCode));

            // A task row the database refuses leaves the log and its tasks as they were.
            context.Database.ExecuteSqlRaw("CREATE TRIGGER NoTask0 BEFORE INSERT ON FingerAreaLogTasks WHEN NEW.PositionTasksCode = 0 BEGIN SELECT RAISE(ABORT, 'no task 0'); END");
            log.FingerAreaUnitCode = 10;
            // Task 13 comes before the refused task 0, so finding 11 and 12 below shows that the
            // whole save is undone, not just the failing row; the trigger is in SQLite syntax.
            log.FingerAreaLogTasks = new List<FingerAreaLogTasksModel> { new FingerAreaLogTasksModel { PositionTasksCode = 13 }, new FingerAreaLogTasksModel { PositionTasksCode = 0 } };
            Assert.False(repo.SaveFingerAreaLogInProjects(log));
            var kept = repo.GetById(outside);
            Assert.Equal(((int?)9, "11,12"), (kept.FingerAreaUnitCode, string.Join(",", kept.FingerAreaLogTasks.Select(t => t.PositionTasksCode))));
        }

        [Fact]
        public void CheckInOutPunchesAreReadBySectionAndDateAndCorrected()
        {
            using var scope = _factory.MigratedScope();
            var context = scope.ServiceProvider.GetRequiredService<WorkflowContext>();
            // Employees 50 and 51 are in different sections, so a search by S5 sees only employee
            // 50's punches.
            context.Set<Employee>().AddRange(new Employee { EmployeeCode = 50, SectionCode = "S5" }, new Employee { EmployeeCode = 51, SectionCode = "S6" });
            var day = new DateTime(2026, 2, 1, 8, 0, 0);
            context.TimeCheckPures.AddRange(new TimeCheckPure { EmployeeCode = 50, CheckDateTime = day }, new TimeCheckPure { EmployeeCode = 50, CheckDateTime = day.AddDays(1) },
                new TimeCheckPure { EmployeeCode = 51, CheckDateTime = day });
            context.SaveChanges();
            var service = scope.ServiceProvider.GetRequiredService<IChangeInOutAttendanceAppService>();

            // The same date as both bounds limits the search to that day, which leaves one of
            // employee 50's two punches.
            var punches = service.GetTimeCheckInOutPureData(7, null, "S5", day.Date, day.Date);
            var punch = punches.Single();
            // Moves the punch to 17:00 and sets its type; the 7 passed to the update is stored as
            // ModifiedBy.
            punch.CheckDateTime = day.AddHours(9);
            punch.CheckType = 1;
            Assert.True(service.UpdateTimeCheckInOutPureData(punches, 7));

            // Read back by employee code alone, with no section and no dates.
            var corrected = service.GetTimeCheckInOutPureData(7, 50, null, null, null).First();
            Assert.Equal((day.AddHours(9), 1, (int?)7), (corrected.CheckDateTime, corrected.CheckType, corrected.ModifiedBy));
        }

        private static byte[] Sheet(params string[][] rows)
        {
            // EPPlus cells are 1-based, so rows[0][0] lands in the sheet's first cell; every value
            // is written as text.
            using var package = new OfficeOpenXml.ExcelPackage();
            var sheet = package.Workbook.Worksheets.Add("Sheet1");
            for (int r = 0; r < rows.Length; r++)
                for (int c = 0; c < rows[r].Length; c++)
                    sheet.Cells[r + 1, c + 1].Value = rows[r][c];
            return package.GetAsByteArray();
        }

        [Fact]
        public void FingerAreaProjectsAreSavedAndUploadedWithTheirUnits()
        {
            using var scope = _factory.MigratedScope();
            var context = scope.ServiceProvider.GetRequiredService<WorkflowContext>();
            // Cost centers C1 and C2 exist for the saved project and the uploaded row to refer to.
            context.WfCostCenters.AddRange(new DAL.Workflow.Entities.BasicData.WfCostCenter { CostCenter1 = "C1" }, new DAL.Workflow.Entities.BasicData.WfCostCenter { CostCenter1 = "C2" });
            context.SaveChanges();
            var service = scope.ServiceProvider.GetRequiredService<IFingerAreaProjectAppService>();

            var tower = new FingerAreaProjectFAPDto { Name = "Tower", ArabicName = "برج", ProjectCode = "P1", CostCenterCode = "C1", FingerAreaCode = 2, IsActive = true, Audit = new CreateModifyDto { CreatedBy = 7, CreationDate = DateTime.Now } };
            service.Save(tower);
            // Saving under the project's own code with the same ProjectCode P1 is an update and
            // passes the code check; a new project with P1 is refused below.
            service.Save(new FingerAreaProjectFAPDto { Name = "Tower 2", ArabicName = "برج", ProjectCode = "P1", CostCenterCode = "C1", FingerAreaCode = 2, IsActive = true, Audit = new CreateModifyDto { ModifiedBy = 7 } }, tower.FingerAreaProjectsCode);
            Assert.Equal(WorkflowCommonRes.ProjectCodeAlreadyExist, Assert.Throws<CustomException>(() => service.Save(new FingerAreaProjectFAPDto { Name = "X", ArabicName = "X", ProjectCode = "P1" })).Message);
            // GetAll for area 2 returns the name joined to the project code with a hyphen.
            Assert.Equal("Tower 2-P1", service.GetAll(2).Single().Name);

            // A header row and one data row give one project, P2; the columns are Arabic name,
            // name, cost center and code.
            Assert.Equal(1, service.UploadProjectFile(Sheet(new[] { "Arabic", "Name", "CostCenter", "Code" }, new[] { "مدرسة", "School", "C2", "P2" }), 7, DateTime.Now));
            // A sheet whose header has one column is refused with a CustomException.
            Assert.Throws<CustomException>(() => service.UploadProjectFile(Sheet(new[] { "h" }, new[] { "مدرسة", "School", "C2", "P2" }), 7, DateTime.Now));
            // Two unit rows for project P2, which the previous upload created, give two units.
            Assert.Equal(2, service.UploadProjectUnitFile(Sheet(new[] { "Project", "Unit", "Number" }, new[] { "P2", "U1", "101" }, new[] { "P2", "U2", "102" }), 7, DateTime.Now));
            Assert.Equal(2, context.FingerAreaUnits.Count());
            // A quick search for "Sch" must match only the uploaded project.
            Assert.Equal("School", service.GetAllSearch(new FingerAreaProjectsSerchModel { IsQuickSearch = true, SrchQuickSearch = "Sch" }).Single().Name);
        }
    }
}

/*
 * Integration tests of overtime requests: their preparation, cost, day-off refusal, signing in
 * track order, cancelling, deleting, search grids and Excel import. Each test gets its own
 * WorkflowApiFactory, seeded by the constructor with employees, users, a two-step track, overtime
 * types, salary, a Friday day off, a budget and config values. Tests either call the API as a
 * given user, via Send and Json with the actionBy header, or resolve IOverTimeRequestAppService
 * from a scope. Some call it directly, including a non-public method through reflection. Several
 * grid tests seed extra tables with raw SQL before reading through the service.
 */
using BLL.Workflow._IAppServices.AdministrativeRequests;
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.AdministrativeRequests;
using DAL.Workflow.Entities.BasicData;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Models.Workflow.AdministrativeRequests.Dto;
using Newtonsoft.Json.Linq;
using SharedKernel.Global.Entities;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Xunit;
using SecurityUser = DAL.Workflow.Entities.SecurityUser;

namespace Workflow.Tests
{
    /// <summary>
    /// Overtime requests of employee 100 (user 1, section S1, basic salary 6000, Friday off) on a
    /// track of the section manager (user 2) then HR (user 3); 30 working days of 8 hours.
    /// </summary>
    public class OverTimeTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for every test, so each test starts from a new factory, which
        /// Dispose releases afterwards.
        /// </summary>
        readonly WorkflowApiFactory _factory = new WorkflowApiFactory();
        readonly HttpClient _client;
        /// <summary>
        /// Monday is always a future Monday, 2 to 8 days ahead: on a Wednesday (3) it adds 7 - 3 +
        /// 1 = 5 days, and on a Sunday (0) it adds 8. Friday, four days later, is the seeded day
        /// off.
        /// </summary>
        static readonly DateTime Monday = DateTime.Today.AddDays(7 - (int)DateTime.Today.DayOfWeek + 1), Friday = Monday.AddDays(4);

        public OverTimeTests()
        {
            _client = _factory.CreateClient();
            // The scope from MigratedScope is opened only for its side effect and disposed at
            // once, before Seed writes any data.
            _factory.MigratedScope().Dispose();
            Seed(db =>
            {
                db.WfRequestTypes.Add(new WfRequestType { RequestTypeId = 3, RequestTypeName = "عمل إضافي", RequestTypeNameEn = "Overtime" });
                // Each pair is a user code and a user type. User code 1, 2 or 3 gets employee code
                // × 100 and a security group equal to its code, so user 1 is employee 100, the
                // requester, and user 2 is the only user of type 1.
                foreach (var (code, type) in new[] { (1, 5), (2, 1), (3, 3) })
                {
                    db.Employees.Add(new Employee { EmployeeCode = code * 100, Name = "E" + code, SectionCode = "S1" });
                    db.SecurityUsers.Add(new SecurityUser { SecurityUserCode = code, SecurityGroupCode = code, Name = "U" + code, IsActive = true, EmployeeCode = code * 100, UserTypeCode = type });
                }
                // Step 1 names only user type 1, so it resolves to user 2. Step 2 names user type
                // 3 and user 3 directly. The tests expect signatures for users 2 then 3.
                var track = new WfTrack { TrackId = 1, RequestTypeId = 3 };
                track.WfTrackDetails.Add(new WfTrackDetail { StepNumber = 1, UserTypeId = 1 });
                track.WfTrackDetails.Add(new WfTrackDetail { StepNumber = 2, UserTypeId = 3, UserId = 3 });
                db.WfTracks.Add(track);
                db.WfEmployeeTracks.Add(new WfEmployeeTrack { EmployeeCode = 100, RequestTypeId = 3, TrackId = 1 });
                db.OverTimeTypes.AddRange(new OverTimeType { OverTimeTypeCode = 1, Name = "Work day", Factor = 1.5, DayKind = 1 }, new OverTimeType { OverTimeTypeCode = 2, Name = "Day off", Factor = 2, DayKind = 2 });
                db.Set<DAL.Workflow.Entities.BasicData.Basis>().Add(new DAL.Workflow.Entities.BasicData.Basis { BandCode = 1, Name = "Basic" });
                db.Set<DAL.Workflow.Entities.BasicData.EmployeeSalaryItem>().Add(new DAL.Workflow.Entities.BasicData.EmployeeSalaryItem { EmployeeCode = 100, BandCode = 1, Amount = 6000 });
                db.EmployeeDayOffs.Add(new EmployeeDayOff { EmployeeCode = 100, DayNumber = (int)DayOfWeek.Friday });
                db.Budgets.Add(new Budget { SectionCode = "S1", PYear = 2025, Period = 1, Budget1 = 4 });
                // 30 working days of 8 hours turn the 6000 salary into 25 an hour.
                // NotAcceptOverTimeInDayOff makes saving on Friday fail.
                foreach (var (key, value) in new[] { ("WFMonthelyWorkingDays", "30"), ("WFDailyWorkingHours", "8"), ("NotAcceptOverTimeInDayOff", "true"), ("WFDeleteSignatureAndAddInRequestModified", "true") })
                    db.ConfigParameters.Add(new ConfigParameter { ConfigKey = key, ConfigValue = value });
            });
        }

        public void Dispose() => _factory.Dispose();

        void Seed(Action<WorkflowContext> seed) => _factory.Seed(seed);

        /// <summary>
        /// The acting user goes in the actionBy header. The body is sent as JSON only when one is
        /// given, so GET and DELETE calls carry no content.
        /// </summary>
        Task<HttpResponseMessage> Send(HttpMethod method, string url, int user, JToken body = null)
        {
            var message = new HttpRequestMessage(method, url);
            message.Headers.Add("actionBy", user.ToString());
            if (body != null)
                message.Content = new StringContent(body.ToString(), Encoding.UTF8, "application/json");
            return _client.SendAsync(message);
        }

        /// <summary>
        /// The status is checked before parsing, so a failed call stops the test at this assertion
        /// rather than failing later on a parse error.
        /// </summary>
        async Task<JToken> Json(HttpMethod method, string url, int user, JToken body = null)
        {
            var response = await Send(method, url, user, body);
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            return JToken.Parse(await response.Content.ReadAsStringAsync());
        }

        /// <summary>
        /// Builds the SaveSignature body from a signature id and an approval code.
        /// </summary>
        static JObject Sign(long signatureId, int approved) => new JObject { ["OverTimeRequestSignatureId"] = signatureId, ["Approved"] = approved };

        [Fact]
        public async Task SymphonyRequestIsPreparedSavedSignedCancelledAndDeleted()
        {
            const string Api = "/api/OverTimeSymphonyRequest";
            var form = await Json(HttpMethod.Get, Api + "/GetForAdd", 1);
            // GetForAdd fills the form from the caller: user 1 maps to employee 100 on track 1,
            // with basic salary 6000 and both overtime types to choose from.
            Assert.Equal((100, 1, 6000d, 2), ((int)form["request"]["employeeCode"], (int)form["request"]["trackCode"], (double)form["request"]["basicSalary"], form["overTimeTypes"].Count()));
            var request = (JObject)form["request"];
            request["OverTimeDate"] = Monday; request["OvertimeTypeCode"] = 1; request["HoursCount"] = 2;
            await Json(HttpMethod.Post, Api, 1, request);

            var found = await Json(HttpMethod.Post, Api + "/SearchOverTimeSymphonyRequest", 1, new JObject());
            long id = (long)found["items"][0]["overTimeRequestId"];
            var details = await Json(HttpMethod.Get, $"{Api}/GetDetails/{id}", 1);
            // A cost of 75 matches 6000 / 30 / 8 = 25 an hour, times the 1.5 factor, times 2
            // hours. The signatures are listed for user 2 then user 3, in track step order.
            Assert.Equal((1, 75d, "E1", "2,3"), ((int)found["count"], (double)details["cost"], (string)details["employeeName"], string.Join(",", details["signatures"].Select(p => (int)p["userId"]))));
            Assert.Equal(2, (int)(await Json(HttpMethod.Get, $"{Api}/GetOvertimeTypebyEmpCodeAndOverTimeDate?employeeCode=100&overtimeDate={Friday:yyyy-MM-dd}", 1))["overTimeTypeCode"]);
            Assert.Equal(4, (int)(await Json(HttpMethod.Get, $"{Api}/GetBudgetDetailsBysectionCode?sectionCode=S1", 1))[0]["budget1"]);

            // The same request on the Friday is refused with a 400 whose body mentions the day
            // off.
            request["OverTimeDate"] = Friday;
            var dayOff = await Send(HttpMethod.Post, Api, 1, request);
            Assert.Equal(HttpStatusCode.BadRequest, dayOff.StatusCode);
            Assert.Contains("day off", await dayOff.Content.ReadAsStringAsync());

            const string Sig = "/api/OverTimeSymphonyRequestSignature";
            var waiting = await Json(HttpMethod.Post, Sig + "/GetRequestSignaturesByUser", 2, new JObject { ["SrchUserId"] = 2 });
            long signatureId = (long)waiting["items"][0]["overTimeRequestSignatureId"];
            // User 3 may not sign the first step, which belongs to user 2. Only after user 2 signs
            // does GetForSaveSignature give user 3 the next signature.
            Assert.Equal(HttpStatusCode.BadRequest, (await Send(HttpMethod.Post, Sig + "/SaveSignature", 3, Sign(signatureId, 1))).StatusCode);
            await Json(HttpMethod.Post, Sig + "/SaveSignature", 2, Sign(signatureId, 1));
            var next = await Json(HttpMethod.Get, $"{Sig}/GetForSaveSignature?requestId={id}", 3);
            Assert.Equal((3, 75d), ((int)next["userId"], (double)next["request"]["cost"]));
            // Once a signature is saved, deleting the request answers 409 Conflict.
            Assert.Equal(HttpStatusCode.Conflict, (await Send(HttpMethod.Delete, $"{Api}/{id}", 1)).StatusCode);
            await Json(HttpMethod.Post, Sig + "/SaveSignature", 3, Sign((long)next["overTimeRequestSignatureId"], 1));
            // After both steps are approved, the request itself reads as approved = 1.
            Assert.Equal(1, (int)(await Json(HttpMethod.Get, $"{Api}/{id}", 1))["approved"]);

            request["OverTimeDate"] = Monday.AddDays(1);
            await Json(HttpMethod.Post, Api, 1, request);
            // The first row of the search is taken as the request just saved for Tuesday.
            long second = (long)(await Json(HttpMethod.Post, Api + "/SearchOverTimeSymphonyRequest", 1, new JObject()))["items"][0]["overTimeRequestId"];
            await Json(HttpMethod.Post, $"{Api}/CancelRequest?id={second}", 1);
            // After cancelling, user 2 has no signature left waiting: the first request is already
            // signed and the second is cancelled.
            Assert.Equal(0, (int)(await Json(HttpMethod.Post, Sig + "/GetRequestSignaturesByUser", 2, new JObject { ["SrchUserId"] = 2 }))["count"]);
            await Json(HttpMethod.Delete, $"{Api}/{second}", 1);
            Assert.Equal(HttpStatusCode.NotFound, (await Send(HttpMethod.Get, $"{Api}/{second}", 1)).StatusCode);
        }

        [Fact]
        public async Task OverTimeRequestSignaturesAreListedSignedInTurnAndShownInHistory()
        {
            Seed(db =>
            {
                // The request is inserted directly with its signatures. Turn 0 marks the signature
                // whose turn it is, and the checks assume a new database gives the request id 1
                // and the signatures ids 1 and 2.
                var request = new OverTimeRequest { EmployeeId = 100, RequestDate = Monday, HoursCount = 2, Cost = 75, TrackCode = 1 };
                request.OverTimeRequestSignatures.Add(new OverTimeRequestSignature { UserId = 2, StepNumber = 1, Turn = 0 });
                request.OverTimeRequestSignatures.Add(new OverTimeRequestSignature { UserId = 3, StepNumber = 2, Turn = 2 });
                db.OverTimeRequests.Add(request);
            });
            const string Api = "/api/OverTimeRequestSignature";
            Assert.Equal("U2,U3", string.Join(",", (await Json(HttpMethod.Get, Api + "/GetOverTimeRequestsSignatures/1", 1)).Select(p => (string)p["userName"])));
            var waiting = await Json(HttpMethod.Post, Api + "/GetRequestSignaturesByUser", 2, new JObject { ["SrchUserId"] = 2 });
            Assert.Equal((1, 75d), ((int)waiting["count"], (double)waiting["items"][0]["cost"]));
            Assert.Equal(HttpStatusCode.BadRequest, (await Send(HttpMethod.Post, Api + "/SaveSignature", 3, Sign(2, 1))).StatusCode);
            await Json(HttpMethod.Post, Api + "/SaveSignature", 2, Sign(1, 1));
            Assert.Equal(0, (int)(await Json(HttpMethod.Get, Api + "/GetSignatureById/2", 3))["turn"]);
            await Json(HttpMethod.Post, Api + "/SaveSignature", 3, Sign(2, 2));
            var history = await Json(HttpMethod.Post, Api + "/GetRequestHistory", 1, new JObject { ["SrchUserId"] = 1 });
            // User 3 signs with approval code 2, and user 1's history shows the request with
            // approved 2 as well.
            Assert.Equal((1, 2), ((int)history["count"], (int)history["items"][0]["approved"]));
        }

        /// <summary>SaveRequest (private; nothing in the program calls it) through the service the container gives.</summary>
        List<long> SaveOverTime(OverTimeRequestDto request, bool displayToDate = false)
        {
            // The config is built here instead of read from ConfigParameters: minimum 1 hour,
            // maximum 8, day off refused, and the to-date flag set by the caller. The method fills
            // ids with the ids it saves.
            using var scope = _factory.MigratedScope();
            var service = scope.ServiceProvider.GetRequiredService<IOverTimeRequestAppService>();
            var config = new OverTimeRequestConfigParameter { WFMinOverTimeHoursCount = 1, WFMaxOverTimeHoursCount = 8, NotAcceptOverTimeInDayOff = true, WFDisplayOverTimeRequestToDate = displayToDate };
            var ids = new List<long>();
            try { service.GetType().GetMethod("SaveRequest", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(service, new object[] { request, new List<SharedKernel.Global.Dto.EmployeeDto>(), new List<Logging.AuditDataModel>(), config, ids }); }
            catch (TargetInvocationException e) { throw e.InnerException; }
            return ids;
        }

        [Fact]
        public void OverTimeRequestIsSavedCostedInItsPeriodSignedAndPushed()
        {
            Seed(db => db.ConfigParameters.Add(new ConfigParameter { ConfigKey = "WFStartPeriodTransaction", ConfigValue = "1" }));
            var push = Path.Combine(AppContext.BaseDirectory, "Push");
            var pushed = Directory.Exists(push) ? Directory.GetFiles(push) : new string[0];
            // 16 December 2030 is a Monday, and monday.AddDays(4) is a Friday. The request runs
            // 17:00 to 19:00, which is 2 hours at factor 1.5.
            var monday = new DateTime(2030, 12, 16);
            OverTimeRequestDto Request(DateTime date, DateTime? to = null) => new OverTimeRequestDto { EmployeeId = 100, RequestDate = date, RequestDateTo = to, TimeFrom = TimeSpan.FromHours(17), TimeTo = TimeSpan.FromHours(19), Factor = 1.5, OvertimeTypeCode = 1, TrackCode = 1, SectionCode = "S1", RecordAddDate = DateTime.Today, IsFromMobile = true };
            long id = SaveOverTime(Request(monday)).Single();

            using (var scope = _factory.MigratedScope())
            {
                var saved = scope.ServiceProvider.GetRequiredService<WorkflowContext>().OverTimeRequests.Where(p => p.OverTimeRequestId == id).Select(p => new { p.Cost, p.PYear, p.Period, Signers = p.OverTimeRequestSignatures.OrderBy(s => s.StepNumber).Select(s => s.UserId + ":" + s.Turn).ToList() }).Single();
                // With WFStartPeriodTransaction 1, a December 2030 request is stored in year 2030,
                // period 12. Its signers are user 2 at turn 0 and user 3 at turn 2.
                Assert.Equal((75d, (short)2030, (byte)12, "2:0,3:2"), (saved.Cost.Value, saved.PYear, saved.Period, string.Join(",", saved.Signers)));
            }
            // Saving writes at least one push file addressed to user 2, the first signer, that
            // carries the new request id.
            Assert.Contains(Directory.GetFiles(push).Except(pushed).Select(File.ReadAllText), p => p.Contains("\"userId\":2") && p.Contains("\"RequestId\":\"" + id));

            // A Friday date is refused with a CustomException whose message mentions the day off.
            Assert.Contains("day off", Assert.Throws<DALTATO.Exceptions.CustomException>(() => SaveOverTime(Request(monday.AddDays(4)))).Message);
            // A Thursday-to-Friday range with WFDisplayOverTimeRequestToDate on saves exactly one
            // request and does not throw.
            Assert.Single(SaveOverTime(Request(monday.AddDays(3), monday.AddDays(4)), displayToDate: true));
        }
    
        [Fact]
        public async Task OverTimeGridIsFoundByScopeStatusDetainingReasonDateAndActionType()
        {
            // Raw SQL seeds the grid tables. R1 and R2 belong to user 1, and only R1 has a
            // department, detaining reason 2, action type 7, three recommendations (one deleted)
            // and a scanned file.
            Seed(db => db.Database.ExecuteSqlRaw(@"INSERT INTO TWF_A_OrganizationDepartments VALUES (1, 'Finance'); INSERT INTO TWF_A_EmployeeUserInfo VALUES (1, 10), (2, 20);
                INSERT INTO TWF_A_UsersDetails (UserID, FirstName, SecondName, ThirdName, LastName, Gender, IdentityNumber, Email, Mobile) VALUES (10, 'Sara', 'Ali', 'Omar', 'Hassan', 'F', '123', 'sara@example.com', '0500'), (20, 'Adel', NULL, NULL, NULL, 'M', '456', NULL, NULL);
                INSERT INTO TWF_A_OverTimeRequests (UserID, RequestNumber, RequestStatusCode, CreatedDate, DayDate, DetainingReasonId, EmployeeUserInfoID, DepartmentID) VALUES
                  (1, 'R1', 1, '2030-01-05 00:00:00', '2030-01-05 00:00:00', 2, 1, 1), (1, 'R2', 2, '2030-02-05 00:00:00', '2030-02-05 00:00:00', 1, 2, NULL), (2, 'R3', 1, '2030-03-05 00:00:00', NULL, NULL, 2, NULL);
                INSERT INTO TWF_A_OverTimeRequestActionTypes VALUES (7, 1, 'Paid');
                INSERT INTO TWF_A_RecomendationDetails (ReqGridId, Recomendation, IsDeleted, CreatedDate) VALUES (1, 'old', 0, '2030-01-06 00:00:00'), (1, 'new', 0, '2030-01-07 00:00:00'), (1, 'gone', 1, '2030-01-08 00:00:00');
                INSERT INTO ScannerFiles (TableName, RowId, FileName, IsDeleted) VALUES ('TWF_A_OverTimeRequests', 1, 'scan1.pdf', 0);"));
            using var scope = _factory.MigratedScope();
            var service = scope.ServiceProvider.GetRequiredService<IOverTimeRequestAppService>();
            async Task<string> Found(Models.Workflow.RequestSearchDto search) => string.Join(",", (await service.GetPagedAsync(search)).Items.Select(p => p.RequestNumber));

            // The UserID filter returns both of user 1's rows, February's R2 before January's R1,
            // and leaves out user 2's R3.
            Assert.Equal("R2,R1", await Found(new Models.Workflow.RequestSearchDto { UserID = 1, RequestStatusCode = 1 }));
            Assert.Equal("R2", await Found(new Models.Workflow.RequestSearchDto { All = 1, FirstDate = "2030-02-05", LastDate = "2030-02-05" }));
            Assert.Equal("R1", await Found(new Models.Workflow.RequestSearchDto { All = 1, SearchActionTypes = "7" }));
            var row = (await service.GetPagedAsync(new Models.Workflow.RequestSearchDto { All = 1, DetainingReason = "2" }, displayUserName: true)).Items.Single();
            // The full name joins the four name parts. if_Female follows gender F. The
            // recommendation shown is the newest one not deleted, "new".
            Assert.Equal(("R1", "Sara Ali Omar Hassan", "Finance", true, "new", "scan1.pdf"), (row.RequestNumber, row.EmployeeFullName, row.DepartmentName, row.if_Female, row.RecomendDetailsDto.Recomendation, row.ScannerFiles.Single()));
            Assert.Equal(("sara@example.com", "0500"), (row.Email, row.Mobile));
            Assert.Equal(1, scope.ServiceProvider.GetRequiredService<WorkflowContext>().DisplayLogs.Count(p => p.RowId == 1));
        }
    
        [Fact]
        public async Task AdministrativeOverTimeRequestsAreFilteredOrderedAndPaged()
        {
            Seed(db => db.Database.ExecuteSqlRaw(@"INSERT INTO WF_A_Times VALUES (1, 'مساء', 'Evening'); INSERT INTO WF_A_RequestTypes VALUES (4, 'Overtime');
                INSERT INTO WF_A_Positions VALUES (1, 'محاسب'); INSERT INTO WF_A_Departments VALUES (1, 'المالية'); INSERT INTO WF_A_Nationalities VALUES (1, 'سعودي');
                INSERT INTO WF_A_Employees VALUES ('E7', 'Sara', 1, 1, 1);
                INSERT INTO OverTime_Administrative_Request_Master (FromHourId, RequestTypeId, FromDate, CreatedDate, EmployeeID, MasterCompany, DeptId) VALUES
                  (1, 4, '2030-01-05 00:00:00', '2030-01-01 00:00:00', 'E7', 9, 1), (1, 4, '2030-01-06 00:00:00', '2030-01-01 00:00:00', 'E7', 9, 1),
                  (NULL, NULL, '2030-01-07 00:00:00', '2030-01-01 00:00:00', 'E8', 9, 1), (1, 4, '2030-01-08 00:00:00', '2030-01-01 00:00:00', 'E7', 5, 1);"));
            using var scope = _factory.MigratedScope();
            var service = scope.ServiceProvider.GetRequiredService<IOverTimeRequestAppService>();
            // Only RequestIds 2 and 3 pass: row 1 is dated before 6 January and row 4 has company
            // 5, while the calls below pass company 9.
            var input = new Models.Workflow.AdministrativeRequests.Mscmws.GetAllAdministrative_OverTimeRequest_Request
            {
                Filter = new Models.Workflow.AdministrativeRequests.Mscmws.OverTimeRequestFilter { DeptId = 1, FromRequestDate = new DateTime(2030, 1, 6) },
                Sort = new Models.Workflow.AdministrativeRequests.Mscmws.SortInput { Field = "RequestId", Order = "desc" },
                MaxResultCount = 1
            };
            var page = await service.GetAllAdministrative_OverTimeRequest_Async(input, 9);
            var row = page.Items.Single();
            // Sorted by RequestId descending with one row a page, the first page holds row 3. Its
            // employee E8 has no employee row, so EmployeeName is null.
            Assert.Equal((2, 3L, (string)null), (page.Count, row.RequestId, row.EmployeeName));
            input.SkipCount = 1;
            row = (await service.GetAllAdministrative_OverTimeRequest_Async(input, 9)).Items.Single();
            // Skipping one row reaches row 2, whose time, type, position, department and
            // nationality are joined in from the seeded lookup tables.
            Assert.Equal((2L, "Evening", "Overtime", "Sara", "محاسب", "المالية", "سعودي"), (row.RequestId, row.FromtimeDescEn, row.FromtypeName, row.EmployeeName, row.Position, row.Department, row.Nationality));

            // the rows follow the asked sort field, in the asked order
            Seed(db => db.Database.ExecuteSqlRaw("UPDATE OverTime_Administrative_Request_Master SET FromDayTypeId = 5 - RequestId"));
            (input.SkipCount, input.MaxResultCount, input.Sort.Field, input.Sort.Order) = (0, 0, "FromDatetype", "asc");
            // The update gives row 2 FromDayTypeId 3 and row 3 FromDayTypeId 2, so sorting
            // ascending puts 3 before 2. With MaxResultCount 0 both rows come back.
            Assert.Equal(new[] { 3L, 2L }, (await service.GetAllAdministrative_OverTimeRequest_Async(input, 9)).Items.Select(p => p.RequestId));
        }
    
        [Fact]
        public void OverTimeRowsAreImportedFromExcelAndARefusedRowIsReturned()
        {
            Seed(db => db.ConfigParameters.AddRange(new ConfigParameter { ConfigKey = "WFStartPeriodTransaction", ConfigValue = "1" }, new ConfigParameter { ConfigKey = "WFMinOverTimeHoursCount", ConfigValue = "1" }, new ConfigParameter { ConfigKey = "WFMaxOverTimeHoursCount", ConfigValue = "8" }));
            using var package = new OfficeOpenXml.ExcelPackage();
            var sheet = package.Workbook.Worksheets.Add("OverTime");
            // Row 1 is left empty and data starts at row 2. Each of the seven values goes in
            // columns 1 to 7, one row dated 16 December (Monday) and one dated 20 December
            // (Friday).
            foreach (var (row, day) in new[] { (2, 16), (3, 20) })
                foreach (var (column, value) in new object[] { 100, $"2030-12-{day}", $"2030-12-{day}", 120, 1, "", "S1" }.Select((v, i) => (i + 1, v)))
                    sheet.Cells[row, column].Value = value;
            using var scope = _factory.MigratedScope();
            var errors = scope.ServiceProvider.GetRequiredService<IOverTimeRequestAppService>().UploadOverTimeRequests(new SharedKernel.Global.Dto.PostedFileDataDto { FileContent = package.GetAsByteArray() }, 1, DateTime.Now);
            // Only the Friday row comes back as an error with the day-off message. The Monday row
            // is saved with cost 75.
            Assert.Equal((new DateTime(2030, 12, 20), true), (errors.Single().RequestDate, errors.Single().Message.Contains("day off")));
            Assert.Equal(75d, scope.ServiceProvider.GetRequiredService<WorkflowContext>().OverTimeRequests.Single().Cost);
        }
    }
}

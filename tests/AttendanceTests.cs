/*
 * Drives attendance requests (time permissions, combined vacations and missions) through HTTP
 * calls to the running program, each test with its own WorkflowApiFactory and freshly seeded data,
 * so the ids the tests use start at 1 in every test. Send names the acting user in the actionBy
 * header and turns mail on with isSendMail; Json also fails the test on any non-success status and
 * parses the reply. Mails are read back as files from the Mail folder under the program's base
 * directory, which nothing here empties. Dates hang off Day, Monday 10 March 2025 at 08:00.
 */
using BLL.Workflow._IAppServices.AttendanceRequests;
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.AttendanceRequests;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json.Linq;
using SharedKernel.Global.Entities;
using System;
using System.IO;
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
    /// Attendance requests through the running program. Employee 100 (user 1) of section S1
    /// requests; its track: the section manager (user 2), then HR (user 3).
    /// </summary>
    public class AttendanceTests : IDisposable
    {
        /// <summary>
        /// A new factory per test: xUnit builds the class once for each test and Dispose disposes
        /// it, so only mail files carry over between tests.
        /// </summary>
        readonly WorkflowApiFactory _factory = new WorkflowApiFactory();
        readonly HttpClient _client;
        /// <summary>
        /// Permissions are whole hours from this instant; vacation lines are whole days from its
        /// date.
        /// </summary>
        static readonly DateTime Day = new DateTime(2025, 3, 10, 8, 0, 0);

        public AttendanceTests()
        {
            _client = _factory.CreateClient();
            _client.GetAsync("/api/none").Wait();
            Seed(db =>
            {
                db.WfRequestTypes.AddRange(new WfRequestType { RequestTypeId = 1, RequestTypeNameEn = "Vacation" }, new WfRequestType { RequestTypeId = 2, RequestTypeNameEn = "Permission" });
                // Users 1, 2 and 3 are employees 100, 200 and 300; user 2 is the only user of type
                // 1 and shares section S1 with employee 100, which the tests expect to make user 2
                // the signer of step 1.
                foreach (var (code, section, type) in new[] { (1, "S1", 5), (2, "S1", 1), (3, "HR", 3) })
                {
                    db.Employees.Add(new Employee { EmployeeCode = code * 100, Name = "E" + code, SectionCode = section });
                    db.SecurityUsers.Add(new SecurityUser { SecurityUserCode = code, SecurityGroupCode = code, Name = "U" + code, Email = $"u{code}@example.com", IsActive = true, EmployeeCode = code * 100, UserTypeCode = type });
                }
                // Request types 1 and 2 get the same two-step track, and employee 100 is bound to
                // it: step 1 by user type only, step 2 fixed to HR user 3.
                foreach (var type in new[] { 1, 2 })
                {
                    var track = new WfTrack { TrackId = type, RequestTypeId = type };
                    track.WfTrackDetails.Add(new WfTrackDetail { StepNumber = 1, UserTypeId = 1 });
                    track.WfTrackDetails.Add(new WfTrackDetail { StepNumber = 2, UserTypeId = 3, UserId = 3 });
                    db.WfTracks.Add(track);
                    db.WfEmployeeTracks.Add(new WfEmployeeTrack { EmployeeCode = 100, RequestTypeId = type, TrackId = type });
                }
                // A monthly budget of 180 minutes: the 120-minute permission plus another 120
                // exceeds it, plus 60 meets it exactly.
                db.TimePermissionsTypes.Add(new TimePermissionsType { TimePermissionCode = 1, Name = "Personal", MaxMinutesPerMonth = 180, EffectInAppraisal = true });
                db.MissionPlaces.Add(new MissionPlace { MissionPlaceCode = 1, Name = "Branch" });
                // Days off 5 and 6 are Friday and Saturday as DayOfWeek numbers, as the vacation
                // day counts below expect.
                db.Employees.Find(100).DayOffs = "5,6";
                // User 4 is another login of client user 7, like user 2; the combined vacation
                // test lets user 4 sign step 1 through the client user signature API.
                db.SecurityUsers.Add(new SecurityUser { SecurityUserCode = 4, Name = "U2 branch 2", IsActive = true, ClientUserCode = 7 });
                db.SecurityUsers.Find(2).ClientUserCode = 7;
                // Each type carries one rule that a test trips: Annual refuses an employee with
                // punches in the period, Sick needs a replacement employee, Mission needs a
                // mission place.
                db.VacationTypes.AddRange(new VacationType { VacationCode = 1, Name = "Annual", CollectCode = 1, CantAddRequestForEmpHaveFingerPrint = true },
                    new VacationType { VacationCode = 2, Name = "Sick", ReplacementEmployeeRequired = true }, new VacationType { VacationCode = 3, Name = "Mission", IsMissionPlace = true });
                // From this 30, the combined vacation test expects 24 remaining after its 4 plus 2
                // days.
                db.VacationBalances.Add(new VacationBalance { EmployeeId = 100, VacationTypeId = 1, Year = 2025, Balance = 30 });
                // A punch on 3 March, inside the Annual request of 2 to 4 March that the last test
                // expects to be refused.
                db.AttendancePunches.Add(new AttendancePunch { EmployeeId = 100, PunchTime = Day.AddDays(-7) });
                // Templates of kinds 1 and 2; the vacation mail's subject is expected to be this
                // subject followed by the type name, "Vacation request Annual".
                foreach (var kind in new[] { 1, 2 })
                    db.EmailTemplates.Add(new EmailTemplate { EmailTemplateTypeCode = kind, Subject = "Vacation request", Body = "@Model.EmployeeName asks for @Model.VacationTypeName from @Model.FromDate", SubjectAppendCode = 4 });
            });
        }

        public void Dispose() => _factory.Dispose();

        void Seed(Action<WorkflowContext> seed) => _factory.Seed(seed);

        Task<HttpResponseMessage> Send(HttpMethod method, string url, object body = null, int actionBy = 1)
        {
            // A null body sends no content; anything else is serialised through Json.NET as UTF-8
            // JSON.
            var message = new HttpRequestMessage(method, url) { Content = body == null ? null : new StringContent(JToken.FromObject(body).ToString(), Encoding.UTF8, "application/json") };
            // Every call asks for mail and names its acting user, user 1 (employee 100) unless
            // given.
            message.Headers.Add("isSendMail", "true");
            message.Headers.Add("actionBy", actionBy.ToString());
            return _client.SendAsync(message);
        }

        async Task<JToken> Json(HttpMethod method, string url, object body = null, int actionBy = 1)
        {
            var response = await Send(method, url, body, actionBy);
            var text = await response.Content.ReadAsStringAsync();
            // The reply body becomes the failure message, so a refused call shows the program's
            // error.
            Assert.True(response.IsSuccessStatusCode, text);
            return JToken.Parse(text);
        }

        /// <summary>
        /// Permission(0, 2) is 08:00 to 10:00 on Day, 120 minutes of type 1 for employee 100.
        /// </summary>
        static object Permission(int hour, int hours) => new { EmployeeId = 100, PermissionTypeId = 1, FromDate = Day.AddHours(hour), ToDate = Day.AddHours(hour + hours) };

        [Fact]
        public async Task PermissionIsSavedSignedMailedCancelledAndDeleted()
        {
            const string Api = "/api/PermissionRequest", Sig = "/api/PermissionRequestSignature";
            Assert.Equal(HttpStatusCode.OK, (await Send(HttpMethod.Post, Api, Permission(0, 2))).StatusCode);
            // 09:00 to 11:00 overlaps the saved 08:00 to 10:00, so it is refused.
            var overlap = await Send(HttpMethod.Post, Api, Permission(1, 2));
            Assert.Equal(HttpStatusCode.BadRequest, overlap.StatusCode);
            Assert.Contains("another permission", await overlap.Content.ReadAsStringAsync());
            // 12:00 to 14:00 would bring the month to 240 minutes against 180; the check saves
            // nothing, as the count of 2 below shows.
            Assert.True((bool)await Json(HttpMethod.Post, Api + "/PermissionRequestIsOverloadBudget", Permission(4, 2)));
            // One hour at 12:00 brings the month to exactly 180 minutes and is accepted through
            // the list endpoint.
            await Json(HttpMethod.Post, Api + "/PostListPermissionRequest", new[] { Permission(4, 1) });

            var list = await Json(HttpMethod.Post, Api + "/SearchPermissionRequest", new { PagingRequest = new { PageNumber = 1, PageSize = 10 } });
            Assert.Equal(2, (int)list["count"]);
            // items[1] is the 120-minute request 1, so the newer request is listed first.
            Assert.Equal((120, "Personal"), ((int)list["items"][1]["minutes"], (string)list["items"][1]["permissionTypeName"]));
            var details = await Json(HttpMethod.Get, Api + "/GetDetails/1");
            // Request 1 waits on user 2 at turn 0, while HR's signature stays at turn 2 until step
            // 1 is signed.
            Assert.Equal("U2:0,U3:2", string.Join(",", details["signatures"].Select(s => $"{s["userName"]}:{s["turn"]}")));

            var waiting = await Json(HttpMethod.Post, Sig + "/GetRequestSignaturesByUser", new { SrchUserId = 2 }, 2);
            Assert.Equal(2, (int)waiting["count"]);
            // Both permissions wait on user 2; items[1] is again request 1.
            var first = (long)waiting["items"][1]["signatureId"];
            // User 3 may not sign a signature that belongs to user 2.
            Assert.Equal(HttpStatusCode.BadRequest, (await Send(HttpMethod.Post, Sig + "/SaveSignature", new { SignatureId = first, Approved = 1 }, 3)).StatusCode);
            await Json(HttpMethod.Post, Sig + "/SaveSignature", new { SignatureId = first, Approved = 1 }, 2);
            // Once user 2 signs, request 1 reaches HR, whose only waiting signature is items[0].
            var hr = (long)(await Json(HttpMethod.Post, Sig + "/GetRequestSignaturesByUser", new { SrchUserId = 3 }, 3))["items"][0]["signatureId"];
            await Json(HttpMethod.Post, Sig + "/SaveSignature", new { SignatureId = hr, Approved = 1 }, 3);
            Assert.Single(await Json(HttpMethod.Post, Sig + "/GetRequestHistory", new { SrchUserId = 3 }, 3));

            var mailFolder = Path.Combine(AppContext.BaseDirectory, "Mail");
            // The job that runs after HR approval is called on the service from a scope of the
            // program's container; it mails employee 100's user about request 1, the only request
            // HR approved.
            using (var scope = _factory.Services.CreateScope())
                scope.ServiceProvider.GetRequiredService<IPermissionRequestSignaturesAppService>().SendEmailToEmployeeAfterHrApproved();
            Assert.Contains(Directory.GetFiles(mailFolder).Select(File.ReadAllText), m => m.Contains("To: u1@example.com") && m.Contains("Permission request No. 1 is approved"));

            // An approved request cannot be deleted but can be cancelled, after which mainType
            // reads 1.
            Assert.Equal(HttpStatusCode.BadRequest, (await Send(HttpMethod.Delete, Api + "/1")).StatusCode);
            await Json(HttpMethod.Post, Api + "/CancelRequest?id=1");
            Assert.Equal(1, (int)(await Json(HttpMethod.Get, Api + "/1"))["mainType"]);
            // Request 2, still unsigned, is deleted; the search then accepts an empty body with no
            // paging.
            await Json(HttpMethod.Delete, Api + "/2");
            Assert.Equal(1, (int)(await Json(HttpMethod.Post, Api + "/SearchPermissionRequest", new { }))["count"]);
        }
    
        /// <summary>
        /// Each tuple is a vacation type and a first and last day as offsets from Day's date, both
        /// ends included: (1, 0, 3) is Annual from 10 to 13 March. No replacement employee is
        /// given.
        /// </summary>
        static object Vacation(params (int Type, int FromDay, int ToDay)[] lines)
            => new { EmployeeId = 100, ReplacementEmployeeCode = (int?)null, CombinedVacationsRequestDetails = lines.Select(l => new { VacationTypeId = l.Type, FromDate = Day.Date.AddDays(l.FromDay), ToDate = Day.Date.AddDays(l.ToDay) }) };

        [Fact]
        public async Task CombinedVacationIsSavedSignedByTheClientUserCancelledAndDeleted()
        {
            const string Api = "/api/CombinedVacationsRequest", Sig = "/api/ClientVacationsRequestSignature";
            var mailFolder = Path.Combine(AppContext.BaseDirectory, "Mail");
            // The Mail folder may already hold mails from other tests, so only the increase is
            // checked.
            var mailsBefore = Directory.Exists(mailFolder) ? Directory.GetFiles(mailFolder).Length : 0;
            Assert.Equal(100, (int)(await Json(HttpMethod.Get, Api + "/PrepareVacationRequest"))["vacationRequest"]["employeeId"]);
            // Annual on 10 to 13 March (Monday to Thursday, 4 days) and on 16 to 17 March (Sunday
            // and Monday, 2 days); neither touches a Friday or Saturday.
            await Json(HttpMethod.Post, Api, Vacation((1, 0, 3), (1, 6, 7)));
            // 12 March lies inside the first line.
            var overlap = await Send(HttpMethod.Post, Api, Vacation((1, 2, 2)));
            Assert.Contains("another vacation request in this period", await overlap.Content.ReadAsStringAsync());
            // Exactly one mail, to user 2 who signs first, for the saved request; the refused
            // request sends none.
            Assert.Equal(mailsBefore + 1, Directory.GetFiles(mailFolder).Length);
            Assert.Contains(Directory.GetFiles(mailFolder).Select(File.ReadAllText), m => m.Contains("To: u2@example.com") && m.Contains("Subject: Vacation request Annual"));

            var list = await Json(HttpMethod.Post, Api + "/SearchCombinedVacationRequest", new { });
            Assert.Equal("1:4,1:2", string.Join(",", list["items"][0]["combinedVacationsRequestDetails"].Select(l => $"{l["vacationTypeId"]}:{l["daysCount"]}")));
            var consumption = await Json(HttpMethod.Get, Api + "/GetVacationConsumption?employeeId=100&year=2025");
            // 30 minus the 4 and 2 days taken gives 24.
            Assert.Equal(24, (double)consumption["types"][0]["remaining"]);
            // 14 to 22 March holds two Fridays and two Saturdays (14, 15, 21 and 22), and no
            // holiday is seeded, giving 4.
            Assert.Equal("4", (await Json(HttpMethod.Get, Api + "/GetVacationDayOffAndHoliday?employeeId=100&fromDate=2025-03-14&toDate=2025-03-22")).ToString());

            // User 4 is not in the track but shares client user 7 with user 2, and so finds
            // request 1 among the client user's waiting signatures.
            var waiting = await Json(HttpMethod.Post, Sig + "/GetRequestSignatureByClientUser", new { SrchUserId = 4 }, 4);
            Assert.Equal(1, (int)waiting.Single()["unitNumber"]);
            // Signature 0 is step 1, signed by user 4 for the client user; signature 1 is HR's,
            // signed by user 3.
            var signatures = await Json(HttpMethod.Get, Sig + "/GetCombinedVacationsRequestSignature?unitNumber=1&branchId=1", null, 4);
            await Json(HttpMethod.Post, Sig + "/SaveSignature", new { SignatureId = (long)signatures[0]["signatureId"], Approved = 1 }, 4);
            await Json(HttpMethod.Post, Sig + "/SaveSignature", new { SignatureId = (long)signatures[1]["signatureId"], Approved = 1 }, 3);
            var details = await Json(HttpMethod.Get, Api + "/GetDetails/1");
            Assert.Equal((1, 1, false), ((int)details["departmentApproval"], (int)details["hrApproval"], (bool)details["canEdit"]));

            await Json(HttpMethod.Post, Api + "/CancelRequest?id=1");
            Assert.Equal(1, (int)(await Json(HttpMethod.Get, Api + "/1"))["mainType"]);
            // A day-long mission (request type 11, vacation type 3) on Monday 24 March and a
            // one-hour mission (request type 2, permission type 1) at 08:00 on 25 March, both at
            // Branch.
            await Json(HttpMethod.Post, "/api/MissionRequest", new { RequestTypeId = 11, EmployeeId = 100, TypeId = 3, MissionPlaceCode = 1, FromDate = Day.Date.AddDays(14), ToDate = Day.Date.AddDays(14) });
            await Json(HttpMethod.Post, "/api/MissionRequest", new { RequestTypeId = 2, EmployeeId = 100, TypeId = 1, MissionPlaceCode = 1, FromDate = Day.AddDays(15), ToDate = Day.AddDays(15).AddHours(1) });
            var missions = await Json(HttpMethod.Post, "/api/MissionRequest/SearchMissionRequest", new { });
            // The search lists both missions, the later-saved type 2 first.
            Assert.Equal("2:Branch,11:Branch", string.Join(",", missions["items"].Select(m => $"{m["requestTypeId"]}:{m["missionPlaceName"]}")));
            // Request 2 is the day-long mission, kept as a combined vacation request, as the count
            // falling back to 1 shows.
            await Json(HttpMethod.Delete, Api + "/2");
            Assert.Equal(1, (int)(await Json(HttpMethod.Post, Api + "/SearchCombinedVacationRequest", new { }))["count"]);
        }

        [Fact]
        public async Task VacationLinesAreSplitByMonthAndCheckedByTheirOwnTypes()
        {
            const string Api = "/api/CombinedVacationsRequest";
            // A Mission line for 10 March and a Sick line for 11 to 12 March; the error names the
            // Sick line's rule because no replacement is given, so each line is checked by its own
            // type.
            var sick = await Send(HttpMethod.Post, Api, Vacation((3, 0, 0), (2, 1, 2)));
            Assert.Contains("replacement employee is required", await sick.Content.ReadAsStringAsync());
            // Annual on 2 to 4 March covers the seeded 3 March punch.
            var punched = await Send(HttpMethod.Post, Api, Vacation((1, -8, -6)));
            Assert.Contains("the employee has fingerprints", await punched.Content.ReadAsStringAsync());

            // Annual from Saturday 29 March to Wednesday 2 April: March counts 30 and 31 (the 29th
            // is a day off) and April counts 1 and 2, giving 2 days in each month.
            await Json(HttpMethod.Post, Api, Vacation((1, 19, 23)));
            // The refused requests saved nothing, so this is request 1.
            var lines = (await Json(HttpMethod.Get, Api + "/1"))["combinedVacationsRequestDetails"];
            Assert.Equal("3/2025:2,4/2025:2", string.Join(",", lines.Select(l => $"{l["period"]}/{l["pYear"]}:{l["daysCount"]}")));
        }
    }
}

/*
 * Drives the recruitment endpoints of the running program over HTTP, with the acting user in an
 * actionBy header on each request. Each test gets a new factory and database. The constructor
 * seeds three users, two-step tracks for request types 14 and 5, two new-hire document types and
 * two conditions for position P1, and the factory is disposed after the test. Seed and Query reach
 * the database directly: to check what the endpoints stored and, in the new-hire test, to approve
 * signatures without the API. The tests address requests by code and expect the first request to
 * get code 1, with signatures 1 and 2.
 */
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.BasicData;
using DAL.Workflow.Entities.RecruitRequests;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json.Linq;
using SharedKernel.Global.Entities;
using System;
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
    /// The recruitment requests through the running program; both tracks are: the section
    /// manager (user 2), then the HR user 3. User 1 in section S1 creates the requests.
    /// </summary>
    public class RecruitTests : IDisposable
    {
        /// <summary>
        /// A new factory for each test, since xUnit builds the class anew for every test; Dispose
        /// releases it.
        /// </summary>
        readonly WorkflowApiFactory _factory = new WorkflowApiFactory();
        readonly HttpClient _client;

        public RecruitTests()
        {
            _client = _factory.CreateClient();
            // Opens a migrated scope and drops it at once, only for its effect on the database,
            // before the seed writes to it.
            _factory.MigratedScope().Dispose();
            Seed(db =>
            {
                db.WfRequestTypes.AddRange(new WfRequestType { RequestTypeId = 14 }, new WfRequestType { RequestTypeId = 5 });
                // Users 1, 2 and 3 belong to employees 100, 200 and 300, all at location 1. Users
                // 1 and 2 are in section S1 and user 3 in HR. Their user types are 5, 1 and 3, and
                // their groups 7, 8 and 7.
                foreach (var (code, section, type, group) in new[] { (1, "S1", 5, 7), (2, "S1", 1, 8), (3, "HR", 3, 7) })
                {
                    db.Employees.Add(new Employee { EmployeeCode = code * 100, Name = "E" + code, SectionCode = section, LocationCode = 1 });
                    db.SecurityUsers.Add(new SecurityUser { SecurityUserCode = code, SecurityGroupCode = group, Name = "U" + code, IsActive = true, EmployeeCode = code * 100, UserTypeCode = type });
                }
                // Track 1 serves request type 14 and track 2 type 5. Both start with a step for
                // user type 1, which only user 2 has, then a step for user 3 by id. Employee 100
                // (user 1) is bound to both.
                foreach (var (track, requestType) in new[] { (1, 14), (2, 5) })
                {
                    var t = new WfTrack { TrackId = track, RequestTypeId = requestType };
                    t.WfTrackDetails.Add(new WfTrackDetail { StepNumber = 1, UserTypeId = 1 });
                    t.WfTrackDetails.Add(new WfTrackDetail { StepNumber = 2, UserTypeId = 3, UserId = 3 });
                    db.WfTracks.Add(t);
                    db.WfEmployeeTracks.Add(new WfEmployeeTrack { EmployeeCode = 100, RequestTypeId = requestType, TrackId = track });
                }
                // Both document types are offered in the new-hire form; only the passport is
                // mandatory.
                db.DocumentsTypes.AddRange(new DocumentsTypes { DocumentTypeCode = 1, Name = "Passport", Arabic_Name = "P", ShowInNewHireRequest = true, MandatoryInNewHireRequest = true },
                    new DocumentsTypes { DocumentTypeCode = 2, Name = "Degree", Arabic_Name = "D", ShowInNewHireRequest = true });
                db.Conditions.AddRange(new Condition { ConditionCode = 1, Name = "Licence" }, new Condition { ConditionCode = 2, Name = "English" });
                // Both conditions belong to P1, so a new-hire request for P1 lists two.
                db.PositionConditions.AddRange(new PositionCondition { PositionCode = "P1", ConditionCode = 1 }, new PositionCondition { PositionCode = "P1", ConditionCode = 2 });
            });
        }

        public void Dispose() => _factory.Dispose();

        void Seed(Action<WorkflowContext> seed) => _factory.Seed(seed);

        T Query<T>(Func<WorkflowContext, T> query) => _factory.Query(query);

        /// <summary>
        /// Sets the actionBy header to the user code. When a body is given, it is sent as JSON
        /// serialized with the anonymous object's property names as written.
        /// </summary>
        Task<HttpResponseMessage> Send(int user, HttpMethod method, string url, object body = null)
        {
            var message = new HttpRequestMessage(method, url);
            message.Headers.Add("actionBy", user.ToString());
            if (body != null)
                message.Content = new StringContent(JObject.FromObject(body).ToString(), Encoding.UTF8, "application/json");
            return _client.SendAsync(message);
        }

        /// <summary>
        /// Reduces a response to its status name, such as "OK", "BadRequest" or "Conflict", for
        /// compact comparison.
        /// </summary>
        async Task<string> Status(Task<HttpResponseMessage> response) => (await response).StatusCode.ToString();

        /// <summary>
        /// Lists one new-employees request's signatures in step order as user:turn:approved, e.g.
        /// "2:0:0,3:2:0".
        /// </summary>
        string Signers(int code) => string.Join(",", Query(db => db.NewEmployeesRequestSignatures.Where(p => p.NewEmployeesRequestCode == code)
            .OrderBy(p => p.StepNumber).Select(p => $"{p.UserCode}:{p.Turn}:{p.Approved}").ToList()));

        const string NewEmployees = "/api/NewEmployeesRequest", Signatures = "/api/NewEmplyeesRequestSignature", NewHire = "/api/NewHireRequest";

        [Fact]
        public async Task NewEmployeesRequestIsEditedBeforeActionAndSignedToApproval()
        {
            var request = new { sectionCode = "S1", positionCode = "P1", numberOfEmployees = 2, requestDate = DateTime.Today };
            Assert.Equal("OK", await Status(Send(1, HttpMethod.Post, NewEmployees, request)));
            Assert.Equal(1, (int)JObject.Parse(await (await Send(1, HttpMethod.Post, NewEmployees + "/SearchNewEmployeesRequest", new { srchUserId = 1 })).Content.ReadAsStringAsync())["count"]);
            // After creation the first signer, user 2, is at turn 0 and user 3 at turn 2, both
            // unapproved.
            Assert.Equal("2:0:0,3:2:0", Signers(1));

            // Only the creator may edit: the same body sent by user 2 is refused.
            Assert.Equal("BadRequest", await Status(Send(2, HttpMethod.Put, NewEmployees + "/1", request)));
            Assert.Equal("OK", await Status(Send(1, HttpMethod.Put, NewEmployees + "/1", new { sectionCode = "S1", numberOfEmployees = 3, requestDate = DateTime.Today })));
            // A Tuple is built because a tuple literal cannot appear in the expression tree EF
            // translates; ToValueTuple then compares it with (3, 1). The edit stored 3 employees
            // and set ModifiedBy to user 1.
            Assert.Equal((3, 1), Query(db => db.NewEmployeesRequests.Select(p => new Tuple<int, int?>(p.NumberOfEmployees, p.ModifiedBy)).Single()).ToValueTuple());

            // User 3's step 2 cannot be signed before user 2's step 1.
            Assert.Equal("BadRequest", await Status(Send(3, HttpMethod.Post, Signatures + "/SaveSignature", new { newEmployeesRequestSignatureCode = 2, approved = 1 })));
            Assert.Equal("OK", await Status(Send(2, HttpMethod.Post, Signatures + "/SaveSignature", new { newEmployeesRequestSignatureCode = 1, approved = 1 })));
            // After user 2 approves, his row is at turn 1 and approved 1, and user 3's row moves
            // from turn 2 to turn 0.
            Assert.Equal("2:1:1,3:0:0", Signers(1));
            // Now that it is his turn, user 3's pending list holds request 1.
            var pending = JObject.Parse(await (await Send(3, HttpMethod.Post, Signatures + "/GetRequestSignaturesByUser", new { srchUserId = 3 })).Content.ReadAsStringAsync());
            Assert.Equal(1, (int)pending["items"][0]["newEmployeesRequestCode"]);
            Assert.Equal("U2", (string)JArray.Parse(await (await Send(3, HttpMethod.Get, Signatures + "/GetNewEmployeesRequestSignatures/1")).Content.ReadAsStringAsync())[0]["userName"]);
            // Once a signature is given, the creator can no longer edit, and a delete answers
            // Conflict.
            Assert.Equal("BadRequest", await Status(Send(1, HttpMethod.Put, NewEmployees + "/1", request)));
            Assert.Equal("Conflict", await Status(Send(1, HttpMethod.Delete, NewEmployees + "/1")));

            Assert.Equal("OK", await Status(Send(3, HttpMethod.Post, Signatures + "/SaveSignature", new { newEmployeesRequestSignatureCode = 2, approved = 1 })));
            // The last approval sets the request's MainType to 2.
            Assert.Equal(2, Query(db => db.NewEmployeesRequests.Single().MainType));
        }

        [Fact]
        public async Task NewEmployeesRequestIsRejectedCancelledOrDeleted()
        {
            // Three requests get codes 1 to 3, and request 1's signatures are codes 1 and 2; the
            // create responses are not checked.
            for (var i = 0; i < 3; i++)
                await Send(1, HttpMethod.Post, NewEmployees, new { sectionCode = "S1", numberOfEmployees = 1, requestDate = DateTime.Today });
            // User 2 rejects request 1 (approved = 2).
            Assert.Equal("OK", await Status(Send(2, HttpMethod.Post, Signatures + "/SaveSignature", new { newEmployeesRequestSignatureCode = 1, approved = 2 })));
            // Cancelling is refused for anyone but the creator.
            Assert.Equal("BadRequest", await Status(Send(2, HttpMethod.Post, NewEmployees + "/CancelRequest?id=2")));
            Assert.Equal("OK", await Status(Send(1, HttpMethod.Post, NewEmployees + "/CancelRequest?id=2")));
            Assert.Equal("OK", await Status(Send(1, HttpMethod.Delete, NewEmployees + "/3")));
            Assert.Equal("NotFound", await Status(Send(1, HttpMethod.Get, NewEmployees + "/3")));
            // The two remaining requests show MainType 3 for the rejected one and 4 for the
            // cancelled one.
            Assert.Equal("3,4", string.Join(",", Query(db => db.NewEmployeesRequests.OrderBy(p => p.NewEmployeesRequestCode).Select(p => p.MainType).ToList())));
            // Signature 2 is user 3's step on the rejected request 1, and it can no longer be
            // signed.
            Assert.Equal("BadRequest", await Status(Send(3, HttpMethod.Post, Signatures + "/SaveSignature", new { newEmployeesRequestSignatureCode = 2, approved = 1 })));
        }

        [Fact]
        public async Task UsersAreFoundByTheirGroup()
        {
            // Sent without an actionBy header. Group 7 holds users 1 and 3; user 1, passed as
            // userCode, is left out, leaving 3.
            var users = JArray.Parse(await _client.GetStringAsync(NewEmployees + "/FindUsersByGroup?locationCode=1&userCode=1&groupCode=7"));
            Assert.Equal("3", string.Join(",", users.Select(p => (int)p["securityUserCode"])));
            var staff = JArray.Parse(await (await Send(1, HttpMethod.Post, NewEmployees + "/GetBranchStaffReplacementData", new { locationCode = 1, sectionCode = "S1" })).Content.ReadAsStringAsync());
            // The staff of location 1 and section S1 are employees 100 and 200; 300 is in HR.
            Assert.Equal("100,200", string.Join(",", staff.Select(p => (int)p["employeeCode"])));
        }

        [Fact]
        public async Task NewHireIsPreparedSavedShownAndOnboardedOnceApproved()
        {
            // Preparing a new hire picks track 2, the one for request type 5, and offers both
            // document types.
            var prepared = JObject.Parse(await (await Send(1, HttpMethod.Get, NewHire + "/GetNewHireRequestPrepareSave?locationCode=1")).Content.ReadAsStringAsync());
            Assert.Equal((2, 2), ((int)prepared["trackCode"], prepared["newHireRequestDocuments"].Count()));
            var hire = new { name = "Sam", positionCode = "P1", sectionCode = "S1", locationCode = 1, newHireRequestConditions = new[] { new { conditionCode = 1, isAvailable = true } },
                newHireRequestDocuments = new[] { new { documentTypeCode = 2, fileName = "degree.pdf" } } };
            // This body attaches only the optional degree and leaves out the mandatory passport,
            // so it is refused. The next post differs only by sending the passport.
            Assert.Equal("BadRequest", await Status(Send(1, HttpMethod.Post, NewHire, hire)));
            Assert.Equal("OK", await Status(Send(1, HttpMethod.Post, NewHire, new { hire.name, hire.positionCode, hire.sectionCode, hire.locationCode, hire.newHireRequestConditions,
                newHireRequestDocuments = new[] { new { documentTypeCode = 1, fileName = "passport.pdf" } } })));
            // The edit renames the hire to Samuel and sends a new passport file.
            Assert.Equal("OK", await Status(Send(1, HttpMethod.Put, NewHire + "/1", new { name = "Samuel", hire.positionCode, hire.sectionCode, hire.locationCode, hire.newHireRequestConditions,
                newHireRequestDocuments = new[] { new { documentTypeCode = 1, fileName = "passport2.pdf" } } })));

            var details = JObject.Parse(await (await Send(1, HttpMethod.Get, NewHire + "/GetDetails/1?locationCode=1")).Content.ReadAsStringAsync());
            // The edit's single file replaces the stored document rather than being added to it,
            // and modifiedBy records user 1.
            Assert.Equal(("Samuel", 1, "passport2.pdf"), ((string)details["name"], (int)details["modifiedBy"], (string)details["newHireRequestDocuments"].Single()["fileName"]));
            // The condition sent as available shows True; P1's other condition, which was not
            // sent, shows False.
            Assert.Equal("True,False", string.Join(",", details["newHireRequestConditions"].Select(p => (bool)p["isAvailable"])));
            // The signers are users 2 and 3, the steps of track 2.
            Assert.Equal("2,3", string.Join(",", details["newHireRequestSignatures"].Select(p => (int)p["userCode"])));

            // Onboarding is refused while the signatures are unapproved.
            Assert.Equal("BadRequest", await Status(Send(1, HttpMethod.Post, NewHire + "/OnboardingActuallyEmployee?id=1")));
            // Approves every signature straight in the database, bypassing the signature
            // endpoints.
            Seed(db => db.NewHireRequestSignatures.ToList().ForEach(p => p.Approved = 1));
            Assert.Equal("OK", await Status(Send(1, HttpMethod.Post, NewHire + "/OnboardingActuallyEmployee?id=1")));
            // A second onboarding of the same request answers Conflict.
            Assert.Equal("Conflict", await Status(Send(1, HttpMethod.Post, NewHire + "/OnboardingActuallyEmployee?id=1")));
            // Onboarding wrote the new employee's code onto the request; that employee row carries
            // the request's name and section.
            var employeeCode = Query(db => db.NewHireRequests.Single().EmployeeCode);
            Assert.Equal(("Samuel", "S1"), Query(db => db.Employees.Where(p => p.EmployeeCode == employeeCode).Select(p => new Tuple<string, string>(p.Name, p.SectionCode)).Single()).ToValueTuple());
        }
    }
}

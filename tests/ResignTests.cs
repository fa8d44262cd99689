/*
 * Tests resignation requests, their signature chain and the disclaimer that follows approval. Most
 * tests go over HTTP with the acting user in an actionBy header; two call the disclaimer
 * repository through IUnitOfWork directly. Each test has its own factory and database. The
 * constructor seeds four users in section S1, a resignation reason, three tracks, and
 * configuration that adds a disclaimer once a resignation is approved and requires every user to
 * approve. Send checks each response's status and returns parsed JSON, while Signers and Query
 * read back the stored signatures and approvals.
 */
using BLL.Workflow._IAppServices;
using DAL.Workflow;
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.AdministrativeRequests;
using DAL.Workflow.Entities.AttendanceRequests;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.TestHost;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json.Linq;
using SharedKernel.Global.Entities;
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;
using Xunit;
using SecurityUser = DAL.Workflow.Entities.SecurityUser;

namespace Workflow.Tests
{
    /// <summary>
    /// Resignations, their signatures and the disclaimers through the running program. Employee
    /// 100 (user 1, section S1) resigns on track 1: the section manager (user 2), then user 3;
    /// his disclaimer track 2 is user 3, then user 4.
    /// </summary>
    public class ResignTests : IDisposable
    {
        /// <summary>
        /// A new factory for each test, released by Dispose.
        /// </summary>
        readonly WorkflowApiFactory _factory = new WorkflowApiFactory();
        readonly HttpClient _client;

        public ResignTests()
        {
            _client = _factory.CreateClient();
            // Sends a throwaway request and waits for it before seeding; the response is not used.
            _client.GetAsync("/api/none").Wait();
            Seed(db =>
            {
                db.WfRequestTypes.AddRange(new WfRequestType { RequestTypeId = 7, RequestTypeNameEn = "Resignation" }, new WfRequestType { RequestTypeId = 11, RequestTypeNameEn = "Vacation" });
                // Users 1 to 4 belong to employees 100 to 400 and have user types 5, 1, 3 and 3.
                foreach (var (code, type) in new[] { (1, 5), (2, 1), (3, 3), (4, 3) })
                {
                    db.Employees.Add(new Employee { EmployeeCode = code * 100, Name = "E" + code, SectionCode = "S1" });
                    db.SecurityUsers.Add(new SecurityUser { SecurityUserCode = code, Name = "U" + code, IsActive = true, EmployeeCode = code * 100, UserTypeCode = type });
                }
                db.ResignationReasons.Add(new ResignationReason { ResignationReasonCode = 1, Name = "Moving" });
                // A 0 in a user list becomes a step for user type 1 with UserId 0, a type only
                // user 2 has. Other entries become type-3 steps for that user id. Steps are
                // numbered from 1 in list order. Track 1 is for resignations (type 7); tracks 2
                // and 3 use type 17, and only track 3 is unordered.
                foreach (var (track, type, users) in new[] { (1, 7, new[] { 0, 3 }), (2, 17, new[] { 3, 4 }), (3, 17, new[] { 3, 3, 4 }) })
                {
                    var wfTrack = new WfTrack { TrackId = track, RequestTypeId = type, IsOrdered = track != 3 };
                    foreach (var user in users)
                        wfTrack.WfTrackDetails.Add(new WfTrackDetail { StepNumber = wfTrack.WfTrackDetails.Count + 1, UserTypeId = user == 0 ? 1 : 3, UserId = user });
                    db.WfTracks.Add(wfTrack);
                }
                // Employee 100 resigns on track 1, and his type-17 disclaimers use track 2.
                db.WfEmployeeTracks.AddRange(new WfEmployeeTrack { EmployeeCode = 100, RequestTypeId = 7, TrackId = 1 }, new WfEmployeeTrack { EmployeeCode = 100, RequestTypeId = 17, TrackId = 2 });
                // With the first key set, approving a resignation creates its disclaimer
                // signatures, as the second test checks.
                db.ConfigParameters.AddRange(new ConfigParameter { ConfigKey = ConfigParametersKeys.WFAddDisclaimerRequestAfterResignationApproval, ConfigValue = "true" },
                    new ConfigParameter { ConfigKey = ConfigParametersKeys.WFAllUserMustApprove, ConfigValue = "true" },
                    new ConfigParameter { ConfigKey = ConfigParametersKeys.WFAllowDoMultiSignatureForSameRequest, ConfigValue = "false" });
            });
        }

        public void Dispose() => _factory.Dispose();

        void Seed(Action<WorkflowContext> seed) => _factory.Seed(seed);

        T Query<T>(Func<WorkflowContext, T> query) => _factory.Query(query);

        /// <summary>
        /// Asserts the expected status, with the response body as the failure message so a refusal
        /// shows its reason. Returns parsed JSON when the body starts with { or [, otherwise the
        /// raw text, which converts implicitly to a JToken string value.
        /// </summary>
        async Task<JToken> Send(int actionBy, HttpMethod method, string url, object body = null, HttpStatusCode expected = HttpStatusCode.OK)
        {
            var message = new HttpRequestMessage(method, url) { Content = body == null ? null : LookupTests.Json(body) };
            message.Headers.Add("actionBy", actionBy.ToString());
            var response = await _client.SendAsync(message);
            var text = await response.Content.ReadAsStringAsync();
            Assert.True(expected == response.StatusCode, text);
            return text.StartsWith("{") || text.StartsWith("[") ? JToken.Parse(text) : text;
        }

        /// <summary>
        /// All disclaimer signatures, in code order, as user:turn:approved.
        /// </summary>
        string Signers() => string.Join(",", Query(db => db.DisclaimerRequestSignatures.OrderBy(p => p.DisclaimerRequestSignatureCode).Select(p => $"{p.UserCode}:{p.Turn}:{p.Approved}").ToList()));

        /// <summary>A resignation of employee 100 already approved, with the disclaimer signatures of the users given.</summary>
        void SeedDisclaimer(int track, params (int User, int Turn, byte Approved)[] signatures) => Seed(db =>
        {
            // Resignation 50 is approved (DepartmentApproval 1), and its disclaimer is still open
            // (0) on the given track.
            db.ResignationRequests.Add(new ResignationRequest { ResignationRequestCode = 50, EmployeeCode = 100, ResignationReasonCode = 1, TrackCode = 1, MainType = 1, DepartmentApproval = 1, DisclaimerDepartmentApproval = 0, DisclaimerTrackCode = track });
            // Step numbers come from the rows already added to the context in this seed, so the
            // signatures take steps 1, 2, 3 in the order given.
            foreach (var (user, turn, approved) in signatures)
                db.DisclaimerRequestSignatures.Add(new DisclaimerRequestSignature { RequestCode = 50, RequestTypeId = 7, StepNumber = db.DisclaimerRequestSignatures.Local.Count + 1, UserCode = user, Turn = turn, Approved = approved });
        });

        [Fact]
        public async Task ResignationIsCreatedSearchedShownEditedCancelledAndDeleted()
        {
            const string api = "/api/ResignationRequest";
            // A request without ResignationDate is refused.
            await Send(1, HttpMethod.Post, api, new { ResignationReasonCode = 1 }, HttpStatusCode.BadRequest);
            await Send(1, HttpMethod.Post, api, new { ResignationDate = DateTime.Today, ResignationReasonCode = 1, Comment = "c" });
            // This third post differs from the accepted one only by leaving out the comment, and
            // it is refused.
            await Send(1, HttpMethod.Post, api, new { ResignationDate = DateTime.Today, ResignationReasonCode = 1 }, HttpStatusCode.BadRequest);

            var found = await Send(1, HttpMethod.Post, api + "/SearchResignationRequest", new { SrchUserId = 1 });
            // The search row carries the employee's name, the reason's name and the approval
            // status "Pending".
            Assert.Equal((1, "E1", "Moving", "Pending"), ((int)found["count"], (string)found["items"][0]["employeeName"], (string)found["items"][0]["resignationReasonName"], (string)found["items"][0]["departmentApprovalName"]));
            int id = (int)found["items"][0]["resignationRequestCode"];
            Assert.Equal(100, (int)(await Send(1, HttpMethod.Get, $"{api}/{id}"))["employeeCode"]);
            // The manager step (user 2) is current at turn 0, and user 3 waits at turn 2.
            Assert.Equal("U2:0,U3:2", string.Join(",", (await Send(1, HttpMethod.Get, $"{api}/GetFullDetails/{id}"))["signatures"].Select(p => $"{p["userName"]}:{p["turn"]}")));
            // For user 2, GetDetails carries the code of his own signature row.
            Assert.Equal(Query(db => db.ResignationRequestSignatures.Single(p => p.UserCode == 2).ResignationRequestSignatureCode), (int)(await Send(2, HttpMethod.Get, $"{api}/GetDetails/{id}"))["signatureCode"]);

            await Send(1, HttpMethod.Put, $"{api}/{id}", new { ResignationDate = DateTime.Today, ResignationReasonCode = 1, Comment = "edited" });
            // Only the creator's edit is stored; the same edit from user 2 is refused.
            await Send(2, HttpMethod.Put, $"{api}/{id}", new { ResignationDate = DateTime.Today, ResignationReasonCode = 1 }, HttpStatusCode.BadRequest);
            Assert.Equal("edited", Query(db => db.ResignationRequests.Single().Comment));

            await Send(1, HttpMethod.Post, $"{api}/CancelRequest?id={id}");
            // Cancelling sets MainType to 2.
            Assert.Equal(2, Query(db => db.ResignationRequests.Single().MainType));
            await Send(1, HttpMethod.Delete, $"{api}/{id}");
            // Deleting removes the request together with all its signatures.
            Assert.Equal(0, Query(db => db.ResignationRequests.Count() + db.ResignationRequestSignatures.Count()));
        }

        [Fact]
        public async Task ApprovedResignationGoesToItsDisclaimerWhoseRefusalRefusesIt()
        {
            const string api = "/api/ResignationRequestSignature";
            await Send(1, HttpMethod.Post, "/api/ResignationRequest", new { ResignationDate = DateTime.Today, ResignationReasonCode = 1 });
            var mine = await Send(2, HttpMethod.Post, api + "/GetRequestSignaturesByUser", new { SrchUserId = 2 });
            // The signature and request codes come from user 2's pending list; user 3's signature
            // is expected to have the next code, first + 1.
            int first = (int)mine["items"][0]["resignationRequestSignatureCode"], id = (int)mine["items"][0]["resignationRequestCode"];
            Assert.Equal("U2", (string)(await Send(2, HttpMethod.Get, $"{api}/GetSignatureById/{first}"))["userName"]);
            // User 3 cannot sign before user 2.
            await Send(3, HttpMethod.Post, api + "/SaveSignature", new { ResignationRequestSignatureCode = first + 1, Approved = 1 }, HttpStatusCode.BadRequest);

            await Send(2, HttpMethod.Post, api + "/SaveSignature", new { ResignationRequestSignatureCode = first, Approved = 1 });
            await Send(3, HttpMethod.Post, api + "/SaveSignature", new { ResignationRequestSignatureCode = first + 1, Approved = 1 });
            // Both signatures end approved (1) at turn 1.
            Assert.Equal("1:1,1:1", string.Join(",", (await Send(1, HttpMethod.Get, $"{api}/GetResignationRequestsSignatures/{id}")).Select(p => $"{p["approved"]}:{p["turn"]}")));
            Assert.Equal(1, (int)(await Send(2, HttpMethod.Post, api + "/GetRequestHistory", new { SrchUserId = 2 }))["count"]);
            var request = Query(db => db.ResignationRequests.Single());
            // The resignation is approved, and its disclaimer is open at 0.
            Assert.Equal((1, (byte?)0), (request.DepartmentApproval, request.DisclaimerDepartmentApproval));
            // The approval created track 2's disclaimer signatures: user 3 current at turn 0, user
            // 4 waiting at turn 2.
            Assert.Equal("3:0:0,4:2:0", Signers());

            const string disclaimer = "/api/DisclaimerRequestSignature";
            var waiting = await Send(3, HttpMethod.Post, disclaimer + "/GetDisclaimerRequestSignaturesByUser", new { SrchUserId = 3, DeptPending = true, SignaturePending = true });
            // The pending row names the employee and "Resignation", the name of request type 7.
            Assert.Equal((1, "E1", "Resignation"), ((int)waiting["count"], (string)waiting["items"][0]["employeeName"], (string)waiting["items"][0]["requestTypeName"]));
            int sign = (int)waiting["items"][0]["disclaimerRequestSignatureCode"];
            Assert.Equal("U3", (string)(await Send(3, HttpMethod.Get, $"{disclaimer}/GetDisclaimerSignatureById/{sign}"))["userName"]);
            await Send(3, HttpMethod.Post, disclaimer + "/SaveDisclaimerSignature", new { DisclaimerRequestSignatureCode = sign, Approved = 1 });
            // After user 3 approves, his row is done and user 4 moves to turn 0; the list is
            // fetched by the resignation's code.
            Assert.Equal("3:1:1,4:0:0", string.Join(",", (await Send(3, HttpMethod.Get, $"{disclaimer}/GetDisclaimerRequestsSignatures/{id}")).Select(p => $"{p["userCode"]}:{p["turn"]}:{p["approved"]}")));
            // User 4 refuses (2), and the refusal is carried to the resignation's
            // DisclaimerDepartmentApproval.
            await Send(4, HttpMethod.Post, disclaimer + "/SaveDisclaimerSignature", new { DisclaimerRequestSignatureCode = sign + 1, Approved = 2 });
            Assert.Equal((byte?)2, Query(db => db.ResignationRequests.Single().DisclaimerDepartmentApproval));
        }

        [Fact]
        public async Task RefusedVacationDisclaimerRefusesEveryRowOfTheVacation()
        {
            Seed(db =>
            {
                db.Set<VacationType>().Add(new VacationType { VacationCode = 1 });
                // Both vacation rows share UnitNumber 900. The disclaimer signature uses 900 as
                // its RequestCode with request type 11.
                db.VacationRequests.AddRange(new VacationRequest { VacationTypeId = 1, UnitNumber = 900, EmployeeId = 100, DepartmentApproval = 1, DisclaimerDepartmentApproval = 0, DisclaimerTrackCode = 2 },
                    new VacationRequest { VacationTypeId = 1, UnitNumber = 900, EmployeeId = 100, DepartmentApproval = 1, DisclaimerDepartmentApproval = 0, DisclaimerTrackCode = 2 });
                db.DisclaimerRequestSignatures.Add(new DisclaimerRequestSignature { DisclaimerRequestSignatureCode = 5, RequestCode = 900, RequestTypeId = 11, StepNumber = 1, UserCode = 3 });
            });
            // The vacation data for the disclaimer comes with the name of employee 100.
            Assert.Equal("E1", (string)(await Send(3, HttpMethod.Get, "/api/DisclaimerRequestSignature/GetVacDataForDisclaimer?requestId=900&id=5"))["employeeName"]);
            await Send(3, HttpMethod.Post, "/api/DisclaimerRequestSignature/SaveDisclaimerSignature", new { DisclaimerRequestSignatureCode = 5, Approved = 2 });
            // The refusal reaches both rows with that unit number, not just one.
            Assert.All(Query(db => db.VacationRequests.ToList()), p => Assert.Equal((byte?)2, p.DisclaimerDepartmentApproval));
        }

        [Fact]
        public async Task UnorderedDisclaimerClosesWhenItsLastUserSignsAllHisSteps()
        {
            // On the unordered track 3, user 3 has two pending steps and user 4 has already
            // approved.
            SeedDisclaimer(3, (3, 0, 0), (3, 0, 0), (4, 1, 1));
            await Send(3, HttpMethod.Post, "/api/DisclaimerRequestSignature/SaveDisclaimerSignature", new { DisclaimerRequestSignatureCode = 1, Approved = 1 });
            // Signing one of user 3's steps also signs his other one. With every row approved, the
            // disclaimer closes as approved.
            Assert.Equal("3:1:1,3:1:1,4:1:1", Signers());
            Assert.Equal((byte?)1, Query(db => db.ResignationRequests.Single().DisclaimerDepartmentApproval));
        }

        [Fact]
        public void OrderedDisclaimerNamesTheNextUserOfTheNextSignature()
        {
            // User 3's first step is current; his second step and user 4's step wait at turn 2.
            SeedDisclaimer(3, (3, 0, 0), (3, 2, 0), (4, 2, 0));
            // The track is made ordered only after the signatures are seeded.
            Seed(db => db.WfTracks.Find(3).IsOrdered = true);
            using var scope = _factory.Services.CreateScope();
            var unitOfWork = scope.ServiceProvider.GetRequiredService<IUnitOfWork>();
            // Calls the repository directly; the next user to sign is returned, and the next
            // signature's code comes out through nextSignId.
            int nextUser = unitOfWork.DisclaimerRequestSignatureRepo.SaveDisclaimerSignatures(new DisclaimerRequestSignature { DisclaimerRequestSignatureCode = 1, RequestCode = 50, RequestTypeId = 7, UserCode = 3, Turn = 1, Approved = 1 }, out long nextSignId);
            unitOfWork.Commit();
            // The next user is 4, and the next signature is code 3, user 4's row.
            Assert.Equal((4, 3L), (nextUser, nextSignId));
            // User 3's second step is signed along with the first, and user 4's row becomes
            // current.
            Assert.Equal("3:1:1,3:1:1,4:0:0", Signers());
        }

        [Fact]
        public void ResetAndInactiveEmployeeSignaturesRefuseTheVacationOfTheirUnitNumber()
        {
            Seed(db =>
            {
                db.Set<VacationType>().Add(new VacationType { VacationCode = 1 });
                // Row ids and unit numbers differ on purpose: id 1 has unit 900, id 900 has unit
                // 901, id 2 has unit 902. This shows whether request codes are matched against the
                // unit number or the id.
                db.VacationRequests.AddRange(new VacationRequest { VacationTypeId = 1, VacationRequestId = 1, UnitNumber = 900, DisclaimerDepartmentApproval = 0 }, new VacationRequest { VacationTypeId = 1, VacationRequestId = 900, UnitNumber = 901, DisclaimerDepartmentApproval = 0 },
                    new VacationRequest { VacationTypeId = 1, VacationRequestId = 2, UnitNumber = 902, DisclaimerDepartmentApproval = 0 });
                db.DisclaimerRequestSignatures.Add(new DisclaimerRequestSignature { DisclaimerRequestSignatureCode = 1, RequestCode = 900, RequestTypeId = 11, UserCode = 3, Turn = 1, Approved = 1 });
            });
            using var scope = _factory.Services.CreateScope();
            var repo = scope.ServiceProvider.GetRequiredService<IUnitOfWork>().DisclaimerRequestSignatureRepo;
            repo.SaveDisclaimerRequestSignatures(new DisclaimerRequestSignature { DisclaimerRequestSignatureCode = 1, RequestCode = 900, RequestTypeId = 11, UserCode = 3 }, 0, 1, DateTime.Today, 3);
            repo.UpdateDisclaimerRequestSignaturesForNotActiveEmps(new DisclaimerRequestSignature { RequestCode = 902, RequestTypeId = 11 });
            // Resolves the unit of work again from the same scope. The test expects its Commit to
            // save the changes both repository calls made.
            scope.ServiceProvider.GetRequiredService<IUnitOfWork>().Commit();
            // Matching is by unit number: unit 900 (id 1) and unit 902 are refused with 2, while
            // unit 901, whose id is 900, stays 0.
            Assert.Equal("900:2,901:0,902:2", string.Join(",", Query(db => db.VacationRequests.OrderBy(p => p.UnitNumber).Select(p => $"{p.UnitNumber}:{p.DisclaimerDepartmentApproval}").ToList())));
        }
    }
}

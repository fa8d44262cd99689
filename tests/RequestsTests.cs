/*
 * Drives each request type's API through an HTTP client on a WorkflowApiFactory and checks the
 * outcome both in the JSON replies and directly in the WorkflowContext. The constructor seeds
 * three employees and their users; each test then seeds a one-step track with Track, posts a body
 * built by Request, and follows up with search, read, edit, sign or delete calls. Json wraps Send,
 * fails the test on any non-success status and parses the reply. Sign and other Seed calls change
 * signatures in the database between HTTP calls to switch the engine's rules.
 */
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.AdministrativeRequests;
using DAL.Workflow.Entities.RecruitRequests;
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
    /// The request types on the master-request engine through the running program: user 1
    /// (employee 100 of section S1) asks, the manager of S1 (user 2) signs.
    /// </summary>
    public class RequestsTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new class instance for every test, so each test gets its own factory and
        /// the seeded data never leaks between tests.
        /// </summary>
        readonly WorkflowApiFactory _factory = new WorkflowApiFactory();
        readonly HttpClient _client;

        public RequestsTests()
        {
            _client = _factory.CreateClient();
            // The reply to this first request is never checked, and it runs before Seed and before
            // the actionBy header is set.
            _client.GetAsync("/api/none").Wait();
            // The header is added to the client's defaults, so every later request in the test
            // carries it.
            _client.DefaultRequestHeaders.Add("actionBy", "1");
            Seed(db =>
            {
                // Gives employees 100, 200 and 300 with users 1, 2 and 3. Users 2 and 3 have user
                // type 1, the type that Track's single step asks for, so user 2 signs for section
                // S1 and user 3 for section S2; user 1 has type 5 and is never picked as a signer.
                foreach (var (code, section, type) in new[] { (1, "S1", 5), (2, "S1", 1), (3, "S2", 1) })
                {
                    db.Employees.Add(new Employee { EmployeeCode = code * 100, Name = "E" + code, SectionCode = section });
                    db.SecurityUsers.Add(new SecurityUser { SecurityUserCode = code, SecurityGroupCode = code, Name = "U" + code, Email = $"u{code}@example.com", IsActive = true, EmployeeCode = code * 100, UserTypeCode = type });
                }
            });
        }

        /// <summary>
        /// Runs after every test because xUnit disposes each test-class instance.
        /// </summary>
        public void Dispose() => _factory.Dispose();

        /// <summary>
        /// All database writes in the tests go through this lambda, including edits that change
        /// engine state between HTTP calls.
        /// </summary>
        void Seed(Action<WorkflowContext> seed) => _factory.Seed(seed);

        /// <summary>
        /// Reads the database directly, so assertions do not depend on what the API chooses to
        /// return.
        /// </summary>
        T Query<T>(Func<WorkflowContext, T> query) => _factory.Query(query);

        /// <summary>A one-step track (the section manager signs) of the request type, the track of employee 100.</summary>
        void Track(int requestTypeId, int? otherTypeCode = null) => Seed(db =>
        {
            // The track is linked through its navigation property rather than an id, so the
            // employee track and the track are saved together in a single Seed call.
            var track = new WfTrack { RequestTypeId = requestTypeId };
            track.WfTrackDetails.Add(new WfTrackDetail { StepNumber = 1, UserTypeId = 1 });
            db.WfTracks.Add(track);
            // OtherTypeCode stays null unless given; the residence test passes 1 so the track is
            // matched by residence type.
            db.WfEmployeeTracks.Add(new WfEmployeeTrack { EmployeeCode = 100, RequestTypeId = requestTypeId, OtherTypeCode = otherTypeCode, Track = track });
        });

        /// <summary>
        /// Request keys are PascalCase, while the replies are read with camelCase keys such as
        /// masterRequestCode.
        /// </summary>
        static JObject Request(int requestTypeCode, string navigation, JObject detail) => new JObject
        {
            ["RequestTypeCode"] = requestTypeCode, ["MainType"] = 1, ["RequestDate"] = DateTime.Today, [navigation] = detail
        };

        /// <summary>
        /// With no body the message has no content; a body is still attached to GET calls when one
        /// is given.
        /// </summary>
        Task<HttpResponseMessage> Send(HttpMethod method, string url, JToken body = null) => _client.SendAsync(new HttpRequestMessage(method, url)
        {
            Content = body == null ? null : new StringContent(body.ToString(), Encoding.UTF8, "application/json")
        });

        /// <summary>
        /// The reply text is the assertion message, so a failing call shows the server's own error.
        /// </summary>
        async Task<JToken> Json(HttpMethod method, string url, JToken body = null)
        {
            var response = await Send(method, url, body);
            var text = await response.Content.ReadAsStringAsync();
            Assert.True(response.IsSuccessStatusCode, text);
            return JToken.Parse(text);
        }

        /// <summary>
        /// Approves only the first signature found for the request; every track here has one step,
        /// so that is the only signature.
        /// </summary>
        void Sign(int masterRequestCode) => Seed(db => db.WfMasterRequestsSignatures.First(p => p.MasterRequestCode == masterRequestCode).Approved = 1);

        [Fact]
        public async Task ChangeSectionRequestIsSavedSearchedEditedAndRemovedUnderTheEngineRules()
        {
            const string api = "/api/ChangeSectionDepartRequest";
            Track(80);
            var body = Request(80, "ChangeSectionDepartRequestNavigations", new JObject { ["CurrentSectionCode"] = "S1", ["NewSectionCode"] = "S2" });
            // The new master request code is read from the POST reply.
            var code = (int)(await Json(HttpMethod.Post, api, body))["masterRequestCode"];
            // The single signer is user 2, the type-1 user of S1, where requester employee 100
            // works.
            Assert.Equal(2, Query(db => db.WfMasterRequestsSignatures.Single(p => p.MasterRequestCode == code).UserCode));

            // Searches by user 1 with a page size of 5; the one request must be the only item.
            var page = await Json(HttpMethod.Post, api + "/SearchChangeSectionDepartRequest", new JObject { ["SrchUserId"] = 1, ["PagingRequest"] = new JObject { ["PageSize"] = 5 } });
            Assert.Equal(code, (int)page["items"].Single()["masterRequestCode"]);
            // GetDetails includes the one signature, while GetWithOutSigById returns the same
            // request with an empty signature list.
            Assert.Single((await Json(HttpMethod.Get, $"{api}/GetDetails/{code}"))["wfMasterRequestsSignatures"]);
            Assert.Empty((await Json(HttpMethod.Get, $"{api}/GetWithOutSigById/{code}"))["wfMasterRequestsSignatures"]);

            // The object read back is edited in place and sent as the PUT body, so the camelCase
            // keys from the reply are the ones changed.
            var saved = (JObject)await Json(HttpMethod.Get, $"{api}/{code}");
            saved["changeSectionDepartRequestNavigations"]["newSectionCode"] = "S3";
            await Json(HttpMethod.Put, $"{api}/{code}", saved);
            Assert.Equal("S3", Query(db => db.ChangeSectionDepartRequests.Single().NewSectionCode));

            // Without its detail navigation the same body is rejected with 400.
            body.Remove("ChangeSectionDepartRequestNavigations");
            Assert.Equal(HttpStatusCode.BadRequest, (await Send(HttpMethod.Post, api, body)).StatusCode);
            Sign(code);
            // Once its signature is approved, the request can no longer be deleted and the reply
            // is 409.
            Assert.Equal(HttpStatusCode.Conflict, (await Send(HttpMethod.Delete, $"{api}/{code}")).StatusCode);
            // Setting Approved back to 0 makes the delete allowed again; it must remove both the
            // master row and its detail row, so the summed count is 0.
            Seed(db => db.WfMasterRequestsSignatures.Single().Approved = 0);
            await Json(HttpMethod.Delete, $"{api}/{code}");
            Assert.Equal(0, Query(db => db.WfMasterRequests.Count() + db.ChangeSectionDepartRequests.Count()));
        }

        [Fact]
        public async Task AssignmentSectionPicksTheSignerOnAddAndOnEdit()
        {
            const string api = "/api/ScholarshipRequest";
            Track(81);
            // This config key is set to "true" so that an edit goes through the path that deletes
            // and re-adds signatures.
            Seed(db => db.ConfigParameters.Add(new ConfigParameter { ConfigKey = "WFDeleteSignatureAndAddInRequestModified", ConfigValue = "true" }));
            var assignment = new JObject { ["SectionCode"] = "S2" };
            var body = Request(81, "ScholarshipRequestNavigations", new JObject { ["ProgramTitleTypeCode"] = 3 });
            // The assignment to section S2 makes user 3, the type-1 user of S2, the signer instead
            // of user 2 from the requester's section.
            body["AssignmentRequestNavigations"] = assignment;
            await Json(HttpMethod.Post, api, body);
            var code = Query(db => db.ScholarshipRequests.Single().MasterRequestCode);
            Assert.Equal(3, Query(db => db.WfMasterRequestsSignatures.Single().UserCode));
            var saved = (JObject)await Json(HttpMethod.Get, $"{api}/{code}");
            // The same assignment is attached again before the PUT, so the signer chosen on edit
            // also comes from S2 and stays user 3.
            saved["AssignmentRequestNavigations"] = assignment;
            await Json(HttpMethod.Put, $"{api}/{code}", saved);
            Assert.Equal(3, Query(db => db.WfMasterRequestsSignatures.Single().UserCode));
        }

        [Fact]
        public async Task ScholarshipRequestIsSavedAndEdited()
        {
            const string api = "/api/ScholarshipRequest";
            Track(81);
            await Json(HttpMethod.Post, api, Request(81, "ScholarshipRequestNavigations", new JObject { ["ProgramTitleTypeCode"] = 3 }));
            // A search with an empty body still finds the one request.
            var code = (int)(await Json(HttpMethod.Post, api + "/SearchScholarshipRequest", new JObject()))["items"].Single()["masterRequestCode"];
            var saved = (JObject)await Json(HttpMethod.Get, $"{api}/{code}");
            saved["scholarshipRequestNavigations"]["schoolTitleTypeCode"] = 4;
            await Json(HttpMethod.Put, $"{api}/{code}", saved);
            // The PUT changed only the school title to 4, so the program title of 3 from the POST
            // must survive, giving (3, 4).
            Assert.Equal((3, 4), Query(db => db.ScholarshipRequests.AsEnumerable().Select(p => (p.ProgramTitleTypeCode, p.SchoolTitleTypeCode)).Single()));
        }

        [Fact]
        public async Task ReimbursementRequestIsSavedAndReadForItsEditForm()
        {
            const string api = "/api/ReimbursementRequest";
            Track(82);
            var body = Request(82, "ReimbursementRequestNavigations", new JObject { ["Amount"] = 0 });
            // An amount of 0 is rejected with 400; the same body is then accepted once the amount
            // is 12.5.
            Assert.Equal(HttpStatusCode.BadRequest, (await Send(HttpMethod.Post, api, body)).StatusCode);
            body["ReimbursementRequestNavigations"]["Amount"] = 12.5;
            await Json(HttpMethod.Post, api, body);
            var code = Query(db => db.ReimbursementRequests.Single().MasterRequestCode);
            // The edit-form read must return exactly 12.5 as a decimal amount.
            Assert.Equal(12.5m, (decimal)(await Json(HttpMethod.Get, $"{api}/GetDetailCustomForSave?requestId={code}"))["reimbursementRequestNavigations"]["amount"]);
        }

        [Fact]
        public async Task DelegationRequestIsFoundAndRemovedByItsDelegation()
        {
            const string api = "/api/EmployeeDelegationRequest";
            Track(83);
            await Json(HttpMethod.Post, api, Request(83, "EmployeeDelegationRequestNavigations", new JObject { ["EmpDelegationId"] = 7 }));
            // The request is found by its delegation id 7 rather than by its own code.
            var code = (int)(await Json(HttpMethod.Get, api + "/GetMasterRequestByDelegationId/7"))["masterRequestCode"];
            Assert.Equal(2, (int)(await Json(HttpMethod.Get, api + "/GetMasterRequestsSigsByDelegationId?delegationId=7")).Single()["userCode"]);
            // Deleting by delegation id must remove the master request whose code was looked up
            // above.
            await Json(HttpMethod.Delete, api + "/DeleteRequestByDelegationId/7");
            Assert.False(Query(db => db.WfMasterRequests.Any(p => p.MasterRequestCode == code)));
        }

        [Fact]
        public async Task IntroductionLetterApprovalIsMailedOnlyOnceEverySignerApproved()
        {
            const string api = "/api/IntroductionLetterRequest";
            Track(84);
            Seed(db =>
            {
                // Each lookup gets one row so that each GET below must return exactly that single
                // name.
                db.LetterTypes.Add(new DAL.Workflow.Entities.BasicData.LetterType { Name = "Salary" });
                db.LetterAuthorities.Add(new DAL.Workflow.Entities.BasicData.LetterAuthority { Name = "Embassy" });
                db.LetterAuthentications.Add(new LetterAuthentication { Name = "Stamp" });
            });
            Assert.Equal("Salary", (string)(await Json(HttpMethod.Get, api + "/GetletterTypes")).Single()["name"]);
            Assert.Equal("Embassy", (string)(await Json(HttpMethod.Get, api + "/GetLetterAuthorities")).Single()["name"]);
            Assert.Equal("Stamp", (string)(await Json(HttpMethod.Get, api + "/GetLetterAuthentications")).Single()["name"]);
            // From here on every request carries isSendMail=true, including the POST that creates
            // the request.
            _client.DefaultRequestHeaders.Add("isSendMail", "true");
            await Json(HttpMethod.Post, api, Request(84, "IntroductionletterRequestNavigations", new JObject { ["LetterTypeCode"] = 1, ["LetterAuthorityCode"] = 1 }));
            var code = (int)(await Json(HttpMethod.Post, api + "/SearchIntroductionletterRequest", new JObject()))["items"].Single()["masterRequestCode"];

            // Before any signature is approved, asking for the approval mail is rejected with 400.
            Assert.Equal(HttpStatusCode.BadRequest, (await Send(HttpMethod.Get, $"{api}/SendEmailAfterApprovingRequest?id={code}")).StatusCode);
            Sign(code);
            var mailFolder = Path.Combine(AppContext.BaseDirectory, "Mail");
            // The folder is counted after signing and just before the call, so exactly one new
            // file must appear.
            var mailsBefore = Directory.GetFiles(mailFolder).Length;
            await Json(HttpMethod.Get, $"{api}/SendEmailAfterApprovingRequest?id={code}");
            // The mail must be addressed to u1, the requester's user, and its subject names
            // request number 1.
            var mail = Directory.GetFiles(mailFolder).Select(File.ReadAllText).Where(p => p.Contains("To: u1@example.com") && p.Contains($"Subject: Introduction letter request No. 1 is approved"));
            Assert.Equal(mailsBefore + 1, Directory.GetFiles(mailFolder).Length);
            Assert.NotEmpty(mail);
        }

        [Fact]
        public async Task ManpowerBudgetRequestIsSignedFirstByItsSectionManagerAndCountsAgainstTheBudget()
        {
            const string api = "/api/ManpowerBudgetRequest";
            Track(65);
            // Section S2 has a budget of 5 for P1 and 2 for P2.
            Seed(db => db.PositionBudgets.AddRange(new PositionBudget { SectionCode = "S2", PositionCode = "P1", BudgetCount = 5 }, new PositionBudget { SectionCode = "S2", PositionCode = "P2", BudgetCount = 2 }));
            await Json(HttpMethod.Post, api, Request(65, "WF_ManpowerBudgetRequestNavigations", new JObject { ["SectionCode"] = "S2", ["PositionCode"] = "P1", ["RequestedCount"] = 3, ["ApproveSectionManager"] = true }));
            var code = (int)(await Json(HttpMethod.Post, api + "/GetManpowerBudgetRequestSearch", new JObject()))["items"].Single(p => (string)p["positionCode"] == "P1")["masterRequestCode"];
            // ApproveSectionManager adds S2's manager (user 3) as the first step, ahead of user 2
            // from the track, so the users ordered by step read "3,2".
            Assert.Equal("3,2", string.Join(",", Query(db => db.WfMasterRequestsSignatures.OrderBy(p => p.StepNumber).Select(p => p.UserCode).ToList())));

            string Remaining(JToken budgets) => string.Join(",", budgets.Select(p => $"{p["positionCode"]}:{p["requestedCount"]}:{p["remainingCount"]}"));
            // Each entry reads position:requested:remaining; P1 has 3 requested, so 5 - 3 = 2
            // remain, and P2 has nothing requested with its full 2 remaining.
            Assert.Equal("P1:3:2,P2:0:2", Remaining(await Json(HttpMethod.Get, api + "/GetPositionBudgetBySection?sectionCode=S2")));
            // Passing the request's own code leaves it out of the count, so P1 shows 0 requested
            // and all 5 remaining.
            Assert.Equal("P1:0:5,P2:0:2", Remaining(await Json(HttpMethod.Get, $"{api}/GetPositionBudgetBySection?sectionCode=S2&masterRequestCode={code}")));
        }

        [Fact]
        public async Task HireCandidateRequestAnswersItsSectionAndApprovedForeignCandidates()
        {
            const string api = "/api/HireCandidateRequest";
            Track(85);
            // The request takes its section from new-employees request 9, which is S2 rather than
            // the requester's S1.
            Seed(db => db.NewEmployeesRequests.Add(new NewEmployeesRequest { NewEmployeesRequestCode = 9, SectionCode = "S2" }));
            await Json(HttpMethod.Post, api, Request(85, "HireCandidateRequestNavigations", new JObject { ["NewEmployeesRequestCode"] = 9, ["RecruitJobPositionCode"] = "J1", ["CandidateUserCode"] = 3, ["IsForeigner"] = true }));
            var code = (int)(await Json(HttpMethod.Post, api + "/SearchHireCandidateRequest", new JObject()))["items"].Single()["masterRequestCode"];
            Assert.Equal("S2", (string)(await Json(HttpMethod.Get, $"{api}/GetDetails/{code}"))["sectionCode"]);
            // This endpoint answers with the bare section code, so it is read as a string and not
            // parsed as JSON.
            Assert.Equal("S2", await _client.GetStringAsync(api + "/GetSectionCodeByNewEmployeesRequestCode/9"));

            // The list binds from the body (the base controller is an [ApiController]).
            Task<JToken> Foreigners() => Json(HttpMethod.Get, api + "/GetForeignerUsersCodeHaveApprovalReq", new JArray("J1", "J2"));
            // Before approval no foreign candidate is returned; after Sign the candidate's user
            // code 3 is the only one.
            Assert.Empty(await Foreigners());
            Sign(code);
            Assert.Equal(3, (int)(await Foreigners()).Single());
        }

        [Fact]
        public async Task ResidenceRequestFindsItsTrackByResidenceTypeAndAnswersItsLookupsAndPrint()
        {
            const string api = "/api/ResidenceRequest";
            // The track applies only to residence type 1, which is the ResidenceTypeCode posted
            // below.
            Track(62, otherTypeCode: 1);
            Seed(db =>
            {
                db.ResidenceTypes.Add(new ResidenceType { Name = "Work" });
                db.TypeResidencyFees.Add(new TypeResidencyFee { Name = "Yearly", Fee = 100 });
                db.ResidencyFeesNationalities.Add(new ResidencyFeesNationality { CountryCode = 5, Fee = 50 });
            });
            await Json(HttpMethod.Post, api, Request(62, "ResidenceRequestNavigations", new JObject { ["ResidenceTypeCode"] = 1, ["TypeResidencyFeeCode"] = 1 }));
            var code = (int)(await Json(HttpMethod.Post, api + "/SearchResidenceRequest", new JObject()))["items"].Single()["masterRequestCode"];
            var details = await Json(HttpMethod.Get, $"{api}/GetDetails/{code}");
            Assert.Equal(("Work", "Yearly"), ((string)details["residenceTypeName"], (string)details["typeResidencyFeeName"]));

            // Setting payment number P-1 must answer true; the print read afterwards must show it.
            Assert.True((bool)await Json(HttpMethod.Get, $"{api}/ChangeResidenceRequestPaymentNo?requestId={code}&paymentNo=P-1"));
            var print = await Json(HttpMethod.Get, $"{api}/GetResidenceTypeAndRequestPrints?requestId={code}");
            // The fee is 100 from the yearly fee type, not the nationality fee of 50, and the name
            // E1 is the requester's.
            Assert.Equal("E1,Work,100,P-1", $"{print["employeeName"]},{print["residenceTypeName"]},{(int)print["fee"]},{print["paymentNo"]}");

            // Division S1 with residence type 1 must return only employee 100.
            var employees = await Json(HttpMethod.Post, api + "/GetEmployeeByDivisionAndResidenceType", new JObject { ["DivisionCode"] = "S1", ["ResidenceTypeCode"] = 1 });
            Assert.Equal(100, (int)employees.Single()["employeeCode"]);
            // The track found for employee 100 and residence type 1 must be the single track
            // seeded by Track.
            Assert.Equal(Query(db => db.WfTracks.Single().TrackId), (int)await Json(HttpMethod.Get, api + "/GetTrackResidenceType?employeeCode=100&residenceTypeCode=1"));
            Assert.Equal(100, (int)(await Json(HttpMethod.Get, api + "/GetTypeResidencyFees")).Single()["fee"]);
            Assert.Equal("Work", (string)(await Json(HttpMethod.Get, api + "/GetResidenceType")).Single()["name"]);
            Assert.Equal(5, (int)(await Json(HttpMethod.Get, api + "/ResidencyFeesNationalitiesEstablishment")).Single()["countryCode"]);
        }
    }
}

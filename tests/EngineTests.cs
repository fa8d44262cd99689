/*
 * Drives the job-offer request API over HTTP against seeded data, and checks the stored rows, the
 * signatures and the mail files written. xUnit builds a new EngineTests for each test, and with it
 * a new WorkflowApiFactory that Dispose tears down. The constructor seeds one request type, three
 * user types, five employees with their users, and a three-step track. Seed and Query run code on
 * the factory's WorkflowContext, Post sends a job offer as user 1, and Signers turns a request's
 * signature rows into text for comparison.
 */
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities;
using Microsoft.EntityFrameworkCore;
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
    /// The job-offer request through the running program, on a track of: an informed person,
    /// the section manager, and a named HR user.
    /// </summary>
    public class EngineTests : IDisposable
    {
        const string Api = "/api/JobOfferRequest";
        readonly WorkflowApiFactory _factory = new WorkflowApiFactory();
        readonly HttpClient _client;

        public EngineTests()
        {
            _client = _factory.CreateClient();
            _client.GetAsync(Api + "/CheckValidToCancel?JobOfferCode=0").Wait();
            // Every later request acts as user 1, which is why created requests show CreatedBy 1.
            _client.DefaultRequestHeaders.Add("actionBy", "1");
            Seed(db =>
            {
                // DaysAfterRequestDate 30 is the window that LateRequestNeedsThePrivilege steps
                // outside of.
                db.WfRequestTypes.Add(new WfRequestType { RequestTypeId = 40, RequestTypeName = "عرض وظيفي", RequestTypeNameEn = "Job offer", DaysAfterRequestDate = 30 });
                db.UserTypes.AddRange(new UserTypes { UserTypeCode = 1, Name = "Section manager" }, new UserTypes { UserTypeCode = 3, Name = "HR" }, new UserTypes { UserTypeCode = 10, Name = "Info" });
                // Each tuple holds a user code, a section and a user type. User n works for
                // employee n*100 and is in security group n, so users 2 and 4 are the type 1
                // managers of S1 and S2, and user 3 is the HR user.
                foreach (var (code, section, type) in new[] { (1, "S1", 5), (2, "S1", 1), (3, "HR", 3), (4, "S2", 1), (5, "S2", 5) })
                {
                    db.Employees.Add(new Employee { EmployeeCode = code * 100, Name = "E" + code, SectionCode = section });
                    db.SecurityUsers.Add(new SecurityUser { SecurityUserCode = code, SecurityGroupCode = code, Name = "U" + code, Email = $"u{code}@example.com", IsActive = true, EmployeeCode = code * 100, UserTypeCode = type });
                }
                // Step 1 names user 1, the same user who posts the requests; the tests expect no
                // signature row for that step.
                var track = new WfTrack { TrackId = 1, RequestTypeId = 40, IgnoreDuplicateUser = true };
                track.WfTrackDetails.Add(new WfTrackDetail { StepNumber = 1, UserTypeId = 10, UserId = 1 });
                // Step 2 names no user, so its signer follows the request's section: user 2 for S1
                // and user 4 for S2 in these tests.
                track.WfTrackDetails.Add(new WfTrackDetail { StepNumber = 2, UserTypeId = 1 });
                track.WfTrackDetails.Add(new WfTrackDetail { StepNumber = 3, UserTypeId = 3, UserId = 3 });
                db.WfTracks.Add(track);
                db.ConfigParameters.Add(new ConfigParameter { ConfigKey = "WFDeleteSignatureAndAddInRequestModified", ConfigValue = "true" });
            });
        }

        public void Dispose() => _factory.Dispose();

        void Seed(Action<WorkflowContext> seed) => _factory.Seed(seed);

        T Query<T>(Func<WorkflowContext, T> query) => _factory.Query(query);

        /// <summary>
        /// Lists signatures ordered by step as user:turn pairs. For example, "2:0,3:2" means user 2
        /// at turn 0 and user 3 at turn 2.
        /// </summary>
        string Signers(int masterRequestCode) => string.Join(",", Query(db => db.WfMasterRequestsSignatures.Where(p => p.MasterRequestCode == masterRequestCode)
            .OrderBy(p => p.StepNumber).Select(p => $"{p.UserCode}:{p.Turn}").ToList()));

        Task<HttpResponseMessage> Post(int jobOfferCode, string section, DateTime requestDate, int jobOfferRequestId = 0)
        {
            // JobOfferRequestId 0 leaves the new row's id to be assigned; any other value asks for
            // that id, which the failing-save test uses.
            var body = new JObject { ["RequestTypeCode"] = 40, ["TrackCode"] = 1, ["MainType"] = 1, ["RequestDate"] = requestDate, ["JobOfferRequest"] = new JObject { ["JobOfferRequestId"] = jobOfferRequestId, ["JobOfferCode"] = jobOfferCode, ["SectionCode"] = section } };
            var message = new HttpRequestMessage(HttpMethod.Post, Api) { Content = new StringContent(body.ToString(), Encoding.UTF8, "application/json") };
            message.Headers.Add("isSendMail", "true");
            return _client.SendAsync(message);
        }

        [Fact]
        public async Task JobOfferIsSavedEditedAndAnsweredFromTheDatabase()
        {
            // Mail is written as files to this folder, so the test counts files instead of sending
            // mail.
            var mailFolder = Path.Combine(AppContext.BaseDirectory, "Mail");
            var mailsBefore = Directory.Exists(mailFolder) ? Directory.GetFiles(mailFolder).Length : 0;
            Assert.Equal(HttpStatusCode.OK, (await Post(555, "S1", DateTime.Today)).StatusCode);

            var request = Query(db => db.WfMasterRequests.Include(p => p.JobOfferRequest).Single());
            Assert.Equal((1, 1, "S1"), (request.MasterRequestNo, request.CreatedBy, request.JobOfferRequest.SectionCode));
            Assert.Equal("2:0,3:2", Signers(request.MasterRequestCode));
            // Only user 2, the S1 manager at turn 0, is expected to get mail, and the count check
            // allows exactly one new file.
            var mail = Directory.GetFiles(mailFolder).Select(File.ReadAllText).Where(p => p.Contains("To: u2@example.com")).ToList();
            Assert.Equal(mailsBefore + 1, Directory.GetFiles(mailFolder).Length);
            Assert.Contains(mail, p => p.Contains("Subject: Job offer request No. 1"));

            // Moving the request to S2 replaces the section-manager signer, user 2, with user 4,
            // and leaves the HR step as it was.
            var edit = await _client.GetAsync($"{Api}/EditJobOfferRequest?masterRequestCode={request.MasterRequestCode}&trackCode=1&sectionCode=S2");
            Assert.Equal(HttpStatusCode.OK, edit.StatusCode);
            Assert.Equal("4:0,3:2", Signers(request.MasterRequestCode));
            Assert.Equal("S2", (string)JObject.Parse(await _client.GetStringAsync($"{Api}/GetByMasterCode/{request.MasterRequestCode}"))["jobOfferRequest"]["sectionCode"]);
            Assert.Equal(request.MasterRequestCode, (int)JObject.Parse(await _client.GetStringAsync($"{Api}/555"))["masterRequestCode"]);
            Assert.Equal(request.JobOfferRequest.JobOfferRequestId.ToString(), await _client.GetStringAsync($"{Api}/GetJobofferRequestId?JobOfferCode=555"));

            Assert.Equal("true", await _client.GetStringAsync($"{Api}/CheckValidToCancel?JobOfferCode=555"));
            Assert.Equal("false", await _client.GetStringAsync($"{Api}/CheckDepartmentApproval?JobOfferCode=555"));
            // The update answers 1, after which the department approval check turns from false to
            // true.
            Assert.Equal("1", await _client.GetStringAsync($"{Api}/UpdateDepartmentApproval?JobOfferCode=555"));
            Assert.Equal("true", await _client.GetStringAsync($"{Api}/CheckDepartmentApproval?JobOfferCode=555"));
            Assert.True((bool)JObject.Parse(await _client.GetStringAsync($"{Api}/GetRequestByJobOfferCode?JobOfferCode=555"))["departmentApproval"]);
        }

        [Fact]
        public async Task JobOfferThatCannotBeSavedFailsAndIsNotMailed()
        {
            // The first job offer takes row id 1, so asking for id 1 again below makes the save
            // fail.
            await Post(555, "S1", DateTime.Today);
            var mailFolder = Path.Combine(AppContext.BaseDirectory, "Mail");
            // The folder exists once the first post has mailed, so it is read here without a
            // check.
            var mailsBefore = Directory.GetFiles(mailFolder).Length;
            // the row's id is taken, so the commit fails
            Assert.Equal(HttpStatusCode.BadRequest, (await Post(556, "S1", DateTime.Today, jobOfferRequestId: 1)).StatusCode);
            Assert.Equal(mailsBefore, Directory.GetFiles(mailFolder).Length);
            // The failed post must leave no new master request behind; only the first one remains.
            Assert.Equal(1, Query(db => db.WfMasterRequests.Count()));
        }

        [Fact]
        public async Task ActedRequestCanNeitherBeEditedNorCancelled()
        {
            await Post(555, "S1", DateTime.Today);
            // Marking user 2's signature approved makes the request acted on, which must block
            // both editing and cancelling.
            Seed(db => db.WfMasterRequestsSignatures.Single(p => p.UserCode == 2).Approved = 1);

            var edit = await _client.GetAsync($"{Api}/EditJobOfferRequest?masterRequestCode=1&trackCode=1&sectionCode=S2");
            Assert.Equal(HttpStatusCode.BadRequest, edit.StatusCode);
            Assert.Equal("2:0,3:2", Signers(1));
            Assert.Equal("false", await _client.GetStringAsync($"{Api}/CheckValidToCancel?JobOfferCode=555"));
        }

        [Fact]
        public async Task LateRequestNeedsThePrivilege()
        {
            // The request date 31 days back, plus the type's 30 days, ends yesterday, so the
            // refusal message quotes yesterday's date in dd/MM/yyyy form.
            var late = await Post(555, "S1", DateTime.Today.AddDays(-31));
            Assert.Equal(HttpStatusCode.BadRequest, late.StatusCode);
            Assert.Contains(DateTime.Today.AddDays(-1).ToString("dd/MM/yyyy"), await late.Content.ReadAsStringAsync());

            // User 1 is in security group 1, so this privilege, granted to that group, lets the
            // same late post through.
            Seed(db => db.SecurityGroupPrivileges.Add(new SecurityGroupPrivilege { SecurityGroupCode = 1, PrivilegeCode = 1132 }));
            Assert.Equal(HttpStatusCode.OK, (await Post(555, "S1", DateTime.Today.AddDays(-31))).StatusCode);
        }

        [Fact]
        public async Task DelegateSignsForTheFirstApproverAndUnfilledSkippableStepsAreDropped()
        {
            Seed(db =>
            {
                // A delegation between employees 200 and 500 for request type 40 runs from
                // yesterday to tomorrow, so it is active today. User 2 works for employee 200 and
                // user 5 for employee 500.
                var delegation = new EmpDelegation { EmployeeId = 200, DelegatorId = 500, FromDate = DateTime.Today.AddDays(-1), ToDate = DateTime.Today.AddDays(1), RowStatusCode = 1 };
                delegation.EmpDelegationDetails.Add(new EmpDelegationDetail { DelegationTypeId = 40 });
                db.EmpDelegations.Add(delegation);
                // A skippable step naming user 9, who is not seeded, must leave no signature row.
                db.WfTracks.Find(1).WfTrackDetails.Add(new WfTrackDetail { StepNumber = 4, UserTypeId = 1, UserId = 9, Skippable = true });
            });
            Assert.Equal(HttpStatusCode.OK, (await Post(555, "S1", DateTime.Today)).StatusCode);
            // User 5 takes user 2's place at turn 0, and step 4 does not appear.
            Assert.Equal("5:0,3:2", Signers(1));
        }
    }
}

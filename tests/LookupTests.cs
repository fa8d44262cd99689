/*
 * Integration tests that drive the lookup and reference-data endpoints through HTTP and check the
 * JSON that comes back. Every request goes through Send, which sends the call as the acting user
 * given in the actionBy header, checks the status code and turns the body into a JToken. The tests
 * cover creating, listing, searching, editing and deleting rows, and refusing invalid input. The
 * last test sends a request whose user is 0 and expects 401 Unauthorized from each guarded route
 * it lists.
 */
using Newtonsoft.Json.Linq;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Xunit;

namespace Workflow.Tests
{
    /// <summary>
    /// xUnit builds one WorkflowApiFactory for every test in this class and passes it to each new
    /// instance. The theory cases only stay separate because each case uses a different controller.
    /// </summary>
    public class LookupTests : IClassFixture<WorkflowApiFactory>
    {
        private readonly HttpClient _client;

        public LookupTests(WorkflowApiFactory factory)
        {
            // Each test instance gets its own client from the shared factory, so default headers
            // set here never leak between instances.
            _client = factory.CreateClient();
            // Every request sent through this client acts as user 7, which is why the audit check
            // below expects createdBy 7.
            _client.DefaultRequestHeaders.Add("actionBy", "7");
        }

        /// <summary>
        /// JToken.FromObject keeps anonymous property names as written, so arabic_Name and the
        /// camelCase names reach the API unchanged. AuthorizedActionsRefuseARequestWithoutAUser
        /// also uses this helper to build a request by hand.
        /// </summary>
        internal static StringContent Json(object body) => new StringContent(JToken.FromObject(body).ToString(), Encoding.UTF8, "application/json");

        /// <summary>
        /// The response body is passed as the assertion message, so a wrong status shows the
        /// server's error text in the test failure.
        /// </summary>
        private async Task<JToken> Send(HttpMethod method, string url, object body = null, HttpStatusCode expected = HttpStatusCode.OK)
        {
            var response = await _client.SendAsync(new HttpRequestMessage(method, url) { Content = body == null ? null : Json(body) });
            var text = await response.Content.ReadAsStringAsync();
            Assert.True(expected == response.StatusCode, text);
            // A body starting with { or [ is parsed. Any other body is wrapped as a string JValue,
            // so "The data does not exist." comes back as text, and a bare count such as 2 comes
            // back as the string "2", which an (int) cast still converts.
            return text.StartsWith("{") || text.StartsWith("[") ? JToken.Parse(text) : text;
        }

        [Theory]
        [InlineData("AcademicActivityType", "", "activityTypeCode", null)]
        [InlineData("AcademicAgencyNature", "", "agencyNatureCode", null)]
        [InlineData("AcademicAgencyType", "", "agencyTypeCode", null)]
        [InlineData("AcademicAuthorOrder", "", "authorOrderCode", null)]
        [InlineData("LetterType", "", "letterTypeCode", "GetLetterTypeSearch")]
        [InlineData("LetterAuthority", "", "letterAuthorityCode", "GetLetterAuthoritySearch")]
        [InlineData("KeepingType", "GetKeepingType", "keepingTypeCode", "GetKeepingTypeSearch")]
        public async Task LookupIsCreatedListedSearchedUpdatedAndDeleted(string controller, string list, string key, string search)
        {
            // An empty list segment makes the list call a GET on "/api/Controller/", the
            // controller's root route. KeepingType lists through its named action instead. A null
            // search skips the quick-search check.
            var url = "/api/" + controller;
            // The new row's code is read from the response under the controller-specific key, for
            // example letterTypeCode, and later builds the item URLs.
            var first = (int)(await Send(HttpMethod.Post, url, new { name = "First", arabic_Name = "أول" }))[key];
            var second = (int)(await Send(HttpMethod.Post, url, new { name = "Second", arabic_Name = "ثان" }))[key];
            // Expecting exactly 2 rows assumes the table for this controller holds only the two
            // rows created just above.
            Assert.Equal(2, ((JArray)await Send(HttpMethod.Get, url + "/" + list)).Count);
            if (search != null)
                Assert.Single((JArray)await Send(HttpMethod.Post, url + "/" + search, new { isQuickSearch = true, srchQuickSearch = "Sec" }));

            await Send(HttpMethod.Put, url + "/" + second, new { name = "Second edited", arabic_Name = "ثان" });
            var edited = await Send(HttpMethod.Get, url + "/" + second);
            Assert.Equal("Second edited", (string)edited["name"]);
            // The edit must keep the creating user in the audit block: the header sent user 7, and
            // the check reads audit.createdBy.
            Assert.Equal(7, (int)edited["audit"]["createdBy"]);

            await Send(HttpMethod.Delete, url + "/" + first);
            Assert.Single((JArray)await Send(HttpMethod.Get, url + "/" + list));
            // Deleting the same code twice must fail with 400 and this plain-text message, not
            // succeed again quietly.
            Assert.Equal("The data does not exist.", (string)await Send(HttpMethod.Delete, url + "/" + first, expected: HttpStatusCode.BadRequest));

            // An empty name must be refused by model validation, and the message is read from the
            // standard errors dictionary under the property name Name.
            var refused = await Send(HttpMethod.Post, url, new { name = "", arabic_Name = "x" }, HttpStatusCode.BadRequest);
            Assert.Equal("The name is required.", (string)refused["errors"]["Name"][0]);
        }

        [Fact]
        public async Task GeneralRequestTypesAreListedByTrackAndActivity()
        {
            await Send(HttpMethod.Post, "/api/GeneralRequestType", new { name = "Certificate", arabic_Name = "شهادة", isActive = true, trackCode = 3 });
            // The generalRequestTypeCode is read as a byte, so codes for this type are expected to
            // fit in 0–255.
            var other = (byte)(await Send(HttpMethod.Post, "/api/GeneralRequestType", new { name = "Other", arabic_Name = "أخرى", isActive = true }))["generalRequestTypeCode"];
            await Send(HttpMethod.Put, "/api/GeneralRequestType/" + other, new { name = "Other", arabic_Name = "أخرى", isActive = false });

            Assert.Equal("Certificate", (string)(await Send(HttpMethod.Get, "/api/GeneralRequestType/GetRequestTypeTrack")).Single()["name"]);
            Assert.Equal("Certificate", (string)(await Send(HttpMethod.Get, "/api/GeneralRequestType/GetGeneralRequestTypeActive")).Single()["name"]);
            await Send(HttpMethod.Delete, "/api/GeneralRequestType/" + other);
            // After Other is deleted, the root list keeps only Certificate.
            Assert.Single((JArray)await Send(HttpMethod.Get, "/api/GeneralRequestType"));
            await Send(HttpMethod.Post, "/api/GeneralRequestType", new { name = "", arabic_Name = "x" }, HttpStatusCode.BadRequest);
        }

        [Fact]
        public async Task LoanTypeUpdateReplacesItsDetailRows()
        {
            // Housing is a split loan with one detail row and two split rows of 60 and 40 percent.
            // Car is added with none of these, so GetLoanTypes returns only Housing of the two.
            var housing = (int)(await Send(HttpMethod.Post, "/api/LoanType", new
            {
                name = "Housing", arabic_Name = "سكن", isSplitLoan = true,
                loanTypeDetialsNavigation = new[] { new { hasGuarantor = true } },
                loanTypeSplitNavigation = new[] { new { loanPercentage = 60, isInstallment = true }, new { loanPercentage = 40, isInstallment = false } }
            }))["loanTypeCode"];
            await Send(HttpMethod.Post, "/api/LoanType", new { name = "Car", arabic_Name = "سيارة" });

            Assert.Equal("Housing", (string)(await Send(HttpMethod.Get, "/api/LoanType/GetLoanTypes")).Single()["name"]);
            Assert.True((bool)(await Send(HttpMethod.Get, "/api/LoanType/GetLoanTypeDetail/" + housing)).Single()["hasGuarantor"]);

            await Send(HttpMethod.Put, "/api/LoanType/" + housing, new
            {
                name = "Housing", arabic_Name = "سكن", isSplitLoan = false,
                loanTypeDetialsNavigation = new[] { new { hasGuarantor = false } },
                loanTypeSplitNavigation = new object[0]
            });
            var saved = await Send(HttpMethod.Get, "/api/LoanType/GetByLoanTypeById/" + housing);
            Assert.False((bool)saved["loanTypeDetialsNavigation"].Single()["hasGuarantor"]);
            Assert.Empty(saved["loanTypeSplitNavigation"]);
            // GetLoanType lists every loan type, so both Housing and Car are counted here.
            Assert.Equal(2, ((JArray)await Send(HttpMethod.Get, "/api/LoanType/GetLoanType")).Count);
            // An empty arabic_Name is refused just as an empty name is for the other lookups.
            await Send(HttpMethod.Post, "/api/LoanType", new { name = "x", arabic_Name = "" }, HttpStatusCode.BadRequest);
        }

        [Fact]
        public async Task PositionTasksAreSearchedByPositionAndLoadedFromAFile()
        {
            await Send(HttpMethod.Post, "/api/PositionTasks", new { positionCode = "P1", name = "Inspect", arabic_Name = "تفتيش" });
            // The upload action saves the rows posted as a JSON array and answers with how many it
            // saved, 2 here. The bare number takes Send's plain-text path.
            Assert.Equal(2, (int)await Send(HttpMethod.Post, "/api/PositionTasks/SaveListDataFromUploadFile", new[]
            {
                new { positionCode = "P1", name = "Clean", arabic_Name = "تنظيف" },
                new { positionCode = "P2", name = "Report", arabic_Name = "تقرير" }
            }));

            // P1 has Inspect and Clean. With pageSize 1, pageNumber 2 returns the second of the
            // two rows, while count still reports the full 2 matches.
            var page = await Send(HttpMethod.Post, "/api/PositionTasks/SearchPositionTasks", new { positionCode = "P1", pagingRequest = new { pageNumber = 2, pageSize = 1 } });
            Assert.Equal(2, (int)page["count"]);
            Assert.Equal("Clean", (string)page["items"].Single()["name"]);

            // P2 has only Report, so its code is taken from the single row GetAllByPosition
            // returns.
            var report = (int)(await Send(HttpMethod.Get, "/api/PositionTasks/GetAllByPosition/P2")).Single()["positionTasksCode"];
            await Send(HttpMethod.Put, "/api/PositionTasks/" + report, new { positionCode = "P2", name = "Report 2", arabic_Name = "تقرير" });
            Assert.Equal("Report 2", (string)(await Send(HttpMethod.Get, "/api/PositionTasks/" + report))["name"]);
            await Send(HttpMethod.Delete, "/api/PositionTasks/" + report);
            // Of the three tasks, deleting Report leaves Inspect and Clean.
            Assert.Equal(2, ((JArray)await Send(HttpMethod.Get, "/api/PositionTasks/GetPositionTasksList")).Count);
            await Send(HttpMethod.Post, "/api/PositionTasks", new { positionCode = "", name = "x", arabic_Name = "y" }, HttpStatusCode.BadRequest);
        }

        [Fact]
        public async Task AuthorizedActionsRefuseARequestWithoutAUser()
        {
            // The request's own actionBy header of 0 is sent in place of the client default of 7,
            // because HttpClient adds a default header only when the request lacks that header
            // name.
            var request = new HttpRequestMessage(HttpMethod.Post, "/api/KeepingType") { Content = Json(new { name = "n", arabic_Name = "n" }) };
            request.Headers.Add("actionBy", "0");
            Assert.Equal(HttpStatusCode.Unauthorized, (await _client.SendAsync(request)).StatusCode);

            // A request's record, its changes and an employee's salary are read or made by a user only.
            var guarded = new[] { "GET ResidenceRequest/ChangeResidenceRequestPaymentNo?requestId=1&paymentNo=2", "GET OverTimeSymphonyRequest/GetEmployeeBasicSalary?employeeCode=1",
                "GET DisclaimerRequestSignature/GetVacDataForDisclaimer?requestId=1&id=1", "GET OverTimeSymphonyRequest/GetDetailsForSign?id=1", "POST NewHireRequest/OnboardingActuallyEmployee?id=1",
                "GET OverTimeSymphonyRequest/1", "GET ChangeSectionDepartRequest/1", "GET ManpowerBudgetRequest/1", "GET ScholarshipRequest/1", "GET ResidenceRequest/1", "GET CombinedVacationsRequest/1",
                "GET EmployeeDelegationRequest/1", "GET IntroductionLetterRequest/1", "GET PermissionRequest/1", "GET HireCandidateRequest/1", "GET ReimbursementRequest/1", "GET ResignationRequest/1" };
            // Each entry is split on its single space into an HTTP method and a path below /api/.
            // The path is the assertion message, so a failure names the route that answered.
            foreach (var call in guarded.Select(p => p.Split(' ')))
            {
                request = new HttpRequestMessage(new HttpMethod(call[0]), "/api/" + call[1]);
                request.Headers.Add("actionBy", "0");
                Assert.True(HttpStatusCode.Unauthorized == (await _client.SendAsync(request)).StatusCode, call[1]);
            }
        }
    }
}

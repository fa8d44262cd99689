/*
 * Checks WfCommonAppService, taken from the program's container, against rows seeded in the shared
 * fixture's database. It covers per-type counts of a user's waiting signatures (master requests
 * included and, for a general user, the client's other branches) and the state of each signature
 * of one request. Seed adds the WFOvertimeTable parameter if it is missing, runs the test's own
 * seeding, saves, and returns the service from the same scope. As the expected counts show,
 * signatures with no turn or approval set are counted, while one approved at turn 1 is not, and
 * request types with nothing waiting are left out.
 */
using BLL.Workflow._IAppServices;
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.AttendanceRequests;
using DAL.Workflow.Entities.ChangeSig;
using Employee = SharedKernel.Global.Entities.Employee;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace Workflow.Tests
{
    /// <summary>WfCommonAppService's notification counts and signature states through the program's DI container.</summary>
    public class Common2Tests : IClassFixture<WorkflowApiFactory>
    {
        private readonly WorkflowApiFactory _factory;

        public Common2Tests(WorkflowApiFactory factory) => _factory = factory;

        private IWfCommonAppService Seed(IServiceScope scope, Action<WorkflowContext> seed)
        {
            var db = scope.ServiceProvider.GetRequiredService<WorkflowContext>();
            // The fixture's database is shared by this class's tests, so the parameter is added
            // only once.
            if (!db.ConfigParameters.Any(p => p.ConfigKey == "WFOvertimeTable"))
                db.ConfigParameters.Add(new ConfigParameter { ConfigKey = "WFOvertimeTable", ConfigValue = "1" });
            seed(db);
            db.SaveChanges();
            // The service comes from the same scope as the context just saved.
            return scope.ServiceProvider.GetRequiredService<IWfCommonAppService>();
        }

        [Fact]
        public void NotificationsCountTheUsersPendingSignaturesPerRequestType()
        {
            using var scope = _factory.MigratedScope();
            var service = Seed(scope, db =>
            {
                db.SecurityUsers.Add(new SecurityUser { SecurityUserCode = 71, Name = "U71", IsActive = true });
                // Types 9 and 13 are plain request types and 31 is a master request type; each
                // names the controller that is reported with its count.
                foreach (var (id, master) in new[] { (9, false), (13, false), (31, true) })
                    db.WfRequestTypes.Add(new WfRequestType { RequestTypeId = id, RequestTypeNameEn = "T" + id, IsMasterRequest = master, NotifSignCountController = "C" + id });
                // Two loan signatures wait on user 71; a third is approved at turn 1 and a fourth
                // belongs to user 72.
                db.LoanRequestSignatures.AddRange(new LoanRequestSignature { LoanRequestId = 1, UserId = 71 }, new LoanRequestSignature { LoanRequestId = 2, UserId = 71 },
                    new LoanRequestSignature { LoanRequestId = 3, UserId = 71, Turn = 1, Approved = 1 }, new LoanRequestSignature { LoanRequestId = 4, UserId = 72 });
                db.WfTracks.Add(new WfTrack { TrackId = 71, RequestTypeId = 31 });
                // A master request of type 31, on track 71, waiting on user 71 at step 1.
                db.WfMasterRequests.Add(new WfMasterRequest { MasterRequestCode = 71, RequestTypeCode = 31, TrackCode = 71, WfMasterRequestsSignatures = { new WfMasterRequestsSignature { UserCode = 71, StepNumber = 1 } } });
            });

            var list = service.GetWorkFlowNotifications(71, false, null).WorkFlowRequestTypesList;

            // Type 9 counts the two waiting loan signatures and type 31 its one master request;
            // type 13, with nothing waiting, is absent.
            Assert.Equal(new[] { (9, 2, "C9"), (31, 1, "C31") }, list.Select(p => (p.RequestTypeId, p.RequestTypeCount, p.NotifSignCountController)));
        }

        [Fact]
        public void GeneralUsersAlsoCountTheirPendingVacationsAndPromotionsInTheClientsOtherBranches()
        {
            using var scope = _factory.MigratedScope();
            var service = Seed(scope, db =>
            {
                // Two branches of the configured client, both on the fixture's own database: 92 is
                // visible and 94 is not. The {0} and {1} placeholders become parameters of the raw
                // SQL.
                db.Database.ExecuteSqlRaw("INSERT INTO Branches (BranchId, DataBaseName, IsVisible, ClientCode) VALUES (92, {0}, 1, {1}), (94, {0}, 0, {1})",
                    _factory.DatabaseName, ConnectionManager.ClientCode);
                // The two promotions differ only in DepartmentApproval, and user 91 has a
                // signature on each.
                db.Set<PromotionRequest>().AddRange(new PromotionRequest { PromotionRequestCode = 91 }, new PromotionRequest { PromotionRequestCode = 92, DepartmentApproval = 1 });
                db.SecurityUsers.Add(new SecurityUser { SecurityUserCode = 91, Name = "U91", IsActive = true, IsGeneral = true, ClientUserCode = 9 });
                db.PromotionRequestSignatures.AddRange(new PromotionRequestSignature { PromotionRequestCode = 91, UserCode = 91 }, new PromotionRequestSignature { PromotionRequestCode = 92, UserCode = 91 });
                db.VacationTypes.Add(new VacationType { VacationCode = 91 });
                // A vacation request with one signature of user 91 left unset and one at turn 1.
                db.VacationRequests.Add(new VacationRequest { VacationRequestId = 91, VacationTypeId = 91, VacationRequestSignatures = { new VacationRequestSignature { UserId = 91 }, new VacationRequestSignature { UserId = 91, Turn = 1 } } });
            });

            var list = service.GetWorkFlowNotifications(91, false, null).WorkFlowRequestTypesList;

            // One each: the turn-1 vacation signature and one of the two promotions are not
            // counted, and they are reported under the client signature controllers rather than
            // under seeded request types.
            Assert.Equal(new[] { ("ClientVacationsRequestSignature", 1), ("ClientPromotionsRequestSignature", 1) }, list.Select(p => (p.NotifSignCountController, p.RequestTypeCount)));
        }

        [Fact]
        public async Task SignatureStatesComeFromTheRequestTypesOwnSignatures()
        {
            using var scope = _factory.MigratedScope();
            var service = Seed(scope, db =>
            {
                db.UserTypes.Add(new UserTypes { UserTypeCode = 81, Name = "Manager" });
                db.Employees.Add(new Employee { EmployeeCode = 81, Name = "Asker" });
                db.SecurityUsers.Add(new SecurityUser { SecurityUserCode = 81, Name = "Signer", IsActive = true });
                // Loan 81 of employee 81, signed and approved at 09:30 by user 81 as a Manager;
                // the second signature points at loan 82, which has no loan row.
                db.Set<LoanRequest>().Add(new LoanRequest { LoanRequestId = 81, EmployeeId = 81 });
                db.LoanRequestSignatures.AddRange(new LoanRequestSignature { LoanRequestId = 81, UserId = 81, UserTypeCode = 81, StepNumber = 1, Turn = 1, Approved = 1, SignatureDate = new DateTime(2025, 1, 2, 9, 30, 0), SignatureComment = "ok" },
                    new LoanRequestSignature { LoanRequestId = 82, UserId = 81 });
                db.WfTracks.Add(new WfTrack { TrackId = 81, RequestTypeId = 32 });
                // Master request 81 of type 32 waiting on user 81 at turn 0.
                db.WfMasterRequests.Add(new WfMasterRequest { MasterRequestCode = 81, EmployeeCode = 81, RequestTypeCode = 32, TrackCode = 81, WfMasterRequestsSignatures = { new WfMasterRequestsSignature { UserCode = 81, UserTypeCode = 81, StepNumber = 1, Turn = 0 } } });
            });

            // Request 81 read as type 9 yields only the loan's signature and leaves out the
            // loan-82 one; read as type 32 it yields the master request's signature.
            var loan = (await service.GetCommonRequestSignatureState(81, 9, null)).Single();
            var master = (await service.GetCommonRequestSignatureState(81, 32, null)).Single();

            // The names come from the user, the user type and the employee; the time is the
            // signature's time of day as HH:mm.
            Assert.Equal(("Signer", "Manager", "Asker", "ok", "Approved", "09:30"), (loan.UserName, loan.PositionName, loan.EmployeeName, loan.SignatureComment, loan.RequestStatusName, loan.SignatureTime));
            // Turn 0 with no approval reads as Pending, with status id 0.
            Assert.Equal(("Signer", "Asker", "Pending", 0), (master.UserName, master.EmployeeName, master.RequestStatusName, master.RequestStatusId));
        }
    }
}

/*
 * Seeds loans, permissions and master requests in a scope of the shared class fixture and reads
 * them back through IChangeRequestsSignaturesAppService.GetRequestSignaturesByRequestType,
 * checking that the filters on turn, pending user, department and the include-inactive flag apply
 * to each request type. Two employees, 71 (active, department D1) and 72 (inactive, department
 * D2), each get a loan and a permission. Employee 71 also has a general master request with a
 * change of day off hung on it. Users 71 and 72 are the signers, and all requests run on track 71.
 */
using BLL.Workflow._IAppServices;
using DAL.Workflow;
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.AttendanceRequests;
using DAL.Workflow.Entities.BasicData;
using DAL.Workflow.Entities.ChangeSig;
using Microsoft.Extensions.DependencyInjection;
using Models.Workflow;
using SharedKernel.Global.Entities;
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;
using SecurityUser = DAL.Workflow.Entities.SecurityUser;

namespace Workflow.Tests
{
    /// <summary>The change-request-signatures listing, through its interface from the program's container, on loan and permission chains.</summary>
    public class ChangeSigTests : IClassFixture<WorkflowApiFactory>
    {
        private readonly WorkflowApiFactory _factory;

        public ChangeSigTests(WorkflowApiFactory factory)
        {
            _factory = factory;
        }

        [Fact]
        public void DispatcherFindsTheSignaturesOfEachRequestTypeByItsFilters()
        {
            using var scope = _factory.MigratedScope();
            var db = scope.ServiceProvider.GetRequiredService<WorkflowContext>();
            db.Employees.AddRange(new Employee { EmployeeCode = 71, Name = "Active", ArabicName = "نشط", DepartmentCode = "D1", Active = 1, GeneralTypeCode = 2 },
                new Employee { EmployeeCode = 72, Name = "Left", DepartmentCode = "D2", Active = 0 });
            db.SecurityUsers.AddRange(new SecurityUser { SecurityUserCode = 71, UserName = "boss", Name = "Boss", IsActive = true }, new SecurityUser { SecurityUserCode = 72, UserName = "hr", Name = "HR", IsActive = true });
            db.WfTracks.Add(new WfTrack { TrackId = 71, Name = "مسار", NameEn = "Track" });
            db.Set<LoanType>().Add(new LoanType { LoanTypeCode = 71, Name = "Car", Arabic_Name = "سيارة" });
            db.Set<TimePermissionsType>().Add(new TimePermissionsType { TimePermissionCode = 71, Name = "Late", Arabic_Name = "تأخير" });
            // For each employee, a loan that user 71 signed at turn 1 and that waits at turn 0 on
            // user 72 with comment c71 or c72, plus a permission from 09:00 to 10:00 waiting on
            // user 72.
            foreach (var employee in new[] { 71, 72 })
            {
                var loan = new LoanRequest { EmployeeId = employee, RequestDate = new DateTime(2025, 3, 1), LoanTypeCode = 71, LoanAmount = 500, TrackCode = 71, RecordAddDate = DateTime.Now };
                db.LoanRequestSignatures.AddRange(new LoanRequestSignature { LoanRequestCodeNavigation = loan, UserId = 71, Turn = 1 }, new LoanRequestSignature { LoanRequestCodeNavigation = loan, UserId = 72, Turn = 0, SignatureComment = "c" + employee });
                var permission = new PermissionRequest { EmployeeId = employee, PermissionTypeId = 71, FromDate = new DateTime(2025, 3, 2, 9, 0, 0), ToDate = new DateTime(2025, 3, 2, 10, 0, 0), TrackCode = 71, AddDate = DateTime.Now };
                db.PermissionRequestSignatures.Add(new PermissionRequestSignature { PermissionRequest = permission, UserId = 72, Turn = 0 });
            }
            // A general request of employee 71 waiting on user 72 at turn 0.
            var master = new WfMasterRequest { MasterRequestNo = 1, RequestTypeCode = (int)ERequestType.GeneralRequest, TrackCode = 71, EmployeeCode = 71, CreationDate = DateTime.Now };
            master.WfMasterRequestsSignatures.Add(new WfMasterRequestsSignature { UserCode = 72, Turn = 0 });
            db.WfMasterRequests.Add(master);
            // Saved first so that the database assigns MasterRequestCode, which the day-off
            // signature then points at; without this the signature would carry an unassigned code.
            db.SaveChanges();
            db.ChangeDayOffRequestSignatures.Add(new ChangeDayOffRequestSignature { RequestCode = master.MasterRequestCode, UserCode = 71, Turn = 0, SignatureComment = "day off" });
            db.SaveChanges();
            var service = scope.ServiceProvider.GetRequiredService<IChangeRequestsSignaturesAppService>();
            // Passes type, turn, pending user, department and the include-inactive flag; the other
            // three arguments stay null in every case.
            List<ChangeRequestsSignaturesDto> Find(ERequestType? type, int? turn, int? user, string department, bool notActive)
                => service.GetRequestSignaturesByRequestType((int?)type, turn, user, null, department, null, notActive, null);

            // Without the flag, only active employee 71's loan waits on user 72, and it carries
            // its comment, the pending user's name and the track's English name.
            var loans = Find(ERequestType.LoanRequest, 0, 72, null, false);
            Assert.Equal("71 Car 500 c71 HR Track", string.Join(";", loans.Select(p => $"{p.EmployeeCode} {p.LoanType} {p.LoanAmount:0} {p.Comment} {p.PendingUserName} {p.TrackName}")));
            // With the flag set, department D2 alone finds inactive employee 72's loan; without
            // the flag, employee 72 drops out even when user and department match.
            Assert.Equal(72, Assert.Single(Find(ERequestType.LoanRequest, 0, null, "D2", true)).EmployeeCode);
            Assert.Empty(Find(ERequestType.LoanRequest, 0, 72, "D2", false));
            // With the flag set, both permissions waiting on user 72 come back, each starting at
            // 09:00 and each tagged with the permission request type code.
            var permissions = Find(ERequestType.PermissionRequest, 0, 72, null, true);
            Assert.Equal("71 Late 09:00,72 Late 09:00", string.Join(",", permissions.OrderBy(p => p.EmployeeCode).Select(p => $"{p.EmployeeCode} {p.PermissionType} {p.TimeFrom:HH:mm}")));
            Assert.All(permissions, p => Assert.Equal((int)ERequestType.PermissionRequest, p.RequestTypeCode));
            // a master request's type, and no type at all, reach the master requests
            Assert.Equal("71 60 Track;71 60 Track", string.Join(";", Find(ERequestType.GeneralRequest, 0, 72, "D1", false).Concat(Find(null, null, null, null, true)).Select(p => $"{p.EmployeeCode} {p.RequestTypeCode} {p.TrackName}")));
            // a change of day off keeps its chain in its own table, on the master request it hangs on
            Assert.Equal("71 18 day off", string.Join(";", Find(ERequestType.ChangeDayOffRequest, 0, 71, "D1", false).Select(p => $"{p.EmployeeCode} {p.RequestTypeCode} {p.Comment}")));
            // every other branch's query runs on the database (types with no rows here give none)
            Assert.All(Enum.GetValues<ERequestType>().Except(new[] { ERequestType.LoanRequest, ERequestType.PermissionRequest, ERequestType.GeneralRequest, ERequestType.ChangeDayOffRequest }), p => Assert.Empty(Find(p, null, null, null, true)));
        }
    }
}

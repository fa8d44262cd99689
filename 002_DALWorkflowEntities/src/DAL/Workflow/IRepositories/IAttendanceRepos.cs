using DAL.Workflow.Entities.AttendanceRequests;
using System;
using System.Linq;

namespace DAL.Workflow.IRepositories
{
    public interface IPermissionRequestRepo : IRepository<PermissionRequest>
    {
        PermissionRequest GetDetails(long id);
        bool CheckEmpHavePermissionRequestInDate(DateTime fromDate, DateTime toDate, int employeeId);
        bool CheckDuplicatePermissionRequest(PermissionRequest entity);
        int GetMonthMinutes(int employeeId, int permissionTypeId, DateTime date, long exceptId);
        void RemoveSignatures(long permissionRequestId);
    }

    public interface IPermissionRequestSignatureRepo : IRepository<PermissionRequestSignature>
    {
        IQueryable<PermissionRequestSignature> GetByUser(int userId);
        int GetCountByUser(int userId);
    }
}

/*
 * Declares the repositories for permission requests, vacation requests, vacation types and
 * vacation signatures, each an IRepository of its entity with the duplicate checks, totals and
 * per-user counts its request type needs. Vacation requests are handled by unit: GetUnit returns
 * the list of VacationRequest rows for one unit number, and GetNewUnitNumber hands out such
 * numbers.
 */
using DAL.Workflow.Entities.AttendanceRequests;
using System;
using System.Collections.Generic;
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

    public partial interface IPermissionRequestSignatureRepo : IRepository<PermissionRequestSignature>
    {
        IQueryable<PermissionRequestSignature> GetByUser(int userId);
        int GetCountByUser(int userId);
    }

    public interface ICombinedVacationRequestRepo : IRepository<VacationRequest>
    {
        /// <summary>
        /// Unlike IPermissionRequestRepo.GetDetails, which takes a request id, this one takes a
        /// unit number and returns one VacationRequest, while GetUnit returns the unit's list.
        /// </summary>
        VacationRequest GetDetails(long unitNumber);
        List<VacationRequest> GetUnit(long unitNumber);
        long GetNewUnitNumber();
        /// <summary>
        /// Returns double, so consumed days can be fractional, and the signature allows a null
        /// vacationTypeId.
        /// </summary>
        double GetConsumedDays(int employeeId, int? vacationTypeId, DateTime fromDate, DateTime toDate, long exceptUnitNumber);
        bool CheckDuplicateVacationRequest(VacationRequest entity, long vacationRequestId);
        bool CheckDuplicateLeaveTransaction(VacationRequest entity);
        bool CheckDuplicateReplacementRequest(VacationRequest entity, long vacationRequestId);
        bool CheckDuplicateReplacementVacation(VacationRequest entity);
        void DeleteVacationNotFound(List<long> vacationRequestIds, long unitNumber);
    }

    public interface IVacationTypeRepo : IRepository<VacationType>
    {
        bool GetReplacementEmployeeRequired(int vacationTypeId);
        bool CheckAnyVacationTypeIsFourth(List<int> vacationTypeIds);
    }

    public interface ICombinedVacationsRequestSignatureRepo : IRepository<VacationRequestSignature>
    {
        int GetCountByUser(int userId);
    }
}

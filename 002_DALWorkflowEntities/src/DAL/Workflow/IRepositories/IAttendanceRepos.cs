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

namespace DAL.Workflow.IRepositories
{
    using DAL.Workflow.Entities;
    using DAL.Workflow.Models;
    using System.Collections.Generic;

    public interface ICombinedVacationRequestRepo : IRepository<VacationRequest>
    {
        VacationRequest GetDetails(long unitNumber);
        List<VacationRequest> GetUnit(long unitNumber);
        long GetNewUnitNumber();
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

    public partial interface IWfEmployeeTrackRepo
    {
        WfEmployeeTrack GetEmployeeTrackReturnTrack(int employeeCode, short requestTypeId);
    }

    public partial interface IEmployeeRepo
    {
        EmployeeInfo GetEmployeeInfo(int employeeCode, string language, int branchId);
        int GetEmployeeWorkMinutes(int employeeCode, DateTime day, int startPeriodTransaction, out string firstTime, out string lastTime);
    }

    public partial interface IWfCommenRepo
    {
        bool CheckIsValidTrack(int employeeCode, short requestTypeId, int trackCode);
        WfEmployeeTrack GetEmployeeTrack(int employeeCode, int requestTypeId);
        int GetVacationEmployeeTrackCode(int employeeCode, short requestTypeId, int vacationTypeId);
        bool GetOutAutoWeekendDay(int employeeCode);
        byte GetVacationCollectCode(int vacationTypeId);
        VacationType GetVacationTypeById(int vacationTypeId);
        WfRequestType GetRequestType(short requestTypeId);
        EmailTemplate GetEmailTemplate(int emailTemplateTypeCode, int levelCode, byte? generalTypeCode, int jobTypeCode, int mainType);
        EmailTemplate GetEmailTemplateByCode(int emailTemplateCode);
        List<int> GetUserEmployees(int userCode, int privilegeType);
        List<int> GetClientUserCodes(int userCode);
    }
}

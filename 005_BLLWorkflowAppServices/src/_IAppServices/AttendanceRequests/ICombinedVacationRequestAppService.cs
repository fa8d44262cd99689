/*
 * Declares two services for combined vacation requests. The first reads, saves, removes and
 * cancels requests keyed by a long unit number, and answers the balance, consumption, day-off and
 * configuration queries a request form needs. The second lists and saves a client user's
 * signatures, keyed by signature id and branch. Both extend ILogData and ISendMailData.
 */
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using Models.Workflow.AttendanceRequests.Dto;
using SharedKernel.Global.Log;
using SharedKernel.Global.SendEmailSetting;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BLL.Workflow._IAppServices.AttendanceRequests
{
    public interface ICombinedVacationRequestAppService : ILogData, ISendMailData
    {
        Task<PagingResult<CombinedVacationRequestDto>> GetAll(RequestSearchDto search);
        Task<CombinedVacationRequestDto> GetDetails(long unitNumber, int actionBy);
        Task<CombinedVacationRequestDto> GetById(long unitNumber);
        Task SaveVacationRequest(CombinedVacationRequestDto dto);
        /// <summary>
        /// Saves a vacation from a MissionRequestDto; IPermissionRequestAppService has the same
        /// entry point for permissions.
        /// </summary>
        Task SaveVacationRequestFromMission(MissionRequestDto dto);
        Task Remove(long unitNumber, int actionBy);
        Task CancelRequest(long unitNumber, int actionBy, DateTime actionDate);
        /// <summary>
        /// unitNumber is nullable, so the form can be prepared when no request exists yet.
        /// </summary>
        PrepareVacationRequestDto PrepareVacationRequest(long? unitNumber, bool showVacationTime, bool addEmployees, bool fromSig, int actionBy);
        VacationConsumptionDto GetVacationConsumption(int employeeId, int? year);
        int GetVacationDayOffAndHoliday(int employeeId, DateTime fromDate, DateTime toDate);
        /// <summary>
        /// Both balance queries take the request date plus the earliest start and latest end dates;
        /// this one narrows the query to one vacation code.
        /// </summary>
        EmployeeVacationBalanceByTypeDto GetEmployeeVacationBalanceByType(int employeeCode, DateTime requestDate, DateTime minFromDate, DateTime maxToDate, int vacationCode);
        EmployeeInfoAndVacationBalanceDto GetEmployeeVacationBalance(int employeeCode, DateTime requestDate, DateTime minFromDate, DateTime maxToDate);
        byte GetVacationCollectCode(byte vacationCode);
        CombinedVacationMaxDaysPerMonthDto GetVacationToDateIfHaveMaxDaysPerMonth(byte vacationTypeId, string fromDateStr);
        bool CheckEmpHaveFingerprint(CombinedVacationRequestDto dto);
        /// <summary>
        /// Here the unit number is a nullable double, while the members above key requests by long.
        /// </summary>
        EmployeeInfoAndVacationBalanceDto GetEmployeeDetailsAndVacationBalance(int actionBy, int employeeCode, DateTime requestDate, DateTime minFromDate, DateTime maxToDate, double? unitNumber);
        VacationRequestConfigParameter GetCombinedVacationRequestConfigParameter();
    }

    public interface IClientVacationsRequestSignatureAppService : ILogData, ISendMailData
    {
        List<CombinedVacationRequestDto> GetCombinedVacationsRequestSignatureByClientUser(RequestSearchDto search);
        List<CombinedVacationRequestSignatureDto> GetCombinedVacationsRequestSignature(int actionBy, long unitNumber, int branchId);
        CombinedVacationRequestSignatureDto GetSignatureById(long signatureId, int branchId);
        List<CombinedVacationRequestDto> GetRequestHistory(RequestSearchDto search);
        void SaveSignature(CombinedVacationRequestSignatureDto dto);
        /// <summary>
        /// Takes the unit number as a double, though GetCombinedVacationsRequestSignature takes it
        /// as a long.
        /// </summary>
        Task<PrepareVacationsRequestSignatureDto> PrepareVacationRequestSignature(long signID, double unitNumber, int branchId);
    }
}

/*
 * Declares three services. The first handles permission requests keyed by long ids, with listing,
 * reads, single and batch saves, removal and cancellation. The second handles the signature chain,
 * with signatures listed by user and an employee's history. The third is a read-only
 * mission-request listing. The first two extend ILogData and ISendMailData; the mission service
 * extends neither.
 */
using Models.Workflow.BasicData.Dto;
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
    public interface IPermissionRequestAppService : ILogData, ISendMailData
    {
        Task<PagingResult<PermissionRequestGridDto>> GetAll(RequestSearchDto search);
        Task<PermissionRequestDetailsDto> GetDetails(long id);
        Task<PermissionCustomDetailDto> GetDetailsNavigation(long id);
        Task<PermissionRequestDto> GetById(long id);
        Task SavePermissionRequest(PermissionRequestDto dto, long id);
        /// <summary>
        /// Saves a whole list in one call; SavePermissionRequest takes one DTO and its id.
        /// </summary>
        Task SaveListPermissionRequest(List<PermissionRequestDto> list);
        Task Remove(long id, int actionBy);
        void CancelRequest(long id, int actionBy, DateTime actionDate);
        Task<PermissionCustomDetailDto> GetDetailsForSaveNavigation(long id);
        Task<PermissionReqDetailEmpInfoDto> GetDetailsWithEmployeeINfoNavigation(long id);
        bool CheckPermissionRequestIsOverloadBudget(PermissionRequestDto dto);
        List<TimePermissionsTypeDto> GetTimePermissionsTypeEffectInAppraisal();
        /// <summary>
        /// Saves a permission from a MissionRequestDto, as ICombinedVacationRequestAppService does
        /// for vacations.
        /// </summary>
        Task SavePermissionRequestFromMission(MissionRequestDto dto);
    }

    public interface IPermissionRequestSignaturesAppService : ILogData, ISendMailData
    {
        PermissionRequestSignatureDto GetSignatureById(long id);
        Task<List<PermissionRequestSignatureDto>> GetPermissionRequestsSignatures(long id);
        PagingResult<PermissionRequestSignatureGridDto> GetRequestSignaturesByUser(RequestSearchDto search);
        /// <summary>
        /// Returns a plain list, not a page like GetRequestSignaturesByUser.
        /// </summary>
        List<PermissionRequestSignatureGridDto> GetRequestHistoryForEmployee(RequestSearchDto search);
        void SaveSignature(PermissionRequestSignatureDto dto);
        /// <summary>
        /// Takes no arguments, so the implementation must work out on its own which employees to
        /// mail.
        /// </summary>
        void SendEmailToEmployeeAfterHrApproved();
    }

    public interface IMissionRequestAppService
    {
        Task<PagingResult<MissionRequestGridDto>> GetAll(RequestSearchDto search);
        MissionRequestOutPutDto GetMissionRequest(long missionRequestId, int requestTypeId);
    }
}

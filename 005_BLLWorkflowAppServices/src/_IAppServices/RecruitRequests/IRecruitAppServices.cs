/*
 * Declares three recruitment services. The first handles new-employees requests, with listing,
 * reads, save, removal, cancellation, and user and staff lookups. The second handles the
 * signatures on those requests. The third handles new hire requests, with their documents,
 * conditions, keeping records and onboarding. All three extend ILogData and ISendMailData.
 */
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using Models.Workflow.RecruitRequests;
using Models.Workflow.RecruitRequests.Dto;
using SharedKernel.Global.Dto;
using SharedKernel.Global.Log;
using SharedKernel.Global.SendEmailSetting;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BLL.Workflow._IAppServices.RecruitRequests
{
    public interface INewEmployeesRequestService : ILogData, ISendMailData
    {
        PagingResult<NewEmployeesRequestDto> GetAll(RequestSearchDto search);
        /// <summary>
        /// GetDetails and GetById take a long id, while GetWithOutSigById, the save, Remove and
        /// CancelRequest take an int.
        /// </summary>
        NewEmployeesRequestDto GetDetails(long id);
        NewEmployeesRequestDto GetById(long id);
        NewEmployeesRequestDto GetWithOutSigById(int id);
        /// <summary>
        /// Synchronous; the id and the acting user are passed separately from the DTO.
        /// </summary>
        void SaveNewEmployeesRequest(NewEmployeesRequestDto dto, int id, int actionBy);
        Task Remove(int id, int actionBy);
        void CancelRequest(int id, int actionBy, DateTime actionDate);
        /// <summary>
        /// groupCode is nullable, so the group may be left out of the query.
        /// </summary>
        List<SecurityUserDto> FindUsersByGroup(int locationCode, int userCode, int? groupCode);
        List<EmployeeListDto> GetBranchStaffReplacementData(BranchStaffReplacementDataSearchDto search);
    }

    public interface INewEmployeesRequestSignatureService : ILogData, ISendMailData
    {
        NewEmployeesRequestSignatureDto GetSignatureById(int id);
        Task<List<NewEmployeesRequestSignatureDto>> GetNewEmployeesRequestSignature(int id);
        PagingResult<NewEmployeesRequestDto> GetRequestByUser(RequestSearchDto search);
        void SaveSignature(NewEmployeesRequestSignatureDto dto);
    }

    public interface INewHireRequestAppService : ILogData, ISendMailData
    {
        PagingResult<NewHireRequestDto> GetAll(RequestSearchDto search);
        /// <summary>
        /// Needs the location code and the acting user as well as the id.
        /// </summary>
        Task<NewHireRequestDto> GetDetails(int id, int locationCode, int actionBy);
        NewHireRequestDto GetById(int id);
        Task SaveNewHireRequest(NewHireRequestDto dto, int actionBy, string countryCode);
        void Remove(int id, int actionBy);
        void CancelRequest(int id, int actionBy, DateTime actionDate);
        /// <summary>
        /// These three lists take a nullable request code, so they can be asked for with no request
        /// code.
        /// </summary>
        List<NewHireRequestDocumentDto> GetDocumentsFilesRead(int? newHireRequestCode, bool forDetail);
        List<NewHireRequestConditionDto> GetNewHirePositionCondition(string positionCode, int? newHireRequestCode);
        List<NewHireRequestKeepingDto> GetKeepingHireRequest(int? newHireRequestCode);
        /// <summary>
        /// locationCode is a byte here but an int in GetDetails.
        /// </summary>
        Task<NewHireRequestDto> GetNewHireRequestPrepareSave(int? newHireRequestCode, int actionBy, byte locationCode);
        Task<NewHireRequestSignatureDto> GetNewHireRequestForSaveSignature(int newHireRequestCode, int newHireRequestSignatureCode);
        List<NewEmployeesRequestDto> GetRequestLookups();
        void OnboardingActuallyEmployee(int id, int actionBy, DateTime actionDate);
    }
}

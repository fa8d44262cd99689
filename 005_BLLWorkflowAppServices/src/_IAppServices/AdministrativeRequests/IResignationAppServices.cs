/*
 * Declares three services for resignations: the request itself, its signature chain, and the
 * disclaimer signatures tied to a request. All three extend ILogData and ISendMailData. The
 * signature services list a user's items page by page from a RequestSearchDto and save one
 * signature DTO at a time.
 */
using DAL.Workflow.Models;
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using Models.Workflow.AdministrativeRequests.Dto;
using SharedKernel.Global.Log;
using SharedKernel.Global.SendEmailSetting;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BLL.Workflow._IAppServices.AdministrativeRequests
{
    public interface IResignationRequestAppService : ILogData, ISendMailData
    {
        PagingResult<ResignationRequestDetailsDto> GetAll(RequestSearchDto search);
        /// <summary>
        /// GetDetails and GetDetailsNavigation also take the acting user, while
        /// GetFullDetailsNavigation needs only the id.
        /// </summary>
        Task<ResignationRequestDetailsDto> GetDetails(int id, int actionBy);
        Task<ResignationRequestDetailsDto> GetDetailsNavigation(int id, int actionBy);
        Task<ResignationRequestDetailsDto> GetFullDetailsNavigation(int id);
        Task<ResignationRequestDto> GetById(int id);
        Task SaveResignationRequest(ResignationRequestDto dto, int id);
        Task Remove(int id, int actionBy);
        /// <summary>
        /// Synchronous, and the action date comes from the caller.
        /// </summary>
        void CancelRequest(int id, int actionBy, DateTime actionDate);
    }

    public interface IResignationRequestSignaturesAppService : ILogData, ISendMailData
    {
        ResignationRequestSignatureDto GetSignatureById(int id);
        Task<List<ResignationRequestSignatureDto>> GetResignationRequestsSignatures(int id);
        PagingResult<ResignationRequestSignatureDto> GetRequestSignaturesByUser(RequestSearchDto search);
        PagingResult<ResignationRequestSignatureDto> GetRequestHistory(RequestSearchDto search);
        Task SaveSignature(ResignationRequestSignatureDto dto);
    }

    public interface IDisclaimerSignaturesAppService : ILogData, ISendMailData
    {
        Task<DisclaimerSignatureDto> GetDisclaimerSignatureById(int id);
        Task<List<DisclaimerSignatureDto>> GetDisclaimerRequestSignatures(int requestCode);
        /// <summary>
        /// Pages DisclaimerRequestModel items, a model type, where the other listings here page
        /// DTOs.
        /// </summary>
        PagingResult<DisclaimerRequestModel> GetRequestSignaturesByUser(RequestSearchDto search);
        Task SaveDisclaimerSignature(DisclaimerSignatureDto dto);
        Task<DisclaimerSignatureDto> GetVacDataForDisclaimer(int requestId, int id);
    }
}

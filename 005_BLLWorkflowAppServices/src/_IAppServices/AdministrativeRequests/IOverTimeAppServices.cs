/*
 * Contracts of four overtime services, each carrying log and mail settings. The first covers paged
 * grids and a file upload. The second covers signatures of plain overtime requests. The third
 * covers the Symphony overtime request with its forms, type, budget and salary lookups. The fourth
 * covers Symphony request signatures.
 */
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using Models.Workflow.AdministrativeRequests.Dto;
using Models.Workflow.BasicData.Dto;
using SharedKernel.Global.Log;
using SharedKernel.Global.SendEmailSetting;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BLL.Workflow._IAppServices.AdministrativeRequests
{
    public partial interface IOverTimeRequestAppService : ILogData, ISendMailData
    {
        /// <summary>
        /// displayUserName is optional and false when omitted.
        /// </summary>
        Task<PagingResult<OverTimeRequestGridDto>> GetPagedAsync(RequestSearchDto search, bool displayUserName = false);
        /// <summary>
        /// Takes a posted file and returns a list of per-employee error DTOs. The client's date and
        /// time are passed in, not read on the server.
        /// </summary>
        List<OverTimeRequestEmployeeErrorDto> UploadOverTimeRequests(SharedKernel.Global.Dto.PostedFileDataDto file, int actionBy, DateTime clientDateTime);
        /// <summary>
        /// Takes a master company id that may be null.
        /// </summary>
        Task<PagingResult<OverTimeRequestGridDto>> GetAllAdministrative_OverTimeRequest_Async(Models.Workflow.AdministrativeRequests.Mscmws.GetAllAdministrative_OverTimeRequest_Request input, long? masterCompany);
    }

    public interface IOverTimeRequestSignaturesAppService : ILogData, ISendMailData
    {
        OverTimeRequestSignatureDto GetSignatureById(int id);
        Task<List<OverTimeRequestSignatureDto>> GetOverTimeRequestsSignatures(long id);
        PagingResult<OverTimeRequestSignatureGridDto> GetRequestSignaturesByUser(RequestSearchDto search);
        PagingResult<OverTimeRequestSignatureGridDto> GetRequestHistoryForEmployee(RequestSearchDto search);
        void SaveSignature(OverTimeRequestSignatureDto signature);
    }

    public interface IOverTimeSymphonyRequestAppService : ILogData, ISendMailData
    {
        Task<PagingResult<OverTimeSymphonyRequestDto>> GetAllSearch(RequestSearchDto search);
        Task<OverTimeSymphonyRequestDto> GetDetails(long id);
        Task<OverTimeSymphonyRequestDto> GetById(long id);
        Task SaveOverTimeSymphonyRequest(OverTimeSymphonyRequestDto request, long id);
        void Remove(long id, int actionBy);
        /// <summary>
        /// Cancelling takes an action date from the caller and is separate from Remove.
        /// </summary>
        void CancelRequest(long id, int actionBy, DateTime actionDate);
        Task<OverTimeSymphonyRequestDto> GetCustomDetailsForSign(long id);
        /// <summary>
        /// GetForSave and GetForAdd take the same optional request id and acting user and return
        /// the same form DTO.
        /// </summary>
        Task<OverTimeSymphonyRequestFormDto> GetForSave(long? id, int actionBy);
        Task<OverTimeSymphonyRequestFormDto> GetForAdd(long? id, int actionBy);
        OverTimeTypeDto GetOvertimeTypeByCode(int id);
        Task<List<OverTimeRequestSignatureDto>> GetAllSignaturesByOverTimeRequestId(long id);
        /// <summary>
        /// Both arguments may be null.
        /// </summary>
        OverTimeTypeDto GetOvertimeType(int? employeeCode, DateTime? overtimeDate);
        List<BudgetDto> GetBudgetDetailsBysectionCode(string sectionCode);
        double? GetEmployeeBasicSalary(int employeeCode);
    }

    public interface IOverTimeSymphonyRequestSignaturesAppService : ILogData, ISendMailData
    {
        OverTimeSymphonyRequestSignatureDto GetDetails(int id);
        PagingResult<OverTimeRequestSignatureGridDto> GetRequestSignaturesByUser(RequestSearchDto search);
        Task<OverTimeSymphonyRequestSignatureDto> GetForSaveSignature(int? id, int? requestId);
        void SaveSignature(OverTimeSymphonyRequestSignatureDto signature);
    }
}

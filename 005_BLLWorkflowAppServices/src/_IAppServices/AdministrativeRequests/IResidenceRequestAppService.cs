/*
 * Declares the residence-request service: paged listing, detail reads, add, edit and remove, and
 * the residence-type, fee and employee lookups its form needs. It also takes on the members of
 * ILogData and ISendMailData, so an implementation must supply those as well.
 */
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using Models.Workflow.AdministrativeRequests.Dto;
using SharedKernel.Global.Dto;
using SharedKernel.Global.Log;
using SharedKernel.Global.SendEmailSetting;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BLL.Workflow._IAppServices.AdministrativeRequests
{
    public interface IResidenceRequestAppService : ILogData, ISendMailData
    {
        PagingResult<WfMasterRequestDto> GetAll(RequestSearchDto search);
        Task<WfResidenceRequestOutPutDto> GetDetails(int id);
        Task<WfResidenceRequestOutPutDto> GetDetailsWithNavigation(int id);
        /// <summary>
        /// The only synchronous read by id; the other by-id reads return the same output DTO
        /// through a Task.
        /// </summary>
        WfResidenceRequestOutPutDto GetWithOutSigById(int id);
        Task<WfResidenceRequestOutPutDto> GetById(int id);
        Task Add(WfResidenceRequestSaveDto dto);
        Task Edit(WfResidenceRequestSaveDto dto);
        Task Remove(int id, int actionBy);
        List<EmployeeDto> GetEmployeeByDivisionAndResidenceType(int actionBy, SearchEmployeeResidenceDto search);
        List<ResidenceTypeDto> GetResidenceType();
        List<TypeResidencyFeeDto> GetTypeResidencyFee();
        /// <summary>
        /// The nullable result allows for an employee and residence-type pair that has no track.
        /// </summary>
        int? GetTrackForResidenceType(int employeeCode, int residenceTypeCode);
        Task<ResidenceTypesAndRequestPrintDto> GetResidenceTypeAndRequestPrint(int requestId);
        List<ResidencyFeesNationalityDto> ResidencyFeesNationalitiesEstablishment();
        Task<bool> ChangeResidenceRequestPaymentNo(int requestId, string paymentNo);
    }
}

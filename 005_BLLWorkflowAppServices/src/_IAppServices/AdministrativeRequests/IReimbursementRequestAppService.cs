/*
 * Contract of the reimbursement request service, with log and mail settings: paged search, reads
 * of one request, async add, edit and removal.
 */
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using Models.Workflow.AdministrativeRequests.Dto;
using SharedKernel.Global.Log;
using SharedKernel.Global.SendEmailSetting;
using System.Threading.Tasks;

namespace BLL.Workflow._IAppServices.AdministrativeRequests
{
    public interface IReimbursementRequestAppService : ILogData, ISendMailData
    {
        PagingResult<WfMasterRequestDto> GetAll(RequestSearchDto search);
        WfMasterRequestDto GetDetails(int id);
        WfMasterRequestDto GetWithOutSigById(int id);
        WfMasterRequestDto GetById(int id);
        Task Add(WfReimbursementRequestSaveDto dto);
        Task Edit(WfReimbursementRequestSaveDto dto);
        Task Remove(int id, int actionBy);
        /// <summary>
        /// Returns the save DTO for a request id, the same type that Add and Edit take.
        /// </summary>
        WfReimbursementRequestSaveDto GetDetailCustomForSave(int requestId);
    }
}

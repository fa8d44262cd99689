/*
 * Contract of a service for change-section-department requests, built on IMasterRequestsAppService
 * and mail settings. It adds a paged search, three reads of one request and an async removal.
 */
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using SharedKernel.Global.SendEmailSetting;
using System.Threading.Tasks;

namespace BLL.Workflow._IAppServices.AdministrativeRequests
{
    public interface IChangeSectionDepartRequestAppService : IMasterRequestsAppService, ISendMailData
    {
        PagingResult<WfMasterRequestDto> GetAll(RequestSearchDto search);
        WfMasterRequestDto GetDetails(int id);
        WfMasterRequestDto GetWithOutSigById(int id);
        WfMasterRequestDto GetById(int id);
        /// <summary>
        /// actionBy is the user who removes the request.
        /// </summary>
        Task Remove(int id, int actionBy);
    }
}

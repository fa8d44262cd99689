/*
 * Contract of the introduction letter request service, with log and mail settings. It covers paged
 * search, reads, saving one save DTO for a request, removal and lists of letter types, authorities
 * and authentications.
 */
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using Models.Workflow.AdministrativeRequests.Dto;
using Models.Workflow.BasicData.Dto;
using SharedKernel.Global.Log;
using SharedKernel.Global.SendEmailSetting;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BLL.Workflow._IAppServices.AdministrativeRequests
{
    public interface IIntroductionletterRequestAppService : ILogData, ISendMailData
    {
        PagingResult<WfMasterRequestDto> GetAll(RequestSearchDto search);
        Task<WfMasterRequestDto> GetDetails(int id);
        WfMasterRequestDto GetWithOutSigById(int id);
        Task<WfMasterRequestDto> GetById(int id);
        Task SaveIntroductionletterRequest(WfIntroductionletterRequestSaveDto dto);
        Task Remove(int id, int actionBy);
        /// <summary>
        /// A separate call from saving: it takes the request id and the acting user.
        /// </summary>
        Task SendEmailAfterApprovingRequest(int id, int actionBy);
        List<letterTypeDto> GetletterTypes();
        List<LetterAuthorityDto> GetLetterAuthorities();
        List<LetterAuthenticationDto> GetLetterAuthentications();
    }
}

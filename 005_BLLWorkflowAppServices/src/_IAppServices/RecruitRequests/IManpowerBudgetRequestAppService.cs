/*
 * Declares the manpower-budget request service: a paged grid, reads, add and edit from a save DTO,
 * removal, and position budget details for a section.
 */
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using Models.Workflow.RecruitRequests.Dto;
using SharedKernel.Global.Log;
using SharedKernel.Global.SendEmailSetting;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BLL.Workflow._IAppServices.RecruitRequests
{
    public interface IManpowerBudgetRequestAppService : ILogData, ISendMailData
    {
        PagingResult<ManpowerBudgetRequestOutPutGridDto> GetAll(RequestSearchDto search);
        Task<WfMasterRequestDto> GetDetails(int id);
        WfMasterRequestDto GetWithOutSigById(int id);
        Task<WfMasterRequestDto> GetById(int id);
        Task Add(WfManpowerBudgetRequestSaveDto dto);
        Task Edit(WfManpowerBudgetRequestSaveDto dto);
        Task Remove(int id, int actionBy);
        /// <summary>
        /// masterRequestCode is nullable, so details can be asked for a section without naming a
        /// request.
        /// </summary>
        List<PositionBudgetDetailsDto> GetPositionBudgetDetails(string sectionCode, int? masterRequestCode);
    }
}

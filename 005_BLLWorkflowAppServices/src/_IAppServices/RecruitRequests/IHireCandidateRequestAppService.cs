/*
 * Declares the hire-candidate request service: a paged grid, detail and by-id reads, add and edit
 * from a WfMasterRequestDto, and removal. Two further queries return a section code for a
 * new-employees request and user codes for a list of recruit job position codes.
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
    public interface IHireCandidateRequestAppService : ILogData, ISendMailData
    {
        PagingResult<HireCandidateRequestOutPutGridDto> GetAll(RequestSearchDto search);
        Task<WfHireCandidateRequestOutPutDto> GetDetails(int id);
        WfHireCandidateRequestOutPutDto GetWithOutSigById(int id);
        Task<WfHireCandidateRequestOutPutDto> GetById(int id);
        Task Add(WfMasterRequestDto dto);
        Task Edit(WfMasterRequestDto dto);
        Task Remove(int id, int actionBy);
        Task<string> GetSectionCodeByNewEmployeesRequestCode(int newEmployeesRequestCode);
        List<int> GetForeignerUsersCodeHaveApprovalReq(List<string> recruitJobPositionCodeList);
    }
}

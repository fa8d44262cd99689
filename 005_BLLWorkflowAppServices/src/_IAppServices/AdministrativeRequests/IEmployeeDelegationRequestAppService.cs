/*
 * Contract of the employee delegation request service: async read and add of a master request,
 * finding its code by delegation id, and removal.
 */
using Models.Workflow;
using SharedKernel.Global.Log;
using SharedKernel.Global.SendEmailSetting;
using System.Threading.Tasks;

namespace BLL.Workflow._IAppServices.AdministrativeRequests
{
    public interface IEmployeeDelegationRequestAppService : ILogData, ISendMailData
    {
        Task<WfMasterRequestDto> GetById(int id);
        Task Add(WfMasterRequestDto dto);
        int GetMasterRequestCodeByDelegationId(int delegationId);
        Task Remove(int id, int actionBy);
    }
}

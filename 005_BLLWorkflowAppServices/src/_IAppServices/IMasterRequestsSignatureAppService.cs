/*
 * Declares reading a master request's signatures, optionally only those still waiting.
 */
using Models.Workflow;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BLL.Workflow._IAppServices
{
    public interface IMasterRequestsSignatureAppService
    {
        Task<List<WfMasterRequestsSignatureDto>> GetMasterRequestsSignatures(int masterRequestCode, bool onlyWaiting);
    }
}

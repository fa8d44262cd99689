/*
 * Reads a master request's signature rows through the unit of work and maps them to DTOs,
 * optionally keeping only the steps still waiting for action.
 */
using AutoMapper;
using BLL.Workflow._IAppServices;
using BLL.Workflow.Helper;
using DAL.Workflow;
using Models.Workflow;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace BLL.Workflow.AppServices
{
    public class MasterRequestsSignatureAppService : IMasterRequestsSignatureAppService
    {
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMapper _mapper;

        public MasterRequestsSignatureAppService(IUnitOfWork unitOfWork, IMapper mapper)
        {
            _unitOfWork = unitOfWork;
            _mapper = mapper;
        }

        /// <summary>The request's signatures in step order; only those still waiting for action when onlyWaiting.</summary>
        public Task<List<WfMasterRequestsSignatureDto>> GetMasterRequestsSignatures(int masterRequestCode, bool onlyWaiting)
        {
            // A request that is not found yields null here, and the null-conditional chain below
            // turns that into an empty list rather than an exception.
            var request = _unitOfWork.MasterRequestRepo.GetById(masterRequestCode);
            // When onlyWaiting is false, the first operand lets every row pass. Ordering by
            // StepNumber gives the chain order, for example steps 1, 2, 3.
            var signatures = request?.WfMasterRequestsSignatures.Where(p => !onlyWaiting || p.Approved == (byte)RequestAction.WaitingAction).OrderBy(p => p.StepNumber);
            return Task.FromResult(_mapper.Map<List<WfMasterRequestsSignatureDto>>(signatures?.ToList() ?? new List<DAL.Workflow.Entities.WfMasterRequestsSignature>()));
        }
    }
}

/*
 * Delegation requests handled as master requests. Reads, saves and removals go to the base class
 * helpers, with the delegation navigation as the selector. One extra query finds the master
 * request that covers a given delegation.
 */
using AutoMapper;
using BLL.Workflow._IAppServices.AdministrativeRequests;
using DAL.Workflow;
using Models.Workflow;
using System.Linq;
using System.Threading.Tasks;

namespace BLL.Workflow.AppServices.AdministrativeRequests
{
    public class EmployeeDelegationRequestAppService : MasterRequestsAppService, IEmployeeDelegationRequestAppService
    {
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _unitOfWork;

        public EmployeeDelegationRequestAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper)
        {
            _unitOfWork = unitOfWork;
            _mapper = mapper;
        }

        /// <summary>
        /// The map runs synchronously, and Task.FromResult only wraps the finished DTO, so callers
        /// awaiting this get no asynchrony.
        /// </summary>
        public Task<WfMasterRequestDto> GetById(int id) => Task.FromResult(_mapper.Map<WfMasterRequestDto>(GetRequest(id, p => p.EmployeeDelegationRequestNavigations)));

        /// <summary>
        /// Saving is delegated whole to the base SaveRequest, with the delegation navigation
        /// selecting which child rows belong to the request.
        /// </summary>
        public Task Add(WfMasterRequestDto dto) => SaveRequest(dto, p => p.EmployeeDelegationRequestNavigations);

        /// <summary>The master request that asks approval for the delegation; 0 when there is none.</summary>
        public int GetMasterRequestCodeByDelegationId(int delegationId)
            => _unitOfWork.EmployeeDelegationRequestRepo.GetAll().Where(p => p.EmpDelegationId == delegationId).Select(p => p.MasterRequestCode).FirstOrDefault();

        public Task Remove(int id, int actionBy) => RemoveRequest(id, actionBy, p => p.EmployeeDelegationRequestNavigations);
    }
}

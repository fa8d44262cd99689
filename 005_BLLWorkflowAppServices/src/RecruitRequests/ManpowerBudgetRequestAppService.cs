/*
 * Serves manpower budget requests through the shared MasterRequestsAppService helpers with the
 * WF_ManpowerBudgetRequestNavigations detail, and reports a section's budget use per position.
 * GetPositionBudgetDetails first sums, in one grouped query, the counts asked for by the section's
 * requests that no signer has rejected. It then joins those sums in memory onto the section's
 * PositionBudget rows to give requested and remaining counts.
 */
using AutoMapper;
using BLL.Workflow._IAppServices.RecruitRequests;
using BLL.Workflow.Helper;
using DAL.Workflow;
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using Models.Workflow.RecruitRequests.Dto;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace BLL.Workflow.AppServices.RecruitRequests
{
    public class ManpowerBudgetRequestAppService : MasterRequestsAppService, IManpowerBudgetRequestAppService
    {
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _unitOfWork;

        public ManpowerBudgetRequestAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper)
        {
            _unitOfWork = unitOfWork;
            _mapper = mapper;
        }

        public PagingResult<ManpowerBudgetRequestOutPutGridDto> GetAll(RequestSearchDto search) => SearchRequests<ManpowerBudgetRequestOutPutGridDto>(search, p => p.WF_ManpowerBudgetRequestNavigations);

        /// <summary>
        /// GetDetails loads signatures and GetWithOutSigById does not. Both map to the general
        /// WfMasterRequestDto.
        /// </summary>
        public Task<WfMasterRequestDto> GetDetails(int id) => Task.FromResult(_mapper.Map<WfMasterRequestDto>(GetRequest(id, p => p.WF_ManpowerBudgetRequestNavigations)));

        public WfMasterRequestDto GetWithOutSigById(int id) => _mapper.Map<WfMasterRequestDto>(GetRequest(id, p => p.WF_ManpowerBudgetRequestNavigations, false));

        public Task<WfMasterRequestDto> GetById(int id) => GetDetails(id);

        /// <summary>
        /// Add and Edit are the same call, because SaveRequest chooses between adding and editing
        /// by dto.MasterRequestCode.
        /// </summary>
        public Task Add(WfManpowerBudgetRequestSaveDto dto) => SaveRequest(dto, p => p.WF_ManpowerBudgetRequestNavigations);

        public Task Edit(WfManpowerBudgetRequestSaveDto dto) => SaveRequest(dto, p => p.WF_ManpowerBudgetRequestNavigations);

        public Task Remove(int id, int actionBy) => RemoveRequest(id, actionBy, p => p.WF_ManpowerBudgetRequestNavigations);

        /// <summary>
        /// The section's position budgets, with what the section's other requests that are not
        /// rejected ask for each position (the request being edited left out) and what is left.
        /// </summary>
        public List<PositionBudgetDetailsDto> GetPositionBudgetDetails(string sectionCode, int? masterRequestCode)
        {
            // A request counts unless some signature is Rejected, so both pending and approved
            // requests use up budget. A null masterRequestCode leaves every request in. Passing
            // the code of the request being edited keeps its own count out, so it is not counted
            // twice.
            var requested = _unitOfWork.MasterRequestRepo.GetAll()
                .Where(p => p.WF_ManpowerBudgetRequestNavigations.SectionCode == sectionCode && p.MasterRequestCode != masterRequestCode
                    && !p.WfMasterRequestsSignatures.Any(s => s.Approved == (byte)RequestAction.Rejected))
                .GroupBy(p => p.WF_ManpowerBudgetRequestNavigations.PositionCode)
                .Select(g => new { PositionCode = g.Key, Count = g.Sum(p => p.WF_ManpowerBudgetRequestNavigations.RequestedCount) })
                .ToDictionary(p => p.PositionCode ?? "", p => p.Count);
            // Budget rows are ordered and loaded before the in-memory Select. A position with no
            // requests gets 0 from GetValueOrDefault, and a null PositionCode on either side is
            // keyed as an empty string so the two still match. Example: budget 10 with requests of
            // 3 and 4 gives requested 7 and remaining 3. Requests above the budget make
            // RemainingCount negative.
            return _unitOfWork.PositionBudgetRepo.GetAll().Where(p => p.SectionCode == sectionCode).OrderBy(p => p.PositionCode).ToList()
                .Select(p => new PositionBudgetDetailsDto
                {
                    PositionCode = p.PositionCode,
                    BudgetCount = p.BudgetCount,
                    RequestedCount = requested.GetValueOrDefault(p.PositionCode ?? ""),
                    RemainingCount = p.BudgetCount - requested.GetValueOrDefault(p.PositionCode ?? "")
                }).ToList();
        }
    }
}

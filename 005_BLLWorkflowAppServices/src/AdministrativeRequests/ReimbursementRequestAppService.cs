/*
 * Serves reimbursement requests by handing each read, save and delete to the
 * MasterRequestsAppService helpers, each with the selector p => p.ReimbursementRequestNavigations
 * so they act on the reimbursement details of the master request. Reads are mapped with AutoMapper
 * to WfMasterRequestDto, or to the save DTO for the edit form, and GetById simply returns
 * GetDetails.
 */
using AutoMapper;
using BLL.Workflow._IAppServices.AdministrativeRequests;
using DAL.Workflow;
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using Models.Workflow.AdministrativeRequests.Dto;
using System.Threading.Tasks;

namespace BLL.Workflow.AppServices.AdministrativeRequests
{
    public class ReimbursementRequestAppService : MasterRequestsAppService, IReimbursementRequestAppService
    {
        private readonly IMapper _mapper;

        public ReimbursementRequestAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper)
        {
            _mapper = mapper;
        }

        public PagingResult<WfMasterRequestDto> GetAll(RequestSearchDto search) => SearchRequests<WfMasterRequestDto>(search, p => p.ReimbursementRequestNavigations);

        public WfMasterRequestDto GetDetails(int id) => _mapper.Map<WfMasterRequestDto>(GetRequest(id, p => p.ReimbursementRequestNavigations));

        /// <summary>
        /// Differs from GetDetails only by passing false as GetRequest's third argument.
        /// </summary>
        public WfMasterRequestDto GetWithOutSigById(int id) => _mapper.Map<WfMasterRequestDto>(GetRequest(id, p => p.ReimbursementRequestNavigations, false));

        public WfMasterRequestDto GetById(int id) => GetDetails(id);

        /// <summary>
        /// Add and Edit make the same SaveRequest call, so nothing here tells an add from an edit;
        /// that rests on SaveRequest and the DTO passed in.
        /// </summary>
        public Task Add(WfReimbursementRequestSaveDto dto) => SaveRequest(dto, p => p.ReimbursementRequestNavigations);

        public Task Edit(WfReimbursementRequestSaveDto dto) => SaveRequest(dto, p => p.ReimbursementRequestNavigations);

        public Task Remove(int id, int actionBy) => RemoveRequest(id, actionBy, p => p.ReimbursementRequestNavigations);

        /// <summary>The request as the edit form saves it: the reimbursement and payment data and the attached files.</summary>
        public WfReimbursementRequestSaveDto GetDetailCustomForSave(int requestId) => _mapper.Map<WfReimbursementRequestSaveDto>(GetRequest(requestId, p => p.ReimbursementRequestNavigations, false));
    }
}

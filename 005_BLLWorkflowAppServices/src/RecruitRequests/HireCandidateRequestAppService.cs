/*
 * Serves hire-candidate requests by passing the HireCandidateRequestNavigations detail to the
 * shared MasterRequestsAppService helpers for searching, reading, saving and removing. Reads add
 * the section code of the new-employees request the candidate fills, found by a separate query on
 * that request's code. It also lists the candidate users of fully approved foreign hires for a set
 * of job positions.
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
    public class HireCandidateRequestAppService : MasterRequestsAppService, IHireCandidateRequestAppService
    {
        /// <summary>
        /// Hides the base fields of the same names. The constructor hands the same instances to
        /// both.
        /// </summary>
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _unitOfWork;

        public HireCandidateRequestAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper)
        {
            _unitOfWork = unitOfWork;
            _mapper = mapper;
        }

        /// <summary>
        /// The detail selector both includes the detail row and, through HasDetail, limits results
        /// to requests that have one.
        /// </summary>
        public PagingResult<HireCandidateRequestOutPutGridDto> GetAll(RequestSearchDto search) => SearchRequests<HireCandidateRequestOutPutGridDto>(search, p => p.HireCandidateRequestNavigations);

        /// <summary>The request with the section of the new-employees request it fills.</summary>
        private WfHireCandidateRequestOutPutDto Output(int id, bool withSignatures)
        {
            var dto = _mapper.Map<WfHireCandidateRequestOutPutDto>(GetRequest(id, p => p.HireCandidateRequestNavigations, withSignatures));
            // A missing new-employees request code becomes 0 and is looked up as such. When no row
            // matches, FirstOrDefault leaves SectionCode null.
            dto.SectionCode = SectionCode(dto.HireCandidateRequestNavigations.NewEmployeesRequestCode.GetValueOrDefault());
            return dto;
        }

        private string SectionCode(int newEmployeesRequestCode) => _unitOfWork.NewEmployeesRequestRepo.GetAll().Where(p => p.NewEmployeesRequestCode == newEmployeesRequestCode).Select(p => p.SectionCode).FirstOrDefault();

        /// <summary>
        /// GetDetails includes the signatures, while GetWithOutSigById skips them but still loads
        /// the request's files.
        /// </summary>
        public Task<WfHireCandidateRequestOutPutDto> GetDetails(int id) => Task.FromResult(Output(id, true));

        public WfHireCandidateRequestOutPutDto GetWithOutSigById(int id) => Output(id, false);

        public Task<WfHireCandidateRequestOutPutDto> GetById(int id) => GetDetails(id);

        /// <summary>
        /// Add and Edit both go to SaveRequest, which chooses between adding and editing by whether
        /// dto.MasterRequestCode is nonzero, not by which method was called.
        /// </summary>
        public Task Add(WfMasterRequestDto dto) => SaveRequest(dto, p => p.HireCandidateRequestNavigations);

        public Task Edit(WfMasterRequestDto dto) => SaveRequest(dto, p => p.HireCandidateRequestNavigations);

        public Task Remove(int id, int actionBy) => RemoveRequest(id, actionBy, p => p.HireCandidateRequestNavigations);

        /// <summary>
        /// Uses the same query as the section lookup in the read methods, so a code with no
        /// matching row gives null.
        /// </summary>
        public Task<string> GetSectionCodeByNewEmployeesRequestCode(int newEmployeesRequestCode) => Task.FromResult(SectionCode(newEmployeesRequestCode));

        /// <summary>The users of the foreign candidates for the job positions whose requests every signer has approved.</summary>
        public List<int> GetForeignerUsersCodeHaveApprovalReq(List<string> recruitJobPositionCodeList)
            => _unitOfWork.MasterRequestRepo.GetAll()
                .Where(p => p.HireCandidateRequestNavigations.IsForeigner && p.HireCandidateRequestNavigations.CandidateUserCode != null
                    && recruitJobPositionCodeList.Contains(p.HireCandidateRequestNavigations.RecruitJobPositionCode)
                    && p.WfMasterRequestsSignatures.Any() && p.WfMasterRequestsSignatures.All(s => s.Approved == (byte)RequestAction.Accepted))
                .Select(p => p.HireCandidateRequestNavigations.CandidateUserCode.Value).Distinct().ToList();
    }
}

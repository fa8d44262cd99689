/*
 * Introduction letter requests handled as master requests. The search, read, save and remove calls
 * go to the base class helpers, each given the letter navigation as the selector.
 * SendEmailAfterApprovingRequest loads a request, checks that every signature is accepted, picks
 * the recipient and mails them when mail sending is configured. Three lookups return whole tables
 * (letter types, authorities, authentications) mapped to DTOs for the form.
 */
using AutoMapper;
using BLL.Workflow._IAppServices.AdministrativeRequests;
using BLL.Workflow.Helper;
using DAL.Workflow;
using DALTATO.Exceptions;
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using Models.Workflow.AdministrativeRequests.Dto;
using Models.Workflow.BasicData.Dto;
using Models.Workflow.Resource;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace BLL.Workflow.AppServices.AdministrativeRequests
{
    public class IntroductionletterRequestAppService : MasterRequestsAppService, IIntroductionletterRequestAppService
    {
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _unitOfWork;

        public IntroductionletterRequestAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper)
        {
            _unitOfWork = unitOfWork;
            _mapper = mapper;
        }

        /// <summary>
        /// The search itself lives in the base SearchRequests, which is given only the letter
        /// navigation so it reaches the letter rows.
        /// </summary>
        public PagingResult<WfMasterRequestDto> GetAll(RequestSearchDto search) => SearchRequests<WfMasterRequestDto>(search, p => p.IntroductionletterRequestNavigations);

        public Task<WfMasterRequestDto> GetDetails(int id) => Task.FromResult(_mapper.Map<WfMasterRequestDto>(GetRequest(id, p => p.IntroductionletterRequestNavigations)));

        /// <summary>
        /// This differs from GetDetails only in passing false as the third argument to GetRequest,
        /// and it runs without a task wrapper.
        /// </summary>
        public WfMasterRequestDto GetWithOutSigById(int id) => _mapper.Map<WfMasterRequestDto>(GetRequest(id, p => p.IntroductionletterRequestNavigations, false));

        /// <summary>
        /// This is an alias for GetDetails, so both return the same DTO.
        /// </summary>
        public Task<WfMasterRequestDto> GetById(int id) => GetDetails(id);

        public Task SaveIntroductionletterRequest(WfIntroductionletterRequestSaveDto dto) => SaveRequest(dto, p => p.IntroductionletterRequestNavigations);

        public Task Remove(int id, int actionBy) => RemoveRequest(id, actionBy, p => p.IntroductionletterRequestNavigations);

        /// <summary>Once every signer has approved the request, mails its employee (else its creator) that the letter is approved.</summary>
        public Task SendEmailAfterApprovingRequest(int id, int actionBy)
        {
            // The request is loaded with its signatures so the approval check below can look at
            // each of them.
            var request = GetRequest(id, p => p.IntroductionletterRequestNavigations);
            // Any signature whose Approved is not Accepted (waiting or rejected) refuses the mail.
            // A request with no signatures passes this check, because Any over an empty list is
            // false.
            if (request.WfMasterRequestsSignatures.Any(p => p.Approved != (byte)RequestAction.Accepted))
                throw new CustomException(WorkflowCommonRes.MsgRequestNotApproved);
            // With an employee code, the recipient is the first security user linked to that
            // employee. Without one, it is the user who created the request. Either lookup may
            // find nobody.
            var user = request.EmployeeCode.HasValue
                ? _unitOfWork.SecurityUserRepo.GetAll().FirstOrDefault(p => p.EmployeeCode == request.EmployeeCode)
                : _unitOfWork.SecurityUserRepo.GetById(request.CreatedBy);
            // No mail and no error when mail sending is off or unconfigured, or when the recipient
            // is missing or has no email. The call then simply completes.
            if (SendMailData?.IsSendMail == true && !string.IsNullOrEmpty(user?.Email))
                SendMail(user.Email, string.Format(WorkflowCommonRes.MailRequestApprovedSubject, request.MasterRequestNo),
                    string.Format(WorkflowCommonRes.MailRequestApprovedBody, user.Name, request.MasterRequestNo, GetUserName(actionBy)));
            // All work above is synchronous, so an already completed task is returned.
            return Task.CompletedTask;
        }

        /// <summary>
        /// Each of these lookups loads the full table with ToList before mapping, with no filter or
        /// ordering applied.
        /// </summary>
        public List<letterTypeDto> GetletterTypes() => _mapper.Map<List<letterTypeDto>>(_unitOfWork.LetterTypeRepo.GetAll().ToList());

        public List<LetterAuthorityDto> GetLetterAuthorities() => _mapper.Map<List<LetterAuthorityDto>>(_unitOfWork.LetterAuthorityRepo.GetAll().ToList());

        public List<LetterAuthenticationDto> GetLetterAuthentications() => _mapper.Map<List<LetterAuthenticationDto>>(_unitOfWork.LetterAuthenticationRepo.GetAll().ToList());
    }
}

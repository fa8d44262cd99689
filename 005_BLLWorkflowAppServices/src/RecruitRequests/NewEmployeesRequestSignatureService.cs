using AutoMapper;
using BLL.Workflow._IAppServices.RecruitRequests;
using BLL.Workflow.Helper;
using DAL.Workflow;
using DALTATO.Exceptions;
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using Models.Workflow.RecruitRequests.Dto;
using Models.Workflow.Resource;
using SharedKernel.Global.Dto;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace BLL.Workflow.AppServices.RecruitRequests
{
    /// <summary>The signature steps of new-employees requests: listed, found by the signer who has the turn, and signed.</summary>
    public class NewEmployeesRequestSignatureService : RecruitRequestFunctions, INewEmployeesRequestSignatureService
    {
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMapper _mapper;

        public NewEmployeesRequestSignatureService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper)
        {
            _unitOfWork = unitOfWork;
            _mapper = mapper;
        }

        public NewEmployeesRequestSignatureDto GetSignatureById(int id)
            => _mapper.Map<NewEmployeesRequestSignatureDto>(Found(_unitOfWork.NewEmployeesRequestSignatureRepo.GetById(id)));

        /// <summary>The request's signatures in step order with their signers' names.</summary>
        public Task<List<NewEmployeesRequestSignatureDto>> GetNewEmployeesRequestSignature(int id)
            => Task.FromResult(_mapper.Map<List<NewEmployeesRequestSignatureDto>>(Found(_unitOfWork.NewEmployeesRequestRepo.GetDetails(id)).NewEmployeesRequestSignatures));

        /// <summary>The pending requests where SrchUserId has the turn, oldest first.</summary>
        public PagingResult<NewEmployeesRequestDto> GetRequestByUser(RequestSearchDto search)
        {
            var page = _unitOfWork.NewEmployeesRequestRepo.GetPendingByUser(search.SrchUserId).OrderBy(p => p.RequestDate).ToPagingResult(search.PagingRequest);
            return new PagingResult<NewEmployeesRequestDto> { Items = _mapper.Map<List<NewEmployeesRequestDto>>(page.Items), Count = page.Count };
        }

        /// <summary>
        /// The signer who has the turn approves or rejects. A rejection rejects the request; an
        /// approval hands the turn to the next step, and mails its signer, or approves the request
        /// when it was the last.
        /// </summary>
        public void SaveSignature(NewEmployeesRequestSignatureDto dto)
        {
            _unitOfWork.LogData = LogData;
            var signature = Found(_unitOfWork.NewEmployeesRequestSignatureRepo.GetById(dto.NewEmployeesRequestSignatureCode));
            var request = signature.NewEmployeesRequestCodeNavigation;
            if (signature.UserCode != dto.UserCode || signature.Turn != 0 || signature.Approved != (byte)RequestAction.WaitingAction || request.MainType != (byte)RecruitMainType.Request)
                throw new CustomException(WorkflowCommonRes.MsgNotYourTurnToSign);
            if (dto.Approved != (byte)RequestAction.Accepted && dto.Approved != (byte)RequestAction.Rejected)
                throw new CustomException(WorkflowCommonRes.MsgChooseApproveOrReject);
            signature.Approved = dto.Approved;
            signature.Turn = 1;
            signature.SignatureDate = dto.SignatureDate;
            signature.SignatureComment = dto.SignatureComment;
            var lstMailAddresses = new List<EmployeeDto>();
            var next = request.NewEmployeesRequestSignatures.Where(p => p.Turn == 2).OrderBy(p => p.StepNumber).FirstOrDefault();
            if (dto.Approved == (byte)RequestAction.Rejected)
                request.MainType = (byte)RecruitMainType.Rejected;
            else if (next == null)
                request.MainType = (byte)RecruitMainType.Approved;
            else
            {
                next.Turn = 0;
                lstMailAddresses.Add(GetEmployeeByUserType(null, next.UserTypeCode, next.UserCode));
            }
            _unitOfWork.Commit();
            MailSigners(RecruitRequestType.NewEmployeesRequest, request.NewEmployeesRequestNo, request.RequestDate, lstMailAddresses, dto.UserCode);
        }
    }
}

/*
 * Signing services for two kinds of overtime request, plain and symphony, both handing the state
 * change to OverTimeSigning.Sign. A signature's Turn is 0 when it is that signer's turn, 1 once
 * answered, and 2 while an earlier step is still open. The pending lists filter on Turn 0 for the
 * user. SaveSignature finds the signature and its chain, lets Sign record the answer and set the
 * request's Approved, then commits after setting LogData.
 */
using AutoMapper;
using BLL.Workflow._IAppServices.AdministrativeRequests;
using BLL.Workflow.Helper;
using DAL.Workflow;
using DAL.Workflow.Entities.AdministrativeRequests;
using DALTATO.Exceptions;
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using Models.Workflow.AdministrativeRequests.Dto;
using Models.Workflow.AdministrativeRequests.Resource;
using Models.Workflow.Resource;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace BLL.Workflow.AppServices.AdministrativeRequests
{
    /// <summary>Signing overtime requests: the signer whose turn it is answers, and the chain moves on.</summary>
    public class OverTimeRequestSignaturesAppService : WFCommonRequestFunctions, IOverTimeRequestSignaturesAppService
    {
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMapper _mapper;

        public OverTimeRequestSignaturesAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper)
        {
            _unitOfWork = unitOfWork;
            _mapper = mapper;
        }

        /// <summary>
        /// The repository key is long, so the int id is widened.
        /// </summary>
        public OverTimeRequestSignatureDto GetSignatureById(int id) => _mapper.Map<OverTimeRequestSignatureDto>(_unitOfWork.OverTimeRequestSignatureRepo.GetById((long)id));

        /// <summary>
        /// No await is used, so this runs synchronously. Rows are ordered by StepNumber, and
        /// GetUserName is called once per signature.
        /// </summary>
        public async Task<List<OverTimeRequestSignatureDto>> GetOverTimeRequestsSignatures(long id)
        {
            var signatures = _mapper.Map<List<OverTimeRequestSignatureDto>>(_unitOfWork.OverTimeRequestSignatureRepo.GetAll().Where(p => p.OverTimeRequestId == id).OrderBy(p => p.StepNumber).ToList());
            signatures.ForEach(p => p.UserName = GetUserName(p.UserId));
            return signatures;
        }

        /// <summary>The requests waiting for the user's signature, oldest first.</summary>
        public PagingResult<OverTimeRequestSignatureGridDto> GetRequestSignaturesByUser(RequestSearchDto search)
            => _unitOfWork.OverTimeRequestSignatureRepo.GetAll().Where(p => p.UserId == search.SrchUserId && p.Turn == 0 && (search.SrchEmployeeId == null || p.OverTimeRequest.EmployeeId == search.SrchEmployeeId))
                .OrderBy(p => p.OverTimeRequestId)
                .Select(p => new OverTimeRequestSignatureGridDto { OverTimeRequestSignatureId = p.OverTimeRequestSignatureId, OverTimeRequestId = p.OverTimeRequestId, EmployeeId = p.OverTimeRequest.EmployeeId, RequestDate = p.OverTimeRequest.RequestDate, HoursCount = p.OverTimeRequest.HoursCount, Cost = p.OverTimeRequest.Cost, Approved = p.OverTimeRequest.Approved })
                .ToPagingResult(search.PagingRequest);

        /// <summary>The overtime requests of the employee (else of the user's employee), newest first, with their answers.</summary>
        public PagingResult<OverTimeRequestSignatureGridDto> GetRequestHistoryForEmployee(RequestSearchDto search)
        {
            // An explicit employee wins; otherwise the employee linked to the searching user is
            // used.
            int employeeCode = search.SrchEmployeeId ?? _unitOfWork.WfCommenRepo.GetEmployeeCodeByUserCode(search.SrchUserId);
            return _unitOfWork.OverTimeRequestRepo.GetAll().Where(p => p.EmployeeId == employeeCode).OrderByDescending(p => p.RequestDate)
                .Select(p => new OverTimeRequestSignatureGridDto { OverTimeRequestId = p.OverTimeRequestId, EmployeeId = p.EmployeeId, RequestDate = p.RequestDate, HoursCount = p.HoursCount, Cost = p.Cost, Approved = p.Approved })
                .ToPagingResult(search.PagingRequest);
        }

        public void SaveSignature(OverTimeRequestSignatureDto signature)
        {
            // The request is found through the signature it owns. An unknown signature id gives
            // NotExistException before anything changes.
            var request = _unitOfWork.OverTimeRequestRepo.GetAll().Where(p => p.OverTimeRequestSignatures.Any(s => s.OverTimeRequestSignatureId == signature.OverTimeRequestSignatureId)).FirstOrDefault()
                ?? throw new NotExistException(ValidationMessageRes.MsgRequestNotExist);
            // The whole chain is loaded because Sign must find the next waiting step to pass the
            // turn to.
            var chain = _unitOfWork.OverTimeRequestSignatureRepo.GetAll().Where(p => p.OverTimeRequestId == request.OverTimeRequestId).ToList();
            // LogData is set before the changes so the commit below carries it.
            _unitOfWork.LogData = LogData;
            // The current signature is picked out of the loaded chain. Sign both edits the chain
            // and returns the request's new Approved value.
            request.Approved = OverTimeSigning.Sign(chain, chain.FirstOrDefault(p => p.OverTimeRequestSignatureId == signature.OverTimeRequestSignatureId), signature);
            _unitOfWork.CommitTransaction();
        }
    }

    /// <summary>Signing overtime symphony requests.</summary>
    public class OverTimeSymphonyRequestSignaturesAppService : WFCommonRequestFunctions, IOverTimeSymphonyRequestSignaturesAppService
    {
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMapper _mapper;

        public OverTimeSymphonyRequestSignaturesAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper)
        {
            _unitOfWork = unitOfWork;
            _mapper = mapper;
        }

        /// <summary>The signature with its request.</summary>
        public OverTimeSymphonyRequestSignatureDto GetDetails(int id)
        {
            // An unknown signature id is refused before any mapping.
            var signature = _unitOfWork.OverTimeSymphonyRequestSignatureRepo.GetById((long)id) ?? throw new NotExistException(ValidationMessageRes.MsgRequestNotExist);
            var dto = _mapper.Map<OverTimeSymphonyRequestSignatureDto>(signature);
            // The request is loaded separately by the signature's OverTimeRequestId and attached
            // to the DTO.
            dto.Request = _mapper.Map<OverTimeSymphonyRequestDto>(_unitOfWork.OverTimeSymphonyRequestRepo.GetById(signature.OverTimeRequestId));
            dto.UserName = GetUserName(dto.UserId);
            return dto;
        }

        /// <summary>The requests (not cancelled) waiting for the user's signature, oldest first.</summary>
        public PagingResult<OverTimeRequestSignatureGridDto> GetRequestSignaturesByUser(RequestSearchDto search)
            => _unitOfWork.OverTimeSymphonyRequestSignatureRepo.GetAll().Where(p => p.UserId == search.SrchUserId && p.Turn == 0 && !p.OverTimeRequest.IsCancelled && (search.SrchEmployeeId == null || p.OverTimeRequest.EmployeeCode == search.SrchEmployeeId))
                .OrderBy(p => p.OverTimeRequestId)
                .Select(p => new OverTimeRequestSignatureGridDto { OverTimeRequestSignatureId = p.OverTimeRequestSignatureId, OverTimeRequestId = p.OverTimeRequestId, EmployeeId = p.OverTimeRequest.EmployeeCode, EmployeeName = p.OverTimeRequest.Employee.Name, RequestDate = p.OverTimeRequest.OverTimeDate, HoursCount = p.OverTimeRequest.HoursCount, Cost = p.OverTimeRequest.Cost, Approved = p.OverTimeRequest.Approved })
                .ToPagingResult(search.PagingRequest);

        /// <summary>The signature id, else the signature of request requestId whose turn it is.</summary>
        public async Task<OverTimeSymphonyRequestSignatureDto> GetForSaveSignature(int? id, int? requestId)
        {
            // With no id, the request's signature whose turn it is is used. If none has Turn 0,
            // FirstOrDefault yields 0, not null, so GetDetails then looks up id 0.
            id ??= (int?)_unitOfWork.OverTimeSymphonyRequestSignatureRepo.GetAll().Where(p => p.OverTimeRequestId == requestId && p.Turn == 0).Select(p => p.OverTimeRequestSignatureId).FirstOrDefault();
            return GetDetails(id.GetValueOrDefault());
        }

        public void SaveSignature(OverTimeSymphonyRequestSignatureDto signature)
        {
            // The signature is loaded first, and its request is found by the signature's
            // OverTimeRequestId.
            var current = _unitOfWork.OverTimeSymphonyRequestSignatureRepo.GetById(signature.OverTimeRequestSignatureId) ?? throw new NotExistException(ValidationMessageRes.MsgRequestNotExist);
            var request = _unitOfWork.OverTimeSymphonyRequestRepo.GetById(current.OverTimeRequestId);
            // A cancelled request refuses any signature, reusing the not-your-turn message.
            if (request.IsCancelled)
                throw new CustomException(OverTimeRequestRes.MsgNotYourTurnToSign);
            _unitOfWork.LogData = LogData;
            // Here the chain is the request's own Signatures collection rather than a separate
            // query.
            request.Approved = OverTimeSigning.Sign(request.Signatures, current, signature);
            _unitOfWork.CommitTransaction();
        }
    }

    /// <summary>
    /// Shared by both signing services through IOverTimeSignature. Each call changes only the
    /// current step and, on acceptance, at most one later step.
    /// </summary>
    internal static class OverTimeSigning
    {
        /// <summary>
        /// Records the signer's answer when it is the signer's turn. An acceptance passes the turn
        /// to the next step; the request is answered (the result) by the last acceptance or by a
        /// rejection, and waits otherwise.
        /// </summary>
        public static byte Sign<T>(IEnumerable<T> chain, T current, OverTimeRequestSignatureDto answer) where T : class, IOverTimeSignature
        {
            // Three checks all raise the same error: the signature exists, it belongs to the
            // answering user, and it currently holds the turn (0).
            if (current == null || current.UserId != answer.UserId || current.Turn != 0)
                throw new CustomException(OverTimeRequestRes.MsgNotYourTurnToSign);
            // The answer is recorded and Turn set to 1 before the outcome is decided, so a
            // rejection also closes this step.
            current.Approved = answer.Approved;
            current.SignatureDate = answer.SignatureDate;
            current.SignatureComment = answer.SignatureComment;
            current.Turn = 1;
            // A rejection ends the chain: later steps stay at Turn 2 and the request takes the
            // rejected value. Any other Approved value is treated as acceptance below.
            if (answer.Approved == (byte)RequestAction.Rejected)
                return answer.Approved;
            // The next step is the lowest StepNumber above the current one that is still waiting.
            // Example: steps 1, 2, 3 with turns 1, 0, 2; when step 2 accepts, step 3 gets Turn 0
            // and the result is WaitingAction. When step 3 then accepts, no step is left and the
            // result is Accepted.
            var next = chain.Where(p => p.Turn == 2 && p.StepNumber > current.StepNumber).OrderBy(p => p.StepNumber).FirstOrDefault();
            if (next == null)
                return (byte)RequestAction.Accepted;
            next.Turn = 0;
            return (byte)RequestAction.WaitingAction;
        }
    }
}

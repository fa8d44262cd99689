/*
 * Serves the signers of permissions: reading a chain, listing pending and signed steps, recording
 * a signature and passing the turn on, and a batch job that mails employees after HR approval. In
 * these chains Turn 0 marks the step awaiting its signer, 1 a step signed and 2 a step whose turn
 * has not come. Approved is 0 until signed, then 1 for accept or 2 for reject. SaveSignature finds
 * the next step by StepNumber, so it expects a chain numbered upward from 1, as
 * PermissionRequestAppService builds it.
 */
using AutoMapper;
using BLL.Workflow._IAppServices.AttendanceRequests;
using DAL.Workflow;
using DAL.Workflow.Entities.AttendanceRequests;
using DALTATO.Exceptions;
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using Models.Workflow.AttendanceRequests.Dto;
using Models.Workflow.AttendanceRequests.Resource;
using Models.Workflow.Resource;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace BLL.Workflow.AppServices.AttendanceRequests
{
    /// <summary>The signers' side of permissions: their lists, their signatures, and the employees' mail after HR approval.</summary>
    public class PermissionRequestSignaturesAppService : WFCommonRequestFunctions, IPermissionRequestSignaturesAppService
    {
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMapper _mapper;

        public PermissionRequestSignaturesAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper)
        {
            _unitOfWork = unitOfWork;
            _mapper = mapper;
        }

        /// <summary>
        /// Throws NotExistException for an unknown signature id.
        /// </summary>
        public PermissionRequestSignatureDto GetSignatureById(long id)
            => _mapper.Map<PermissionRequestSignatureDto>(_unitOfWork.PermissionRequestSignatureRepo.GetById(id) ?? throw new NotExistException(ValidationMessageRes.MsgRequestNotExist));

        /// <summary>
        /// Read in step order; each signer's name is looked up separately.
        /// </summary>
        public Task<List<PermissionRequestSignatureDto>> GetPermissionRequestsSignatures(long id)
            => Task.FromResult(_unitOfWork.PermissionRequestSignatureRepo.GetAll().Where(p => p.PermissionRequestId == id).OrderBy(p => p.StepNumber).ToList()
                .Select(s => { var d = _mapper.Map<PermissionRequestSignatureDto>(s); d.UserName = GetUserName(s.UserId); return d; }).ToList());

        /// <summary>The permissions awaiting the user's signature.</summary>
        public PagingResult<PermissionRequestSignatureGridDto> GetRequestSignaturesByUser(RequestSearchDto search)
            => Grid(search, p => p.Turn == 0 && p.Approved == 0).ToPagingResult(search.PagingRequest);

        /// <summary>The permissions the user has signed.</summary>
        public List<PermissionRequestSignatureGridDto> GetRequestHistoryForEmployee(RequestSearchDto search)
            => Grid(search, p => p.Approved != 0).ToList();

        /// <summary>
        /// GetByUser gives the user's own steps; state narrows them to pending or signed. The
        /// newest signature id comes first. A null SrchEmployeeId keeps every employee.
        /// </summary>
        private IQueryable<PermissionRequestSignatureGridDto> Grid(RequestSearchDto search, System.Linq.Expressions.Expression<Func<PermissionRequestSignature, bool>> state)
            => _unitOfWork.PermissionRequestSignatureRepo.GetByUser(search.SrchUserId).Where(state)
                .Where(p => search.SrchEmployeeId == null || p.PermissionRequest.EmployeeId == search.SrchEmployeeId)
                .OrderByDescending(p => p.SignatureId)
                .Select(p => new PermissionRequestSignatureGridDto
                {
                    SignatureId = p.SignatureId, PermissionRequestId = p.PermissionRequestId, UserId = p.UserId, StepNumber = p.StepNumber, Turn = p.Turn,
                    Approved = p.Approved, SignatureDate = p.SignatureDate, SignatureComment = p.SignatureComment, EmployeeId = p.PermissionRequest.EmployeeId,
                    PermissionTypeName = p.PermissionRequest.PermissionType.Name, FromDate = p.PermissionRequest.FromDate, ToDate = p.PermissionRequest.ToDate,
                    MainType = p.PermissionRequest.MainType
                });

        /// <summary>
        /// The signer whose turn it is accepts (1) or rejects (2). An acceptance passes the turn to
        /// the next step and mails its signer; the first step's acceptance is the department's, the
        /// last one's HR's. A rejection ends the request, or, of a cancellation, leaves the request standing.
        /// </summary>
        public void SaveSignature(PermissionRequestSignatureDto dto)
        {
            // Every refusal below uses the same not-your-turn message.
            var signature = _unitOfWork.PermissionRequestSignatureRepo.GetById(dto.SignatureId);
            // Refused when the step is missing, belongs to another user, is not active, was
            // already signed, or the answer is neither 1 nor 2.
            if (signature == null || signature.UserId != dto.UserId || signature.Turn != 0 || signature.Approved != 0 || (dto.Approved != 1 && dto.Approved != 2))
                throw new CustomException(PermissionRequestRes.MsgNotYourTurnToSign);
            // GetDetails loads the whole chain, so the next step can be found among its
            // signatures.
            var request = _unitOfWork.PermissionRequestRepo.GetDetails(signature.PermissionRequestId);
            signature.Approved = dto.Approved;
            signature.SignatureDate = dto.SignatureDate;
            signature.SignatureComment = dto.SignatureComment;
            // The signed step leaves the active state whether it was accepted or rejected.
            signature.Turn = 1;
            // The smallest step number above the current one; it is null for the last step.
            var next = request.PermissionRequestSignatures.Where(s => s.StepNumber > signature.StepNumber).OrderBy(s => s.StepNumber).FirstOrDefault();
            // After a rejection no later step is set to Turn 0, so the chain stops here.
            if (dto.Approved == 2)
            {
                bool cancellation = request.MainType == 1;
                request.MainType = 0;
                // Example: a rejected cancellation (MainType 1) returns to MainType 0 with both
                // approvals set to 1, so the permission stands as accepted again. A rejected
                // original sets both approvals to 2.
                request.DepartmentApproval = request.HRApproval = (byte)(cancellation ? 1 : 2);
            }
            else
            {
                // If step 1 is also the last step, a single acceptance sets both
                // DepartmentApproval and HRApproval.
                if (signature.StepNumber == 1)
                    request.DepartmentApproval = 1;
                if (next != null)
                    next.Turn = 0;
                else
                    request.HRApproval = 1;
            }
            _unitOfWork.Commit();
            // Mail goes out only on an acceptance that has a next step, and only after the commit.
            if (dto.Approved == 1 && next != null)
                MailSigner(GetEmployeeByUserType(null, 0, next.UserId), RequestType.Permission, request.PermissionRequestId, request.FromDate, dto.UserId);
        }

        /// <summary>Mails each employee whose permission HR approved and who was not mailed yet (the recurring job).</summary>
        public void SendEmailToEmployeeAfterHrApproved()
        {
            // Only original requests (MainType 0) that HR approved and whose mail flag is still
            // unset.
            var approved = _unitOfWork.PermissionRequestRepo.GetAll().Where(p => p.HRApproval == 1 && p.MainType == 0 && !p.HRApprovalMailSent).ToList();
            foreach (var request in approved)
            {
                // The first security user whose employee code matches the request's employee.
                var user = _unitOfWork.SecurityUserRepo.GetAll().FirstOrDefault(p => p.EmployeeCode == request.EmployeeId);
                if (!string.IsNullOrEmpty(user?.Email))
                    SendMailTo(user.Email, string.Format(PermissionRequestRes.MailHRApprovedSubject, request.PermissionRequestId),
                        string.Format(PermissionRequestRes.MailHRApprovedBody, user.Name, request.PermissionRequestId, request.FromDate));
                // The flag is set even when no mail was sent, so a user without an email is not
                // tried again. All flags are stored by a single commit after the loop; if
                // SendMailTo throws, none of this run's flags are stored.
                request.HRApprovalMailSent = true;
            }
            _unitOfWork.Commit();
        }
    }
}

/*
 * Lists resignation signature rows and records a signer's decision, which moves the request along
 * its track. SaveSignature validates the turn and stamps the decision. It then refuses the
 * request, passes the turn to the next waiting step, or approves the request once no signer still
 * holds the turn; after approval it may add disclaimer signatures. Turn values follow
 * ResignationRequestFunctions.TrackSigners: 0 holds the turn, 2 waits and 1 has signed. The paged
 * lists share Page for the employee filter, ordering and mapping.
 */
using AutoMapper;
using BLL.Workflow._IAppServices.AdministrativeRequests;
using BLL.Workflow.Helper;
using DAL.Workflow;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.AdministrativeRequests;
using DALTATO.Exceptions;
using DALTATO.ExtensionMethods;
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using Models.Workflow.AdministrativeRequests.Dto;
using Models.Workflow.Resource;
using SharedKernel.Global.Dto;
using SharedKernel.Global.Helper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace BLL.Workflow.AppServices.AdministrativeRequests
{
    public class ResignationRequestSignaturesAppService : ResignationRequestFunctions, IResignationRequestSignaturesAppService
    {
        public ResignationRequestSignaturesAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper)
        {
        }

        /// <summary>
        /// A missing id throws NotExistException rather than returning null.
        /// </summary>
        public ResignationRequestSignatureDto GetSignatureById(int id)
            => ToSignatureDto(_unitOfWork.ResignationRequestSignatureRepo.GetById(id) ?? throw new NotExistException(ValidationMessageRes.MsgRequestNotExist));

        /// <summary>
        /// Rows are read in step order and mapped in memory after ToList.
        /// </summary>
        public Task<List<ResignationRequestSignatureDto>> GetResignationRequestsSignatures(int id)
            => Task.FromResult(_unitOfWork.ResignationRequestSignatureRepo.GetAll().Where(p => p.ResignationRequestCode == id).OrderBy(p => p.StepNumber).ToList().Select(ToSignatureDto).ToList());

        /// <summary>The user's signatures whose turn it is, on open requests (of the employee asked for).</summary>
        public PagingResult<ResignationRequestSignatureDto> GetRequestSignaturesByUser(RequestSearchDto search)
            => Page(_unitOfWork.ResignationRequestSignatureRepo.GetAll().Where(p => p.UserCode == search.SrchUserId && p.Turn == 0
                && p.ResignationRequestNavigation.MainType == (byte)RequestMainType.Request && p.ResignationRequestNavigation.DepartmentApproval == (byte)RequestStatus.Pending), search);

        /// <summary>The signatures already given, by the user asked for (every user's when SrchUserId is 0).</summary>
        public PagingResult<ResignationRequestSignatureDto> GetRequestHistory(RequestSearchDto search)
            => Page(_unitOfWork.ResignationRequestSignatureRepo.GetAll().Where(p => p.Turn == 1).WhereIf(search.SrchUserId != 0, p => p.UserCode == search.SrchUserId), search);

        /// <summary>
        /// The signer whose turn it is approves (1) or refuses (2). A refusal refuses the request;
        /// an approval hands the turn to the next waiting step and mails its user, and the last
        /// approval approves the request, which then, when WFAddDisclaimerRequestAfterResignationApproval
        /// is set, gets the signatures of the employee's disclaimer track.
        /// </summary>
        public Task SaveSignature(ResignationRequestSignatureDto dto)
        {
            _unitOfWork.LogData = LogData;
            var signature = _unitOfWork.ResignationRequestSignatureRepo.GetById(dto.ResignationRequestSignatureCode);
            var request = signature == null ? null : _unitOfWork.ResignationRequestRepo.GetById(signature.ResignationRequestCode);
            // Every failure gives the same not-your-turn error: a missing signature or request,
            // another user, a signature without the turn, a cancelled or already decided request,
            // or a decision other than Approved or Refused. request is tested first, so a missing
            // signature is never dereferenced.
            if (request == null || signature.UserCode != dto.UserCode || signature.Turn != 0 || request.MainType != (byte)RequestMainType.Request
                || request.DepartmentApproval != (byte)RequestStatus.Pending || (dto.Approved != (byte)RequestStatus.Approved && dto.Approved != (byte)RequestStatus.Refused))
                throw new CustomException(WorkflowCommonRes.MsgNotYourTurnToSign);
            // A missing date becomes default(DateTime). The Hijri date and the HH:mm time come
            // from the same value, e.g. 14:05 for a signature at five past two in the afternoon.
            DateTime signatureDate = dto.SignatureDate.GetValueOrDefault();
            signature.Approved = dto.Approved;
            // Turn 1 marks the signature as given, which is what GetRequestHistory lists.
            signature.Turn = 1;
            signature.SignatureComment = dto.SignatureComment;
            signature.SignatureDate = signatureDate;
            signature.SignatureDateHijri = signatureDate.ConvertDateToHijri();
            signature.SignatureTime = signatureDate.ToString("HH:mm");

            var lstMailAddresses = new List<EmployeeDto>();
            var requestType = RequestType.ResignationRequest;
            // The next step is the lowest-numbered waiting row. On an unordered track no row
            // waits, so the request is approved only once no signature holds turn 0. With three
            // such signers, the first two approvals change nothing and the third approves the
            // request.
            var next = request.ResignationRequestSignatures.Where(p => p.Turn == 2).OrderBy(p => p.StepNumber).FirstOrDefault();
            // A refusal refuses the whole request, leaves later waiting rows unchanged and mails
            // nobody.
            if (dto.Approved == (byte)RequestStatus.Refused)
                request.DepartmentApproval = (byte)RequestStatus.Refused;
            else if (next != null)
            {
                next.Turn = 0;
                lstMailAddresses.Add(GetEmployeeByUserType(null, 0, next.UserCode));
            }
            else if (!request.ResignationRequestSignatures.Any(p => p.Turn == 0))
            {
                request.DepartmentApproval = (byte)RequestStatus.Approved;
                // When this setting is off, the approval mails nobody because the list stays
                // empty.
                if (Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(ConfigParametersKeys.WFAddDisclaimerRequestAfterResignationApproval)))
                {
                    // The mail is then sent as a disclaimer request under the resignation
                    // request's code.
                    requestType = RequestType.DisclaimerRequest;
                    lstMailAddresses = AddDisclaimerSignatures(request);
                }
            }
            // A single Commit stores the decision, the next turn and the request status together.
            _unitOfWork.Commit();
            Mail(requestType, request.ResignationRequestCode, request.ResignationDate, lstMailAddresses, dto.UserCode);
            return Task.CompletedTask;
        }

        /// <summary>The disclaimer signatures of the employee's disclaimer track; returns who has the turn.</summary>
        private List<EmployeeDto> AddDisclaimerSignatures(ResignationRequest request)
        {
            // Uses the employee's ordinary disclaimer track. Without one, the exception stops
            // SaveSignature before its Commit.
            int trackCode = _unitOfWork.WfCommenRepo.GetEmployeeTrackCode(request.EmployeeCode, (int)RequestType.DisclaimerRequest, false);
            if (trackCode == 0)
                throw new CustomException(WorkflowCommonRes.TrackCodeRequired);
            request.DisclaimerTrackCode = trackCode;
            request.DisclaimerDepartmentApproval = (byte)RequestStatus.Pending;
            var signers = TrackSigners(trackCode, request.EmployeesCodeNavigation?.SectionCode);
            // Rows are numbered 1 to n from the signer index. They point back to the resignation
            // request through its code and the ResignationRequest type id, and keep the turns
            // TrackSigners chose.
            _unitOfWork.DisclaimerRequestSignatureRepo.SaveDisclaimerRequestSignFromReq(signers.Select((p, i) => new DisclaimerRequestSignature
            {
                RequestCode = request.ResignationRequestCode,
                RequestTypeId = (int)RequestType.ResignationRequest,
                StepNumber = i + 1,
                Turn = p.Turn,
                UserCode = p.User.UserId
            }).ToList());
            // Only the signers starting with the turn are returned, for the mail.
            return signers.Where(p => p.Turn == 0).Select(p => p.User).ToList();
        }

        private PagingResult<ResignationRequestSignatureDto> Page(IQueryable<ResignationRequestSignature> signatures, RequestSearchDto search)
        {
            // Paging runs in the query, newest signature first, so ToSignatureDto maps only the
            // page's rows.
            var page = signatures.WhereIf(search.SrchEmployeeId.HasValue, p => p.ResignationRequestNavigation.EmployeeCode == search.SrchEmployeeId)
                .OrderByDescending(p => p.ResignationRequestSignatureCode).ToPagingResult(search.PagingRequest);
            return new PagingResult<ResignationRequestSignatureDto> { Count = page.Count, Items = page.Items.Select(ToSignatureDto).ToList() };
        }
    }
}

/*
 * Reads and saves disclaimer signature rows through DisclaimerRequestSignatureRepo and maps them
 * to DTOs with the signer's name and the status name filled in. Every public method does its work
 * synchronously and wraps the result in a completed Task, so exceptions are thrown by the call
 * itself rather than carried in the returned task. Saving checks the caller against the stored
 * row, builds a new signature object, commits it, and then mails the next signer that the
 * repository returns.
 */
using AutoMapper;
using BLL.Workflow._IAppServices.AdministrativeRequests;
using DAL.Workflow;
using DAL.Workflow.Entities.AdministrativeRequests;
using DAL.Workflow.Models;
using DALTATO.Exceptions;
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
    /// <summary>The disclaimer signatures of resignations and vacations, worked by DisclaimerRequestSignatureRepo.</summary>
    public class DisclaimerSignaturesAppService : ResignationRequestFunctions, IDisclaimerSignaturesAppService
    {
        public DisclaimerSignaturesAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper)
        {
        }

        /// <summary>
        /// Throws NotExistException through Get when no row has this id.
        /// </summary>
        public Task<DisclaimerSignatureDto> GetDisclaimerSignatureById(int id) => Task.FromResult(ToDto(Get(id)));

        /// <summary>
        /// Rows come back in ascending StepNumber order; a request with no signatures yields an
        /// empty list.
        /// </summary>
        public Task<List<DisclaimerSignatureDto>> GetDisclaimerRequestSignatures(int requestCode)
            => Task.FromResult(_unitOfWork.DisclaimerRequestSignatureRepo.GetDisclaimerRequestSignatures(requestCode).OrderBy(p => p.StepNumber).Select(ToDto).ToList());

        /// <summary>
        /// The search DTO is mapped to the repository's RequestSearchModel, and the repository does
        /// the paging.
        /// </summary>
        public PagingResult<DisclaimerRequestModel> GetRequestSignaturesByUser(RequestSearchDto search)
            => _unitOfWork.DisclaimerRequestSignatureRepo.GetDisclaimerRequestSignaturesByUser(_mapper.Map<RequestSearchModel>(search));

        /// <summary>
        /// The signer whose turn it is approves (1) or refuses (2); the repository moves the
        /// request on, and the next signer it names is mailed.
        /// </summary>
        public Task SaveDisclaimerSignature(DisclaimerSignatureDto dto)
        {
            // Hands the base's LogData to the unit of work before anything is saved.
            _unitOfWork.LogData = LogData;
            var current = Get(dto.DisclaimerRequestSignatureCode);
            // All three rejections share the not-your-turn message: a different signer, a row
            // whose Turn is no longer 0, or an Approved value other than the Approved and Refused
            // statuses.
            if (current.UserCode != dto.UserCode || current.Turn != 0 || (dto.Approved != (byte)RequestStatus.Approved && dto.Approved != (byte)RequestStatus.Refused))
                throw new CustomException(WorkflowCommonRes.MsgNotYourTurnToSign);
            // A null SignatureDate becomes DateTime.MinValue, which then flows into the Hijri date
            // and gives a SignatureTime of 00:00.
            DateTime signatureDate = dto.SignatureDate.GetValueOrDefault();
            // A fresh object that carries the stored row's key, with Turn set to 1 to mark the row
            // signed. SignatureTime uses the 24-hour clock, for example 14:05. Fields not set
            // here, such as StepNumber, stay at their defaults on this object.
            var entity = new DisclaimerRequestSignature
            {
                DisclaimerRequestSignatureCode = current.DisclaimerRequestSignatureCode,
                RequestCode = current.RequestCode,
                RequestTypeId = current.RequestTypeId,
                UserCode = current.UserCode,
                Turn = 1,
                Approved = dto.Approved,
                SignatureComment = dto.SignatureComment,
                SignatureDate = signatureDate,
                SignatureDateHijri = signatureDate.ConvertDateToHijri(),
                SignatureTime = signatureDate.ToString("HH:mm"),
                AmountRemaining = dto.AmountRemaining
            };
            int nextUserCode = _unitOfWork.DisclaimerRequestSignatureRepo.SaveDisclaimerSignatures(entity, out long nextSignId);
            // The commit comes before mailing, so mail goes out only after the signature is
            // stored; a commit that throws sends nothing.
            _unitOfWork.Commit();
            // A value of zero or less means there is no next signer and nobody is mailed;
            // otherwise only the next signer receives the mail.
            if (nextUserCode > 0)
                Mail(RequestType.DisclaimerRequest, entity.RequestCode, signatureDate, new List<EmployeeDto> { GetEmployeeByUserType(null, 0, nextUserCode) }, dto.UserCode);
            return Task.CompletedTask;
        }

        /// <summary>The disclaimer signature id of vacation request requestId (its UnitNumber), with the vacation's employee and date.</summary>
        public Task<DisclaimerSignatureDto> GetVacDataForDisclaimer(int requestId, int id)
        {
            var signature = Get(id);
            // Only the first vacation row returned for requestId is used.
            var vacation = _unitOfWork.DisclaimerRequestSignatureRepo.GetVacationRequests(requestId).FirstOrDefault();
            // Both checks raise the same error: the signature must belong to this request, and the
            // vacation must exist.
            if (signature.RequestCode != requestId || vacation == null)
                throw new NotExistException(ValidationMessageRes.MsgRequestNotExist);
            var dto = ToDto(signature);
            dto.EmployeeCode = vacation.EmployeeId;
            // When the employee navigation is null, Name receives two nulls.
            dto.EmployeeName = Name(vacation.EmployeeCodeNavigation?.ArabicName, vacation.EmployeeCodeNavigation?.Name);
            dto.RequestDate = vacation.AddDate;
            return Task.FromResult(dto);
        }

        /// <summary>
        /// Turns a missing row into NotExistException, so callers never have to handle null.
        /// </summary>
        private DisclaimerRequestSignature Get(int id)
            => _unitOfWork.DisclaimerRequestSignatureRepo.GetDisclaimerSignatureById(id) ?? throw new NotExistException(ValidationMessageRes.MsgRequestNotExist);

        private DisclaimerSignatureDto ToDto(DisclaimerRequestSignature signature)
        {
            var dto = _mapper.Map<DisclaimerSignatureDto>(signature);
            // The mapper fills everything else. These two names come from the user and status
            // navigations, and a null navigation passes null on to Name and StatusName.
            dto.UserName = Name(signature.SecurityUserNavigation?.Arabic_Name, signature.SecurityUserNavigation?.Name);
            dto.ApprovalName = StatusName(signature.WFRequestStatusNavigation);
            return dto;
        }
    }
}

/*
 * Manages resignation requests held in ResignationRequestRepo. It searches them, maps them to
 * detail DTOs with names in the current language, and adds, edits, removes or cancels them. Saving
 * checks the caller's privilege, picks a track and applies the one-open-request rule. On add or a
 * track change it rebuilds the signature rows from ResignationRequestFunctions.TrackSigners, then
 * commits once and mails the signers who hold the turn. Edit, remove and cancel all require the
 * acting user to be the creator, and every lookup by id goes through Get, which throws when the
 * request is missing.
 */
using AutoMapper;
using BLL.Workflow._IAppServices.AdministrativeRequests;
using BLL.Workflow.Helper;
using DAL.Workflow;
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities.AdministrativeRequests;
using DALTATO.Exceptions;
using DALTATO.ExtensionMethods;
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using Models.Workflow.AdministrativeRequests.Dto;
using Models.Workflow.Resource;
using SharedKernel.Global.Dto;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace BLL.Workflow.AppServices.AdministrativeRequests
{
    public class ResignationRequestAppService : ResignationRequestFunctions, IResignationRequestAppService
    {
        /// <summary>
        /// CancelRequest stores this in MainType. A request whose MainType is not
        /// RequestMainType.Request is left out of the open-request check on add, cannot be edited
        /// or signed, and drops out of the signers' turn list.
        /// </summary>
        private const byte CancelledMainType = 2;

        public ResignationRequestAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper)
        {
        }

        /// <summary>
        /// The requests the user created or that are his employee's (all when SrchUserId is 0),
        /// of the employee, main type, department and HR approval and creation dates asked for.
        /// </summary>
        public PagingResult<ResignationRequestDetailsDto> GetAll(RequestSearchDto search)
        {
            int employeeCode = _unitOfWork.WfCommenRepo.GetEmployeeCodeByUserCode(search.SrchUserId);
            // Each WhereIf adds its condition only when its search field is set. The approval
            // flags compare against Approved, so DeptAccepted false matches any other status,
            // pending and refused alike.
            var page = _unitOfWork.ResignationRequestRepo.GetAll()
                .WhereIf(search.SrchUserId != 0, p => p.CreatedBy == search.SrchUserId || p.EmployeeCode == employeeCode)
                .WhereIf(search.SrchEmployeeId.HasValue, p => p.EmployeeCode == search.SrchEmployeeId)
                .WhereIf(search.SrchMainType.HasValue, p => p.MainType == search.SrchMainType)
                .WhereIf(search.DeptAccepted.HasValue, p => (p.DepartmentApproval == (byte)RequestStatus.Approved) == search.DeptAccepted)
                .WhereIf(search.HRAccepted.HasValue, p => (p.HRApproval == (byte)RequestStatus.Approved) == search.HRAccepted)
                .WhereIf(search.FromCreationDate.HasValue, p => p.CreationDate >= search.FromCreationDate)
                .WhereIf(search.ToCreationDate.HasValue, p => p.CreationDate <= search.ToCreationDate)
                .OrderByDescending(p => p.ResignationRequestCode)
                .ToPagingResult(search.PagingRequest);
            // Paging runs in the query, so ToDetails maps just the page's rows, with actionBy 0
            // and without signatures.
            return new PagingResult<ResignationRequestDetailsDto> { Count = page.Count, Items = page.Items.Select(p => ToDetails(p, 0, false)).ToList() };
        }

        /// <summary>
        /// The three detail reads differ only in the user used for SignatureCode (0 in
        /// GetFullDetailsNavigation) and in whether the signature list is filled.
        /// </summary>
        public Task<ResignationRequestDetailsDto> GetDetails(int id, int actionBy) => Task.FromResult(ToDetails(Get(id), actionBy, false));

        public Task<ResignationRequestDetailsDto> GetDetailsNavigation(int id, int actionBy) => Task.FromResult(ToDetails(Get(id), actionBy, true));

        public Task<ResignationRequestDetailsDto> GetFullDetailsNavigation(int id) => Task.FromResult(ToDetails(Get(id), 0, true));

        public Task<ResignationRequestDto> GetById(int id) => Task.FromResult(_mapper.Map<ResignationRequestDto>(Get(id)));

        /// <summary>
        /// Adds (id 0) or edits the request of the employee (on add, the caller's own when not given), for
        /// whom the caller may add requests. Its track is the employee's resignation track, or his
        /// track for the reason when the reason has a different track. A new request, or an edit
        /// that changes the track, gets the track's signatures and mails who has the turn. Only
        /// the creator edits, before any signature; an employee has one open resignation.
        /// </summary>
        public Task SaveResignationRequest(ResignationRequestDto dto, int id)
        {
            _unitOfWork.LogData = LogData;
            bool isAdd = id == 0;
            // The acting user is CreatedBy on add and ModifiedBy on edit; a missing value becomes
            // 0.
            int actionBy = (isAdd ? dto.Audit.CreatedBy : dto.Audit.ModifiedBy).GetValueOrDefault();
            ResignationRequest entity = isAdd ? null : Get(id);
            // On edit the stored employee wins over the DTO's, so an edit cannot move a request to
            // another employee. On add, a missing EmployeeCode falls back to the caller's own
            // employee.
            int employeeCode = entity?.EmployeeCode ?? dto.EmployeeCode ?? _unitOfWork.WfCommenRepo.GetEmployeeCodeByUserCode(actionBy);
            if (!_unitOfWork.WfCommenRepo.CheckEmployeePrivilageRequest(actionBy, new List<int> { employeeCode }, ConnectionManager.CountryCode, 1))
                throw new CustomException(WorkflowCommonRes.MsgCantAddRequestForThisEmployee);
            var reason = _unitOfWork.ResignationReasonRepo.GetById(dto.ResignationReasonCode);
            int resignation = (int)RequestType.ResignationRequest;
            // A reason flagged HaveDifferentTrack uses the employee's track for that reason code.
            // An unknown reason code gives a null reason and uses the ordinary resignation track.
            // If either lookup yields 0, the request fails with the TrackCodeRequired error.
            int trackCode = reason?.HaveDifferentTrack == true
                ? _unitOfWork.WfCommenRepo.GetOtherEmployeeTrack(employeeCode, dto.ResignationReasonCode, resignation).GetValueOrDefault()
                : _unitOfWork.WfCommenRepo.GetEmployeeTrackCode(employeeCode, resignation, false);
            if (trackCode == 0)
                throw new CustomException(WorkflowCommonRes.TrackCodeRequired);

            if (isAdd)
            {
                // An add is refused while the employee has another request still of the Request
                // main type that neither the department nor the disclaimer department refused.
                // Approved requests count as open too; cancelled ones do not.
                if (_unitOfWork.ResignationRequestRepo.GetAll().Any(p => p.EmployeeCode == employeeCode && p.MainType == (byte)RequestMainType.Request
                    && p.DepartmentApproval != (byte)RequestStatus.Refused && p.DisclaimerDepartmentApproval != (byte)RequestStatus.Refused))
                    throw new CustomException(ValidationMessageRes.MsgEmployeeHavePendingRequests);
                entity = new ResignationRequest { EmployeeCode = employeeCode, MainType = (byte)RequestMainType.Request, CreatedBy = actionBy, CreationDate = dto.Audit.CreationDate.GetValueOrDefault() };
                _unitOfWork.ResignationRequestRepo.Add(entity);
            }
            else
            {
                // Editing requires the creator, a request that is not cancelled, and every
                // signature still pending. Because of this, clearing the signatures below loses no
                // decision.
                if (entity.CreatedBy != actionBy || entity.MainType != (byte)RequestMainType.Request || entity.ResignationRequestSignatures.Any(p => p.Approved != (byte)RequestStatus.Pending))
                    throw new CustomException(WorkflowCommonRes.MsgCantEditRequestHaveAction);
                entity.ModifiedBy = actionBy;
                entity.ModificationDate = dto.Audit.ModificationDate;
            }
            entity.ResignationDate = dto.ResignationDate.GetValueOrDefault();
            entity.ResignationReasonCode = dto.ResignationReasonCode;
            entity.Comment = dto.Comment;

            var lstMailAddresses = new List<EmployeeDto>();
            // Signatures are rebuilt only on add or when the chosen track changed. An edit that
            // keeps the same track keeps its signatures and mails nobody, because the list stays
            // empty.
            if (isAdd || entity.TrackCode != trackCode)
            {
                entity.TrackCode = trackCode;
                entity.ResignationRequestSignatures.Clear();
                // The section comes from the employee record; if the employee is missing,
                // TrackSigners gets a null section.
                foreach (var (user, userTypeId, turn) in TrackSigners(trackCode, _unitOfWork.EmployeeRepo.GetById(employeeCode)?.SectionCode))
                {
                    // StepNumber counts the rows added so far, so steps stay consecutive even when
                    // TrackSigners skipped one. Track steps 1, 2 and 3, with step 2 skippable and
                    // unfilled, give rows 1 and 2.
                    entity.ResignationRequestSignatures.Add(new ResignationRequestSignature { UserCode = user.UserId, UserTypeCode = userTypeId, StepNumber = entity.ResignationRequestSignatures.Count + 1, Turn = turn });
                    // Only signers starting with turn 0 are mailed: the first signer on an ordered
                    // track, and every signer on an unordered one.
                    if (turn == 0)
                        lstMailAddresses.Add(user);
                }
            }
            // Mail runs after Commit, so a failed save sends nothing and the mail reads the
            // request code after saving.
            _unitOfWork.Commit();
            Mail(RequestType.ResignationRequest, entity.ResignationRequestCode, entity.ResignationDate, lstMailAddresses, actionBy);
            return Task.CompletedTask;
        }

        /// <summary>Only the creator deletes a request, before anyone signed it.</summary>
        public Task Remove(int id, int actionBy)
        {
            _unitOfWork.LogData = LogData;
            var entity = Get(id);
            // Unlike edit and cancel, removal does not check MainType, so the creator can also
            // delete a cancelled request while all its signatures are pending.
            if (entity.CreatedBy != actionBy || entity.ResignationRequestSignatures.Any(p => p.Approved != (byte)RequestStatus.Pending))
                throw new ConflictException(WorkflowCommonRes.MsgCantDeleteRequestHaveAction);
            _unitOfWork.ResignationRequestRepo.Remove(entity);
            _unitOfWork.Commit();
            return Task.CompletedTask;
        }

        /// <summary>The creator cancels a request until its track decides it; it then leaves the signers' lists.</summary>
        public void CancelRequest(int id, int actionBy, DateTime actionDate)
        {
            _unitOfWork.LogData = LogData;
            var entity = Get(id);
            // Cancelling requires the creator, a request still of the Request main type, and
            // department approval still pending. Signatures are not checked, so a partly signed
            // request can still be cancelled.
            if (entity.CreatedBy != actionBy || entity.MainType != (byte)RequestMainType.Request || entity.DepartmentApproval != (byte)RequestStatus.Pending)
                throw new ConflictException(WorkflowCommonRes.MsgCantCancelRequest);
            entity.MainType = CancelledMainType;
            entity.ModifiedBy = actionBy;
            entity.ModificationDate = actionDate;
            _unitOfWork.Commit();
        }

        private ResignationRequest Get(int id) => _unitOfWork.ResignationRequestRepo.GetById(id) ?? throw new NotExistException(ValidationMessageRes.MsgRequestNotExist);

        private ResignationRequestDetailsDto ToDetails(ResignationRequest entity, int actionBy, bool withSignatures)
        {
            var dto = _mapper.Map<ResignationRequestDetailsDto>(entity);
            dto.EmployeeName = Name(entity.EmployeesCodeNavigation?.ArabicName, entity.EmployeesCodeNavigation?.Name);
            dto.ResignationReasonName = Name(entity.ResignationReasonCodeNavigation?.Arabic_Name, entity.ResignationReasonCodeNavigation?.Name);
            dto.DepartmentApprovalName = StatusName(entity.DepartmentApprovalStatusNavigation);
            dto.HRApprovalName = StatusName(entity.HRApprovalStatusNavigation);
            dto.DisclaimerDepartmentApprovalName = StatusName(entity.DisclaimerDepartmentApprovalNavigation);
            // SignatureCode holds the caller's own signature that has the turn, or the default
            // value when there is none, as happens with actionBy 0.
            dto.SignatureCode = entity.ResignationRequestSignatures.Where(p => p.UserCode == actionBy && p.Turn == 0).Select(p => p.ResignationRequestSignatureCode).FirstOrDefault();
            if (withSignatures)
                dto.Signatures = entity.ResignationRequestSignatures.OrderBy(p => p.StepNumber).Select(ToSignatureDto).ToList();
            return dto;
        }
    }
}

/*
 * Handles time permissions: paged lists, detail views, add and edit through a single private Save,
 * delete, cancellation and a monthly-budget check. Save checks the time span, the track and
 * overlaps. A new permission then gets a signature chain built from the track's signers, and the
 * first signer is mailed. An edit is applied only to a permission that no signer has acted on.
 * CancelRequest turns an accepted permission into a MainType 1 request and resets the same chain.
 * Find loads a permission with its signatures or throws NotExistException; every detail view
 * starts from it, and WithSignatures adds the ordered chain to what Details maps.
 */
using Models.Workflow.BasicData.Dto;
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
    /// <summary>Time permissions (and missions saved as permissions) with their signature chains.</summary>
    public class PermissionRequestAppService : WFCommonRequestFunctions, IPermissionRequestAppService
    {
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMapper _mapper;

        /// <summary>
        /// The same unit of work and mapper also go to the base class, whose helpers
        /// (GetTrackSigners, MailSigner, GetUserName) this class calls.
        /// </summary>
        public PermissionRequestAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper)
        {
            _unitOfWork = unitOfWork;
            _mapper = mapper;
        }

        /// <summary>The permissions the user added or that are the user's own employee's, newest first.</summary>
        public Task<PagingResult<PermissionRequestGridDto>> GetAll(RequestSearchDto search)
        {
            // The searching user's employee code, so the user also sees permissions that others
            // filed for that employee.
            int ownEmployee = _unitOfWork.WfCommenRepo.GetEmployeeCodeByUserCode(search.SrchUserId);
            // A null search field skips its filter. For the approval flags, true matches only the
            // value 1 and false matches any other value. Example: DeptAccepted false returns rows
            // with DepartmentApproval 0 or 2. Ordering by id puts the newest permissions first.
            var query = _unitOfWork.PermissionRequestRepo.GetAll()
                .Where(p => p.AddBy == search.SrchUserId || p.EmployeeId == ownEmployee)
                .Where(p => search.SrchEmployeeId == null || p.EmployeeId == search.SrchEmployeeId)
                .Where(p => search.SrchMainType == null || p.MainType == search.SrchMainType)
                .Where(p => search.DeptAccepted == null || (p.DepartmentApproval == 1) == search.DeptAccepted)
                .Where(p => search.HRAccepted == null || (p.HRApproval == 1) == search.HRAccepted)
                .OrderByDescending(p => p.PermissionRequestId);
            // The grid row is projected inside the query; the type names come through the
            // PermissionType navigation.
            return Task.FromResult(query.Select(p => new PermissionRequestGridDto
            {
                PermissionRequestId = p.PermissionRequestId, EmployeeId = p.EmployeeId, PermissionTypeId = p.PermissionTypeId, FromDate = p.FromDate, ToDate = p.ToDate,
                Minutes = p.Minutes, TrackCode = p.TrackCode, MissionPlaceCode = p.MissionPlaceCode, Notes = p.Notes, MainType = p.MainType,
                DepartmentApproval = p.DepartmentApproval, HRApproval = p.HRApproval, AddBy = p.AddBy, AddDate = p.AddDate,
                PermissionTypeName = p.PermissionType.Name, PermissionTypeArabicName = p.PermissionType.Arabic_Name
            }).ToPagingResult(search.PagingRequest));
        }

        /// <summary>
        /// Details maps the entity and adds the employee's name; it is null when the employee is
        /// not found.
        /// </summary>
        public Task<PermissionRequestDetailsDto> GetDetails(long id) => Task.FromResult(Details<PermissionRequestDetailsDto>(Find(id)));

        public Task<PermissionCustomDetailDto> GetDetailsNavigation(long id) => Task.FromResult(WithSignatures<PermissionCustomDetailDto>(Find(id)));

        /// <summary>
        /// Returns exactly what GetDetailsNavigation returns.
        /// </summary>
        public Task<PermissionCustomDetailDto> GetDetailsForSaveNavigation(long id) => GetDetailsNavigation(id);

        /// <summary>The permission with its signatures, the employee's section and the minutes of the type the employee used in its month.</summary>
        public Task<PermissionReqDetailEmpInfoDto> GetDetailsWithEmployeeINfoNavigation(long id)
        {
            var entity = Find(id);
            var dto = WithSignatures<PermissionReqDetailEmpInfoDto>(entity);
            // SectionCode stays null when no employee row exists for the code.
            dto.SectionCode = _unitOfWork.EmployeeRepo.GetById(entity.EmployeeId)?.SectionCode;
            // The fourth argument is a permission id, the same position where
            // CheckPermissionRequestIsOverloadBudget passes the dto's id; here it is 0.
            dto.MonthMinutes = _unitOfWork.PermissionRequestRepo.GetMonthMinutes(entity.EmployeeId, entity.PermissionTypeId, entity.FromDate, 0);
            return Task.FromResult(dto);
        }

        public Task<PermissionRequestDto> GetById(long id) => Task.FromResult(_mapper.Map<PermissionRequestDto>(Find(id)));

        /// <summary>
        /// Adds (id 0) or edits a permission. Its minutes are its span; it may not overlap another
        /// of the employee's permissions; an edit is refused once a signer acted or to another than
        /// its creator. A new permission takes the employee's track when it names none, gets the
        /// track's signers and mails the first.
        /// </summary>
        public async Task SavePermissionRequest(PermissionRequestDto dto, long id)
        {
            // Save runs synchronously; the await only lets the method keep its async signature.
            Save(dto, id);
            await Task.CompletedTask;
        }

        public async Task SaveListPermissionRequest(List<PermissionRequestDto> list)
        {
            // Each item is saved as new (id 0) and commits on its own. If one item throws, the
            // items before it stay saved and the rest are not tried.
            foreach (var dto in list)
                await SavePermissionRequest(dto, 0);
        }

        /// <summary>A mission as a permission of its type at its mission place.</summary>
        public Task SavePermissionRequestFromMission(MissionRequestDto dto)
        {
            // Minutes and AddBy are not set here; Save derives them. A null MissionRequestId
            // becomes 0, which adds a new permission; any other value edits the permission with
            // that id.
            Save(new PermissionRequestDto
            {
                EmployeeId = dto.EmployeeId, PermissionTypeId = dto.TypeId, FromDate = dto.FromDate, ToDate = dto.ToDate,
                TrackCode = dto.TrackCode, MissionPlaceCode = dto.MissionPlaceCode, Notes = dto.Notes, Audit = dto.Audit
            }, dto.MissionRequestId.GetValueOrDefault());
            return Task.CompletedTask;
        }

        private void Save(PermissionRequestDto dto, long id)
        {
            // The acting user: recorded as AddBy on an add, and required to equal AddBy on an
            // edit.
            int actionBy = LogData.UserCode;
            var entity = _mapper.Map<PermissionRequest>(dto);
            // The id argument, not the dto, decides between add and edit.
            entity.PermissionRequestId = id;
            // Equal times are refused as well, so every saved permission lasts at least part of a
            // minute.
            if (entity.ToDate <= entity.FromDate)
                throw new CustomException(PermissionRequestRes.MsgToTimeBeforeFromTime);
            // Example: 09:00 to 10:30 gives 90; a leftover part of a minute is cut off, so
            // 09:00:00 to 09:00:40 gives 0.
            entity.Minutes = (int)(entity.ToDate - entity.FromDate).TotalMinutes;
            // A TrackCode of 0 means none was given; the employee's permission track is used
            // instead.
            if (entity.TrackCode == 0)
                entity.TrackCode = _unitOfWork.WfCommenRepo.GetEmployeeTrackCode(entity.EmployeeId, (int)RequestType.Permission, false);
            // This check runs even for a track that was just looked up.
            if (!_unitOfWork.WfCommenRepo.CheckEmployeeTrack(entity.EmployeeId, (int)RequestType.Permission, entity.TrackCode))
                throw new CustomException(WorkflowCommonRes.MsgTrackNotValidWithRequestType);
            // The overlap check runs before the add/edit split, on the mapped entity with its id
            // already set.
            if (_unitOfWork.PermissionRequestRepo.CheckDuplicatePermissionRequest(entity))
                throw new CustomException(PermissionRequestRes.MsgEmployeeHaveOverlappedPermission);

            if (id == 0)
            {
                entity.AddBy = actionBy;
                // A creation date in the dto's Audit overrides the current time. The same date is
                // passed to GetTrackSigners.
                entity.AddDate = dto.Audit?.CreationDate ?? DateTime.Now;
                var signers = GetTrackSigners(entity.TrackCode, entity.EmployeeId, entity.AddDate, RequestType.Permission);
                // Steps are numbered from 1 in signer order. Step 1 gets Turn 0 (its turn now) and
                // every later step gets 2 (waiting). Example: three signers give steps 1, 2, 3
                // with turns 0, 2, 2.
                entity.PermissionRequestSignatures = signers.Select((s, i) => new PermissionRequestSignature
                {
                    UserId = s.User.UserId, UserTypeCode = s.UserTypeCode, StepNumber = i + 1, Turn = (byte)(i == 0 ? 0 : 2)
                }).ToList();
                _unitOfWork.PermissionRequestRepo.Add(entity);
                // The mail goes out only after the commit, so a failed commit sends nothing.
                _unitOfWork.Commit();
                // A track with no signers leaves a permission with an empty chain and no mail.
                if (signers.Count > 0)
                    MailSigner(signers[0].User, RequestType.Permission, entity.PermissionRequestId, entity.FromDate, actionBy);
                return;
            }
            // Edit path: the stored row is changed, not the mapped entity.
            var old = Find(id);
            // One message covers three refusals: a signer already accepted or rejected, the row is
            // a cancellation (MainType not 0), or the user is not the creator.
            if (old.PermissionRequestSignatures.Any(s => s.Approved != 0) || old.MainType != 0 || old.AddBy != actionBy)
                throw new CustomException(WorkflowCommonRes.MsgCantEditRequestHaveAction);
            // Only these fields are copied. EmployeeId, TrackCode and the signature chain stay as
            // stored, even though the checks above used the dto's values.
            old.PermissionTypeId = entity.PermissionTypeId;
            old.FromDate = entity.FromDate;
            old.ToDate = entity.ToDate;
            old.Minutes = entity.Minutes;
            old.MissionPlaceCode = entity.MissionPlaceCode;
            old.Notes = entity.Notes;
            old.ModifiedBy = actionBy;
            old.ModifiedDate = dto.Audit?.ModificationDate ?? DateTime.Now;
            _unitOfWork.Commit();
        }

        /// <summary>Deletes a permission no signer has acted on, by its creator.</summary>
        public Task Remove(long id, int actionBy)
        {
            // Refused once any signer acted, or when the user is not the creator.
            var entity = Find(id);
            if (entity.PermissionRequestSignatures.Any(s => s.Approved != 0) || entity.AddBy != actionBy)
                throw new CustomException(WorkflowCommonRes.MsgCantDeleteRequestHaveAction);
            // Signatures are removed first, then the permission; a single commit stores both.
            _unitOfWork.PermissionRequestRepo.RemoveSignatures(id);
            _unitOfWork.PermissionRequestRepo.Remove(entity);
            _unitOfWork.Commit();
            return Task.CompletedTask;
        }

        /// <summary>
        /// The creator cancels an accepted permission: it becomes a cancellation (MainType 1) that
        /// goes through the same signers again, the first of them mailed.
        /// </summary>
        public void CancelRequest(long id, int actionBy, DateTime actionDate)
        {
            var entity = Find(id);
            // Allowed only for the creator, only on an original request (MainType 0), and only
            // after the department accepted it.
            if (entity.AddBy != actionBy || entity.MainType != 0 || entity.DepartmentApproval != 1)
                throw new CustomException(WorkflowCommonRes.MsgCantEditRequestHaveAction);
            entity.MainType = 1;
            // Both approvals go back to 0, so the cancellation starts as undecided.
            entity.DepartmentApproval = 0;
            entity.HRApproval = 0;
            entity.ModifiedBy = actionBy;
            entity.ModifiedDate = actionDate;
            foreach (var signature in entity.PermissionRequestSignatures)
            {
                signature.Approved = 0;
                signature.SignatureDate = null;
                // The turns are reset as for a new chain: step 1 active, every other step waiting.
                signature.Turn = (byte)(signature.StepNumber == 1 ? 0 : 2);
            }
            _unitOfWork.Commit();
            // The first step's signer is mailed after the commit. The recipient is resolved from
            // the stored user id, and no mail goes out when the chain has no step 1.
            var first = entity.PermissionRequestSignatures.FirstOrDefault(s => s.StepNumber == 1);
            if (first != null)
                MailSigner(GetEmployeeByUserType(null, 0, first.UserId), RequestType.Permission, id, entity.FromDate, actionBy);
        }

        /// <summary>Whether the permission takes the employee's minutes of its type in its month over the type's monthly budget.</summary>
        public bool CheckPermissionRequestIsOverloadBudget(PermissionRequestDto dto)
        {
            var type = _unitOfWork.TimePermissionsTypeRepo.GetById(dto.PermissionTypeId);
            // An unknown type, or a type with no monthly maximum, is never over budget.
            if (type?.MaxMinutesPerMonth == null)
                return false;
            // The span is computed as in Save. Example: a maximum of 240, 200 minutes already used
            // and a 60-minute request give 260 > 240, so the result is true. Exactly 240 is not
            // over.
            int minutes = (int)(dto.ToDate - dto.FromDate).TotalMinutes;
            return _unitOfWork.PermissionRequestRepo.GetMonthMinutes(dto.EmployeeId, dto.PermissionTypeId, dto.FromDate, dto.PermissionRequestId) + minutes > type.MaxMinutesPerMonth;
        }

        /// <summary>
        /// Only types flagged EffectInAppraisal, read into memory and then mapped.
        /// </summary>
        public List<TimePermissionsTypeDto> GetTimePermissionsTypeEffectInAppraisal()
            => _mapper.Map<List<TimePermissionsTypeDto>>(_unitOfWork.TimePermissionsTypeRepo.GetAll().Where(p => p.EffectInAppraisal).ToList());

        private PermissionRequest Find(long id)
            => _unitOfWork.PermissionRequestRepo.GetDetails(id) ?? throw new NotExistException(ValidationMessageRes.MsgRequestNotExist);

        /// <summary>
        /// The constraint lets every detail DTO gain EmployeeName from this one place.
        /// </summary>
        private T Details<T>(PermissionRequest entity) where T : PermissionRequestDetailsDto
        {
            var dto = _mapper.Map<T>(entity);
            dto.EmployeeName = _unitOfWork.EmployeeRepo.GetById(entity.EmployeeId)?.Name;
            return dto;
        }

        private T WithSignatures<T>(PermissionRequest entity) where T : PermissionCustomDetailDto
        {
            var dto = Details<T>(entity);
            // Steps are listed in step order, and each one looks up its signer's name separately.
            dto.Signatures = entity.PermissionRequestSignatures.OrderBy(s => s.StepNumber)
                .Select(s => { var d = _mapper.Map<PermissionRequestSignatureDto>(s); d.UserName = GetUserName(s.UserId); return d; }).ToList();
            return dto;
        }
    }
}

/*
 * Validates and stores workflow master requests for creating, editing and deleting them. Add and
 * Edit run the same pipeline. They check the acting user's privilege over the target employee,
 * find a track when none was supplied, and map the DTO to an entity. They then check the track
 * against the request type, reject duplicate or overlapping requests, and enforce the request-date
 * window unless the user may choose dates. Last, they fill missing Hijri dates and rebuild
 * signatures through one of three base-class routines, which also return mail recipients. Every
 * step shares the one unit of work, whose LogData is set before any write.
 */
using AutoMapper;
using BLL.Workflow.Helper;
using Models.Workflow.Resource;
using DAL.Workflow;
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.BasicData;
using DAL.Workflow.Enums;
using DAL.Workflow.IRepositories;
using SharedKernel.Global.Helper;
using Models.Workflow;
using SharedKernel.Global;
using DALTATO.Exceptions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BLL.Workflow._IAppServices;
using SharedKernel.Global.Log;
using SharedKernel.Global.Dto;
using Models.Workflow.RecruitRequests.Dto;

namespace BLL.Workflow.AppServices
{
    public partial class MasterRequestsAppService : WFCommonRequestFunctions, IMasterRequestsAppService, ILogData
    {
        /// <summary>
        /// Kept here as well as passed to the base class, so this class and
        /// WFCommonRequestFunctions work against the same unit of work and mapper instances.
        /// </summary>
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _unitOfWork;
        public MasterRequestsAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper)
        {
            _unitOfWork = unitOfWork;
            _mapper = mapper;
        }


        /// <summary>
        /// Loads the request type by id through the master request repository and maps it to its
        /// DTO.
        /// </summary>
        public WfRequestTypeDto GetRequestTypeById(int id)
        {
            var requestType = _unitOfWork.MasterRequestRepo.GetRequestTypeById(id);
            return _mapper.Map<WfRequestType, WfRequestTypeDto>(requestType);
        }
        /// <summary>
        /// Returns false when the track does not exist or belongs to a different request type. For
        /// the request types not excluded below, it also requires the employee to be linked to that
        /// track. Monthly effects requests and the two behavior request types get looser rules.
        /// </summary>
        private bool CheckIsValidTrack(WfMasterRequest entity)
        {
            var selectedTrack = _unitOfWork.TrackRepo.GetById(entity.TrackCode);
            if (selectedTrack == null)
                return false;
            if (selectedTrack.RequestTypeId != entity.RequestTypeCode)
                return false;
            //check employee or track user is match
            if (entity.RequestTypeCode != 23 && entity.RequestTypeCode != 24 && entity.RequestTypeCode != 28 && entity.RequestTypeCode != 56)//for no employee
            {
                // When the entity has no employee, the employee is taken from the acting security
                // user. A new request (MasterRequestCode 0) uses CreatedBy, and an existing one
                // uses ModifiedBy. For example, EmployeeCode null, MasterRequestCode 0 and
                // CreatedBy 15 use the employee code of user 15.
                var employeeCode = entity.EmployeeCode ?? (_unitOfWork.SecurityUserRepo.GetById((entity.MasterRequestCode == 0) ? entity.CreatedBy : entity.ModifiedBy.GetValueOrDefault()).EmployeeCode);
                bool isValidTrack = _unitOfWork.WfCommenRepo.CheckEmployeeTrack(employeeCode.GetValueOrDefault(), selectedTrack.RequestTypeId, selectedTrack.TrackId);
                // Fallback for monthly effects: the track is accepted if any track of this request
                // type has the same id and matches the request's monthly effect type, even when
                // the employee-track check failed.
                if (!isValidTrack && entity.RequestTypeCode == (int)WfRequestTypeEnum.MonthlyEffectsRequest)
                {
                    isValidTrack = _unitOfWork.TrackRepo
                        .GetTraksByRequestType(entity.RequestTypeCode)
                        .Any(w => w.MonthlyEffectTypeCode == entity.MonthlyEffectsRequestNavigations.MonthlyEffectTypeCode &&
                        w.TrackId == entity.TrackCode);
                }
                // Behavior appreciation letters and behavior notices pass even when no
                // employee-track link was found.
                if (!isValidTrack && entity.RequestTypeCode != (int)WfRequestTypeEnum.BehaviorAppreciationLetter && entity.RequestTypeCode != (int)WfRequestTypeEnum.BehaviorNoticeRequest)
                    return false;
            }
            return true;
        }
        /// <summary>
        /// Checks run in a fixed order: privilege, track resolution, mapping, track validity,
        /// duplicates, then the date window. Any failure throws CustomException before anything is
        /// added. Passing true to the signature routine marks the request as new.
        /// </summary>
        public virtual WfMasterRequest Add(WfMasterRequestDto dto, out List<EmployeeDto> lstMailAddresses, bool cantAddOtherReqWhenHavePending = false)
        {
            CheckEmployeePrivilageRequest(dto);
            _unitOfWork.LogData = LogData;
            // A track must be resolved on the DTO before mapping, so that the mapped entity
            // carries a non-zero TrackCode into CheckIsValidTrack.
            if (dto.TrackCode == 0)
                SetTrackCodeIFNotExist(dto);
            var entity = _mapper.Map<WfMasterRequestDto, WfMasterRequest>(dto);
            string hirarchyCode = string.Empty;
            string sectionCode = string.Empty;
            // The hierarchy code comes from the cost center on a financial payment HR request.
            // Otherwise it stays empty for the signature routines.
            if (dto.FinancialPaymentHrRequestNavigations != null)
            {
                var costCenterCode = dto.FinancialPaymentHrRequestNavigations.CostCenterCode;
                hirarchyCode = _unitOfWork.CostCenterRepo.GetById(costCenterCode).HirarchyCode;
            }
            if (dto.TransferRequestNavigations != null)
            {
                sectionCode = dto.TransferRequestNavigations.NewSectionCode;
            }
            // If both transfer and assignment details are present, the assignment's section code
            // wins because it is assigned last.
            if (dto.AssignmentRequestNavigations != null)
            {
                sectionCode = dto.AssignmentRequestNavigations.SectionCode;
            }
            if (!CheckIsValidTrack(entity))
                throw new CustomException(WorkflowCommonRes.MsgTrackNotValidWithRequestType);
            // IsApplyDuplicate lets the caller skip the duplicate check entirely. The check also
            // runs only when an employee is set.
            if (!dto.IsApplyDuplicate)
            {
                if (dto.EmployeeCode.HasValue && _unitOfWork.MasterRequestRepo.ValidateDuplicateRequest(entity.MasterRequestCode, entity.RequestTypeCode, entity.EmployeeCode, entity.RequestDate, cantAddOtherReqWhenHavePending))
                {
                    // The same repository check serves two rules. With the pending flag set, a hit
                    // means the employee already has a pending request. Otherwise it means the
                    // request overlaps an existing one.
                    if (cantAddOtherReqWhenHavePending)
                        throw new CustomException(ValidationMessageRes.MsgEmployeeHavePendingRequests);
                    throw new CustomException(ValidationMessageRes.MsgEmployeeHaveOverlappedRequests);
                }
            }
            // Users authorized with CanChooseDate bypass the date window. Otherwise the repository
            // decides validity from the request date, creation date and request type.
            if (!_unitOfWork.WfCommenRepo.CheckAuthorization(entity.CreatedBy, (int)MasterRequestEnums.CanChooseDate))
            {
                if (!_unitOfWork.WfCommenRepo.RequestDateIsValid(entity.RequestDate.GetValueOrDefault(), entity.CreationDate, entity.RequestTypeCode, out DateTime? maxCreationDate, out DateTime? minRequestDate))
                {
                    // A max creation date being returned means the request was late, so the
                    // "before" message is shown. Otherwise the "after" message uses the minimum
                    // request date. Both dates are formatted dd/MM/yyyy.
                    if (maxCreationDate.HasValue)
                        throw new CustomException(string.Format(WorkflowCommonRes.MsgRequestMustBeSubmittedBeforeDate, maxCreationDate.GetValueOrDefault().ToString("dd/MM/yyyy")));
                    throw new CustomException(string.Format(WorkflowCommonRes.MsgRequestMustBeSubmittedAfterDate, minRequestDate.GetValueOrDefault().ToString("dd/MM/yyyy")));
                }
            }
            // Hijri dates are computed only when the caller did not supply them, so a
            // caller-provided Hijri string is kept as is.
            if (string.IsNullOrEmpty(dto.RequestDateHijri))
                entity.RequestDateHijri = DateUtilities.ConvertDateToHijri(dto.RequestDate.GetValueOrDefault());
            if (string.IsNullOrEmpty(dto.CreationDateHijri))
                entity.CreationDateHijri = DateUtilities.ConvertDateToHijri(dto.CreationDate);
            // The entity is added to the repository before signatures are built, and the signature
            // routine receives that same entity.
            _unitOfWork.MasterRequestRepo.Add(entity);
            // Renew-contract requests and manpower budget requests that need section manager
            // approval have their own signature routines. Every other type uses the general one
            // with the assignment code.
            if (entity.RequestTypeCode == (int)WfRequestTypeEnum.RenewContractRequest)
            {
                SaveRenewContractRequestSignatures(entity, true, out lstMailAddresses, hirarchyCode, sectionCode);
            }
            else if (entity.RequestTypeCode == (int)WfRequestTypeEnum.ManpowerBudgetManagementRequest && entity.WF_ManpowerBudgetRequestNavigations.ApproveSectionManager)
            {
                SaveRequestSignaturesWithSectionMangerApproval(entity, true, out lstMailAddresses, entity.WF_ManpowerBudgetRequestNavigations.SectionCode, hirarchyCode, sectionCode);
            }
            else
            {
                SaveRequestSignatures(entity, true, out lstMailAddresses, dto.AssignmentCode,
                    hirarchyCode, sectionCode);
            }
            // EmployeeCode is set again from the DTO after the signature routine, so the returned
            // entity carries the caller's value.
            entity.EmployeeCode = dto.EmployeeCode;

            // The request number set during add and signature generation is copied back so the
            // caller's DTO shows it.
            dto.MasterRequestNo = entity.MasterRequestNo;
            return entity;
        }

        /// <summary>
        /// Runs only when a target employee is given. The acting user is the modifier for an
        /// existing request and the creator for a new one.
        /// </summary>
        private void CheckEmployeePrivilageRequest(WfMasterRequestDto dto)
        {
            if (dto.EmployeeCode.HasValue)
            {
                var actionBy = dto.MasterRequestCode.HasValue ? dto.ModifiedBy.GetValueOrDefault() : dto.CreatedBy;
                // Users authorized to ConfirmTermination may file termination requests for any
                // employee without the privilege check.
                if (dto.RequestTypeCode == (int)WfRequestTypeEnum.Termination && _unitOfWork.WfCommenRepo
                    .CheckAuthorization(actionBy, (int)MasterRequestEnums.ConfirmTermination))
                    return;

                // The level passed to the privilege check is 3 for request types 29–31, 2 for loan
                // requests, and 1 for all others.
                var buildToEmployeePrev = 1; //build to request
                if (dto.RequestTypeCode == 31 ||
                    dto.RequestTypeCode == 30 ||
                    dto.RequestTypeCode == 29)
                    buildToEmployeePrev = 3;
                if (dto.RequestTypeCode == (int)WfRequestTypeEnum.LoanRequest)
                    buildToEmployeePrev = 2;

                // The check is made for a single employee within the current connection's country
                // code. If it fails, the request is refused.
                if (!_unitOfWork.WfCommenRepo.CheckEmployeePrivilageRequest(actionBy, new List<int>{dto.EmployeeCode.GetValueOrDefault() }, ConnectionManager.CountryCode, buildToEmployeePrev))
                    throw new CustomException(WorkflowCommonRes.MsgCantAddRequestForThisEmployee);
            }
        }

        /// <summary>
        /// Fills dto.TrackCode in place. The employee is the DTO's, or else the employee linked to
        /// the creating user.
        /// </summary>
        private void SetTrackCodeIFNotExist(WfMasterRequestDto dto)
        {           
            var employeeCode = dto.EmployeeCode.HasValue
                    ? dto.EmployeeCode.GetValueOrDefault()
                    : _unitOfWork.WfCommenRepo.GetEmployeeCodeByUserCode(dto.CreatedBy);
            switch (dto.RequestTypeCode)
            {
                // Residence, general and financial payment requests pick a track by their own
                // sub-type code. A missing track becomes 0 through GetValueOrDefault.
                case (int)WfRequestTypeEnum.ResidenceRequest:
                    dto.TrackCode = _unitOfWork.WfCommenRepo.GetOtherEmployeeTrack(employeeCode
                        , dto.ResidenceRequestNavigations.ResidenceTypeCode
                        , (int)WfRequestTypeEnum.ResidenceRequest).GetValueOrDefault();
                    break;
                case (int)WfRequestTypeEnum.GeneralRequests:
                    dto.TrackCode = _unitOfWork.WfCommenRepo.GetOtherEmployeeTrack(employeeCode
                        , dto.GeneralsRequestNavigations.GeneralRequestTypeCode
                        , (int)WfRequestTypeEnum.GeneralRequests).GetValueOrDefault();
                    break;
                case (int)WfRequestTypeEnum.FinancialPaymentRequest:
                    dto.TrackCode = _unitOfWork.WfCommenRepo.GetOtherEmployeeTrack(employeeCode
                        , dto.FinancialPaymentRequestNavigations.FinancialPaymentTypeCode
                        , (int)WfRequestTypeEnum.FinancialPaymentRequest).GetValueOrDefault();
                    break;

                // These location-based types take the track defined for the DTO's location and
                // request type. It stays 0 unless the creating user is linked to that location and
                // such a track exists.
                case (int)WfRequestTypeEnum.personalCardRequest:
                case (int)WfRequestTypeEnum.ReceivePackage:
                case (int)WfRequestTypeEnum.PackagePreparationRequest:
                case (int)WfRequestTypeEnum.FinalApprovalOnSecurityClearanceForECommerceCenters:
                    var user = _unitOfWork.WfEmployeeTrackRepo.GetUserByLocationCode(dto.CreatedBy, dto.LocationCode);
                    var locationTrack = _unitOfWork.TrackRepo.GetTracksByRequestTypeAndLocation(dto.LocationCode, dto.RequestTypeCode);

                    dto.TrackCode = (user == null || locationTrack == null) ? 0 : locationTrack.TrackId;
                    break;
                default:
                    dto.TrackCode = _unitOfWork.WfCommenRepo.GetEmployeeTrackCode(employeeCode, dto.RequestTypeCode, false);
                    break;

            }
            // Callers never continue with a zero track: both Add and Edit depend on this throw
            // when no track could be found.
            if (dto.TrackCode == 0)
                throw new CustomException(WorkflowCommonRes.TrackCodeRequired);
        }
        /// <summary>
        /// Mirrors Add. The differences are that the date authorization is checked for ModifiedBy,
        /// and that the change is saved only while the stored request has no approve or reject
        /// signature. Files and conditions are replaced wholesale. Signatures are rebuilt with the
        /// new-request flag false unless DisplayFromSig is set.
        /// </summary>
        public virtual WfMasterRequest Edit(WfMasterRequestDto dto, out List<EmployeeDto> lstMailAddresses, bool cantAddOtherReqWhenHavePending = false)
        {
            CheckEmployeePrivilageRequest(dto);
            _unitOfWork.LogData = LogData;
            if (dto.TrackCode == 0)
                SetTrackCodeIFNotExist(dto);

            string hirarchyCode = string.Empty;

            if (dto.FinancialPaymentHrRequestNavigations != null)
            {
                var costCenterCode = dto.FinancialPaymentHrRequestNavigations.CostCenterCode;
                hirarchyCode = _unitOfWork.CostCenterRepo.GetById(costCenterCode).HirarchyCode;
            }
            var sectionCode = string.Empty;
            if (dto.TransferRequestNavigations != null)
            {
                sectionCode = dto.TransferRequestNavigations.NewSectionCode;
            }
            if (dto.AssignmentRequestNavigations != null)
            {
                sectionCode = dto.AssignmentRequestNavigations.SectionCode;
            }
            var entity = _mapper.Map<WfMasterRequestDto, WfMasterRequest>(dto);
            if (!CheckIsValidTrack(entity))
                throw new CustomException(WorkflowCommonRes.MsgTrackNotValidWithRequestType);
            if (!dto.IsApplyDuplicate && dto.EmployeeCode.HasValue && _unitOfWork.MasterRequestRepo.ValidateDuplicateRequest(entity.MasterRequestCode, entity.RequestTypeCode, entity.EmployeeCode, entity.RequestDate, cantAddOtherReqWhenHavePending))
            {
                if (cantAddOtherReqWhenHavePending)
                    throw new CustomException(ValidationMessageRes.MsgEmployeeHavePendingRequests);
                throw new CustomException(ValidationMessageRes.MsgEmployeeHaveOverlappedRequests);
            }
            if (!_unitOfWork.WfCommenRepo.CheckAuthorization(entity.ModifiedBy.GetValueOrDefault(), (int)MasterRequestEnums.CanChooseDate))
            {
                if (!_unitOfWork.WfCommenRepo.RequestDateIsValid(entity.RequestDate.GetValueOrDefault(), entity.CreationDate, entity.RequestTypeCode, out DateTime? maxCreationDate, out DateTime? minRequestDate))
                {
                    if (maxCreationDate.HasValue)
                        throw new CustomException(string.Format(WorkflowCommonRes.MsgRequestMustBeSubmittedBeforeDate, maxCreationDate.GetValueOrDefault().ToString("dd/MM/yyyy")));
                    throw new CustomException(string.Format(WorkflowCommonRes.MsgRequestMustBeSubmittedAfterDate, minRequestDate.GetValueOrDefault().ToString("dd/MM/yyyy")));
                }
            }
            // The stored request is loaded to check its signatures, its type and who created it.
            var oldMasterReq = _unitOfWork.MasterRequestRepo.GetById(entity.MasterRequestCode);
            // Editing is allowed only while no signature is approved or rejected and the record is
            // a request (MainType Request). The editor must also be the original creator, or the
            // call must come from the signature screen (DisplayFromSig).
            if (!oldMasterReq.WfMasterRequestsSignatures.Any(s => s.Approved == (int)SignatureStatusEnum.Approval || s.Approved == (int)SignatureStatusEnum.Reject)
                && oldMasterReq.MainType == (int)MainTypeEnum.Request
                && (oldMasterReq.CreatedBy == entity.ModifiedBy
                || dto.DisplayFromSig)) 
            {
                if (string.IsNullOrEmpty(dto.ModificationDateHijri))
                    entity.ModificationDateHijri = DateUtilities.ConvertDateToHijri(dto.ModificationDate.GetValueOrDefault());
                if (string.IsNullOrEmpty(dto.RequestDateHijri))
                    entity.RequestDateHijri = DateUtilities.ConvertDateToHijri(dto.RequestDate.GetValueOrDefault());
                if (string.IsNullOrEmpty(dto.CreationDateHijri))
                    entity.CreationDateHijri = DateUtilities.ConvertDateToHijri(oldMasterReq.CreationDate);
                // The creation date and creator are restored from the stored record, so an edit
                // cannot change who created the request or when.
                entity.CreationDate = oldMasterReq.CreationDate;
                entity.CreatedBy = oldMasterReq.CreatedBy;
                _unitOfWork.MasterRequestRepo.Edit(entity);
                // Existing files are deleted first. Then the DTO's files are stamped with this
                // request code, mapped and added, so the result is exactly the submitted set.
                _unitOfWork.MasterRequestRepo.RemoveOldMasterRequestsFiles(entity.MasterRequestCode);
                if (entity.WfMasterRequestsFiles?.Any() == true)
                {
                    dto.WfMasterRequestsFiles.ForEach(p => p.MasterRequestCode = entity.MasterRequestCode);
                    List<WfMasterRequestsFile> masterRequestsFiles = _mapper.Map<List<WfMasterRequestsFileDto>, List<WfMasterRequestsFile>>(dto.WfMasterRequestsFiles);
                    _unitOfWork.MasterRequestRepo.AddMasterRequestsFiles(masterRequestsFiles);

                }
                // Conditions are replaced the same way as files: the old rows are removed, then
                // the DTO's conditions are re-added under this request code.
                _unitOfWork.MasterRequestRepo.RemoveOldWfMasterRequestsCondition(entity.MasterRequestCode);
                if (entity.WfMasterRequestsConditionNaviagtions?.Any() == true)
                {
                    dto.WfMasterRequestsConditionNaviagtions.ForEach(p => p.MasterRequestCode = entity.MasterRequestCode);
                    List<WfMasterRequestsCondition> masterRequestsConditions = _mapper.Map<List<MasterRequestsConditionDto>, List<WfMasterRequestsCondition>>(dto.WfMasterRequestsConditionNaviagtions);
                    _unitOfWork.MasterRequestRepo.AddWfMasterRequestsConditions(masterRequestsConditions);

                }
                // Set to an empty list so the out parameter is assigned when the signature rebuild
                // below is skipped.
                lstMailAddresses = new List<EmployeeDto>();
                // When editing from the signature screen, existing signatures are kept and no
                // recipients are returned.
                if (!dto.DisplayFromSig)
                {
                    if (entity.RequestTypeCode == (int)WfRequestTypeEnum.RenewContractRequest)
                    {
                        SaveRenewContractRequestSignatures(entity, false, out lstMailAddresses, hirarchyCode, sectionCode);
                    }
                    else if (entity.RequestTypeCode == (int)WfRequestTypeEnum.ManpowerBudgetManagementRequest && entity.WF_ManpowerBudgetRequestNavigations.ApproveSectionManager)
                    {
                        SaveRequestSignaturesWithSectionMangerApproval(entity, false, out lstMailAddresses, entity.WF_ManpowerBudgetRequestNavigations.SectionCode, hirarchyCode, sectionCode);
                    }
                    else
                    {
                        SaveRequestSignatures(entity, false, out lstMailAddresses, dto.AssignmentCode, hirarchyCode, sectionCode);
                    }
                }
            }
            else
                throw new CustomException(WorkflowCommonRes.MsgCantEditRequestHaveAction);
            return entity;
        }
        /// <summary>
        /// Throws ConflictException when any signature has approved or rejected the request, or
        /// when actionBy is not the creator. Otherwise it removes the entity through the
        /// repository.
        /// </summary>
        public virtual async Task Remove(WfMasterRequest entity, int actionBy)
        {
            _unitOfWork.LogData = LogData;
            if (entity.WfMasterRequestsSignatures.Any(s => s.Approved == (int)SignatureStatusEnum.Approval || s.Approved == (int)SignatureStatusEnum.Reject)
                || entity.CreatedBy != actionBy)
                throw new ConflictException(WorkflowCommonRes.MsgCantDeleteRequestHaveAction);
            _unitOfWork.MasterRequestRepo.Remove(entity);
        }


    }

}

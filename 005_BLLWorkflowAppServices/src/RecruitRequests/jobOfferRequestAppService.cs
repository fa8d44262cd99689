/*
 * Handles job offer requests in the workflow: looking them up, creating, editing and removing
 * them, and building their chain of approval signatures. SaveJobOfferRequest sends a request to
 * Add when the id is 0 and to Edit otherwise. Both map the DTO to a master request entity and call
 * SaveJobOfferRequestSignatures, which resolves the approvers of the request's track into waiting
 * signatures and collects the first approver for mailing. Both then commit through the unit of
 * work shared with the base class, and CheckAndSendEmail runs afterwards. Most writing methods
 * first copy the base class's LogData onto the unit of work so repository changes are logged
 * against the current user.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DAL.Workflow;
using AutoMapper;
using BLL.Workflow._IAppServices;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.RecruitRequests;
using BLL.Workflow._Mapper;
using SharedKernel.Global.Dto;
using Models.Workflow;
using DALTATO.ExtensionMethods.Paging;
using DALTATO.Exceptions;
using Models.Workflow.Resource;
using SharedKernel.Global.Helper;
using BLL.Workflow._IAppServices.RecruitRequests;
using BLL.Workflow.Helper;

namespace BLL.Workflow.AppServices.RecruitRequests
{
    public class jobOfferRequestAppService : MasterRequestsAppService, IJobOfferRequestAppService
    {
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _unitOfWork;

        /// <summary>
        /// The same unit of work and mapper instances go to the base class, so repository changes
        /// made here and in base methods such as Remove are saved by one Commit.
        /// </summary>
        public jobOfferRequestAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper)
        {
            _unitOfWork = unitOfWork;
            _mapper = mapper;
        }

        /// <summary>
        /// The id is passed as a job offer id, not a master request code; GetByMasterRequestId
        /// below does the lookup by master request code.
        /// </summary>
        public WfMasterRequestDto GetById(int id)
        {
            var item = _unitOfWork.JobOfferRequestRepo.GetJobOfferRequestByJobOfferId(id);
            var mr = _mapper.Map<WfMasterRequestDto>(item);
            return mr;
        }
        public int? GetJobOfferRequestId(int JobOfferCode)
        {
            var response = _unitOfWork.JobOfferRequestRepo.GetJobOfferRequestId(JobOfferCode);

            return response;
        }
        public WfMasterRequestDto GetByMasterRequestId(int MasterRequestCode)
        {
            var item = _unitOfWork.JobOfferRequestRepo.GetJobOfferRequestByMasterRequestId(MasterRequestCode);
            var mr = _mapper.Map<WfMasterRequestDto>(item);
            return mr;
        }

        /// <summary>
        /// Throws NotExistException when no request matches. Only MasterRequestCode and the
        /// TrackCode read through MasterRequestCodeNavigation are returned, so that navigation must
        /// be loaded with the item.
        /// </summary>
        public async Task<WfMasterRequestDto> GetDetails(int id)
        {
            var item = _unitOfWork.JobOfferRequestRepo.GetJobOfferRequestById(id);
            if (item == null)
                throw new NotExistException(ValidationMessageRes.MsgRequestNotExist);
            return new WfMasterRequestDto
            {
                MasterRequestCode = item.MasterRequestCode,
                TrackCode = item.MasterRequestCodeNavigation.TrackCode
            };
        }

        /// <summary>
        /// Returns the number reported by Commit, after the job offer row and its master request
        /// have been handled together.
        /// </summary>
        public async Task<int> Remove(int id, int actionBy)
        {
            _unitOfWork.LogData = LogData;
            var jobOfferRequest = _unitOfWork.JobOfferRequestRepo.GetJobOfferRequestById(id);
            if (jobOfferRequest == null)
            {
                throw new NotExistException(ValidationMessageRes.MsgRequestNotExist);
            }
            try
            {
                // The job offer row itself is deleted only when the master request's MainType is
                // Request; for any other main type only the base removal of the master request
                // runs.
                if (jobOfferRequest.MasterRequestCodeNavigation.MainType == (byte)BLL.Workflow.Helper.RequestMainType.Request)
                {
                    _unitOfWork.JobOfferRequestRepo.Remove(jobOfferRequest);
                }

                var mr = jobOfferRequest.MasterRequestCodeNavigation;

                await base.Remove(mr, actionBy);
                return _unitOfWork.Commit();
            }
            catch (Exception)
            {
                // Every failure inside the try, including one from Commit, reaches the caller as
                // NotExistException with the general error message, and the original exception is
                // not kept.
                throw new NotExistException(ValidationMessageRes.MsgGeneralError);
            }

        }
        /// <summary>
        /// Updates the track, modification dates and section on the stored master request, then
        /// maps it back to a DTO and saves it through SaveJobOfferRequest with masterRequestCode as
        /// the id. A non-zero code selects the Edit path; a code of 0 would select Add.
        /// </summary>
        public Task EditJobOfferRequest(int masterRequestCode, int trackCode, string SectionCode, DateTime clientDateTime)
        {
            _unitOfWork.LogData = LogData;
            try
            {
                var masterRequest = _unitOfWork.JobOfferRequestRepo.GetJobOfferRequestByMRequestId(masterRequestCode);
                masterRequest.TrackCode = trackCode;
                masterRequest.ModificationDate = clientDateTime;
                masterRequest.ModificationDateHijri= clientDateTime.ConvertDateToHijri(0);

                // The section matters beyond this row: SaveJobOfferRequestSignatures uses
                // dto.JobOfferRequest.SectionCode to decide which employee fills each track step.
                if (masterRequest.JobOfferRequest.SectionCode != SectionCode)
                {
                    masterRequest.JobOfferRequest.SectionCode = SectionCode;
                }

                var mr = _mapper.Map<WfMasterRequestDto>(masterRequest);
                SaveJobOfferRequest(mr, masterRequestCode);
            }
            catch (Exception ex)
            {
                // Only the message survives; the exception type and stack of the original failure
                // are replaced by CustomException.
                throw new CustomException(ex.Message.ToString());
            }

            return Task.CompletedTask;
        }

        public Task SaveJobOfferRequest(WfMasterRequestDto masterRequest, long id = 0)
        {
            _unitOfWork.LogData = LogData;
            try
            {
                // Any non-zero id, whatever its value, means edit; the id is used only for this
                // choice and not passed on.
                bool isEdit = ((id != 0));
                List<EmployeeDto> lstMailAddresses = new List<EmployeeDto>();

                if (!isEdit)
                {
                    Add(masterRequest, out lstMailAddresses);
                }
                else
                {
                    Edit(masterRequest, out lstMailAddresses);
                }
                // On edit, a null ModifiedBy gives 0 as the acting user; on add, the creator is
                // used.
                int actionBy = isEdit ? masterRequest.ModifiedBy.GetValueOrDefault() : masterRequest.CreatedBy;
                CheckAndSendEmail(masterRequest, lstMailAddresses, actionBy);
            }
            catch (Exception ex)
            {
                throw new CustomException(ex.Message.ToString());
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// Returns the Commit count and writes MasterRequestNo and MasterRequestCode back into the
        /// given DTO so the caller can mail and report the saved request.
        /// </summary>
        private int Add(WfMasterRequestDto dto, out List<EmployeeDto> lstMailAddresses)
        {
            _unitOfWork.LogData = LogData;
            var mr = _mapper.Map<WfMasterRequestDto, WfMasterRequest>(dto);
            // Only when the creator does not pass this authorization check must the request date
            // pass RequestDateIsValid against the creation date and request type.
            if (!_unitOfWork.WfCommenRepo.CheckAuthorization(mr.CreatedBy, 1132))
            {
                if (!_unitOfWork.WfCommenRepo.RequestDateIsValid(mr.RequestDate.GetValueOrDefault(), mr.CreationDate, mr.RequestTypeCode, out var exceptionDateCond, out var exceptionDateAdv))
                {
                    // A limit date in exceptionDateCond produces the "submit before" message;
                    // otherwise the "submit after" message uses exceptionDateAdv.
                    if (exceptionDateCond != null)
                    {
                        throw new CustomException(string.Format(WorkflowCommonRes.MsgRequestMustBeSubmittedBeforeDate, exceptionDateCond.GetValueOrDefault().ToString("dd/MM/yyyy")));
                    }
                    else
                    {
                        throw new CustomException(string.Format(WorkflowCommonRes.MsgRequestMustBeSubmittedAfterDate, exceptionDateAdv.GetValueOrDefault().ToString("dd/MM/yyyy")));
                    }
                }
            }
            // Hijri dates are filled from the Gregorian ones only when the DTO leaves them null or
            // empty; supplied values are kept.
            if (string.IsNullOrEmpty(dto.RequestDateHijri))
            {
                mr.RequestDateHijri = dto.RequestDate.GetValueOrDefault().ConvertDateToHijri(0);
            }
            if (string.IsNullOrEmpty(dto.CreationDateHijri))
            {
                mr.CreationDateHijri = dto.CreationDate.ConvertDateToHijri(0);
            }
            // The master request is added before signatures are built, because
            // SaveJobOfferRequestSignatures reads its TrackCode, CreationDate and RequestTypeCode
            // and attaches the signatures to it.
            _unitOfWork.MasterRequestRepo.Add(mr);
            SaveJobOfferRequestSignatures(mr, true, dto.JobOfferRequest.SectionCode, out lstMailAddresses);
            mr.EmployeeCode = dto.EmployeeCode;
            dto.MasterRequestNo = mr.MasterRequestNo;
            var result = 0;

            // A failure here is rethrown to SaveJobOfferRequest, so the request is neither reported
            // saved nor mailed.
            try
            {
                _unitOfWork.JobOfferRequestRepo.Add(mr.JobOfferRequest);
                result = _unitOfWork.Commit();
                // MasterRequestCode is copied back only after Commit, so the DTO gets the code the
                // saved record holds.
                dto.MasterRequestCode = mr.MasterRequestCode;
            }
            catch (Exception)
            {
                throw;
            }

            return result;
        }

        public int Edit(WfMasterRequestDto dto, out List<EmployeeDto> lstMailAddresses)
        {
            // ModifiedBy is set before mapping so that entity.ModifiedBy is the current user in
            // the ownership check below.
            dto.ModifiedBy = LogData.UserCode;
            var entity = _mapper.Map<WfMasterRequestDto, WfMasterRequest>(dto);
            // Editing is allowed only when no signature is Accepted or Rejected, MainType is
            // Request, and the creator is the current user. For example, a request with one
            // Accepted signature is refused even when its creator edits it.
            if (!(!dto.WfMasterRequestsSignatures.Any(s => s.Approved == (byte)RequestAction.Accepted ||
                s.Approved == (byte)RequestAction.Rejected) && dto.MainType == (byte)RequestMainType.Request &&
                dto.CreatedBy == entity.ModifiedBy))
                throw new CustomException(WorkflowCommonRes.MsgCantEditRequestHaveAction);


            _unitOfWork.MasterRequestRepo.Edit(entity);
            // Attached files are replaced: all old ones are removed, and new ones are added only
            // if the mapped entity carries any, so an edit sending no files leaves none.
            _unitOfWork.MasterRequestRepo.RemoveOldMasterRequestsFiles(entity.MasterRequestCode);

            if (entity.WfMasterRequestsFiles?.Any() == true)
            {
                // Each DTO file gets the master request code before mapping so the new rows point
                // at this request.
                dto.WfMasterRequestsFiles.ForEach(p => p.MasterRequestCode = entity.MasterRequestCode);
                var newFiles = _mapper.Map<List<WfMasterRequestsFileDto>, List<WfMasterRequestsFile>>(dto.WfMasterRequestsFiles);
                _unitOfWork.MasterRequestRepo.AddMasterRequestsFiles(newFiles);
            }

            // Conditions follow the same replace pattern as files: remove all, then re-add from
            // the DTO.
            _unitOfWork.MasterRequestRepo.RemoveOldWfMasterRequestsCondition(entity.MasterRequestCode);

            if (entity.WfMasterRequestsConditionNaviagtions?.Any() == true)
            {
                dto.WfMasterRequestsConditionNaviagtions.ForEach(p => p.MasterRequestCode = entity.MasterRequestCode);
                var wfMasterRequestsCondition = _mapper.Map<List<MasterRequestsConditionDto>, List<WfMasterRequestsCondition>>(dto.WfMasterRequestsConditionNaviagtions);
                _unitOfWork.MasterRequestRepo.AddWfMasterRequestsConditions(wfMasterRequestsCondition);
            }


            // Passing false means signatures are rebuilt on edit only when the
            // WFDeleteSignatureAndAddInRequestModified setting is true; the approvers are still
            // validated and the mail list still filled.
            SaveJobOfferRequestSignatures(entity, false, dto.JobOfferRequest.SectionCode, out lstMailAddresses);
            return _unitOfWork.Commit();
        }

        public int UpdateDepartmentApprovalByJobOfferCode(int JobOfferCode)
        {
            _unitOfWork.LogData = LogData;
            _unitOfWork.JobOfferRequestRepo.UpdateDepartmentApprovalByJobOfferCode(JobOfferCode);
            var result = _unitOfWork.Commit();
            return result;
        }

        public Models.Workflow.RecruitRequests.Dto.JobOfferRequestDto GetJobOffer(int JobOfferCode)
        {
            _unitOfWork.LogData = LogData;
            var item = _unitOfWork.JobOfferRequestRepo.GetRequestByJobofferId(JobOfferCode);
            return _mapper.Map<Models.Workflow.RecruitRequests.Dto.JobOfferRequestDto>(item);
        }
        /// <summary>
        /// Builds one waiting signature per resolvable step of the request's track, skipping
        /// InfoThisPerson steps, and returns the same list it writes to lstMailAddresses: the first
        /// approver, or that approver's delegate.
        /// </summary>
        public List<EmployeeDto> SaveJobOfferRequestSignatures(WfMasterRequest entity, bool isAdd, string sectionCode, out List<EmployeeDto> lstMailAddresses)
        {
            var config = _unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(Convert.ToString(DAL.Workflow.ConfigParametersKeys.WFDeleteSignatureAndAddInRequestModified));
            var notIgnoreDuplicateUserAfterModified = Convert.ToBoolean(config);
            lstMailAddresses = new List<EmployeeDto>();
            var wfTrack = _unitOfWork.TrackRepo.GetById(entity.TrackCode);
            var lstRequestSignatures = new List<DAL.Workflow.Entities.WfMasterRequestsSignature>();
            var loopUserStep = 0;

            // The first approver is the lowest-numbered non-InfoThisPerson step; First throws if
            // the track has no such step.
            var trackDetail = wfTrack.WfTrackDetails.Where(p => p.UserTypeId != (int)UserType.InfoThisPerson).OrderBy(p => p.StepNumber).First();
            int? empType = 0;
            empType = _unitOfWork.EmployeeRepo.GetEmployeeTypeBySection(trackDetail.UserTypeId, trackDetail.UserId, sectionCode);
            var directMgr = GetEmployeeByUserType(empType, trackDetail.UserTypeId, trackDetail.UserId);

            // A missing or zero-user first approver is never skipped, unlike later steps, which
            // may be Skippable.
            if (directMgr == null || directMgr.UserId == 0)
            {
                throw new CustomException(string.Format(Models.Workflow.Resource.ValidationMessageRes.MsgEmployeeInTrackNotFound, GetUserTypeName(trackDetail.UserTypeId)));
            }
            // If the first approver has a delegation covering the creation date and request type,
            // the delegate takes the first signature and the mail. A delegate with user 0 or an
            // inactive delegate stops the save.
            var dirMgrDel = MapFromEmpDelegation(_unitOfWork.EmployeeDelegationRepo.GetDelegatorUserId(entity.CreationDate, directMgr.EmployeeCode, (DAL.Workflow.RequestType)entity.RequestTypeCode));
            if (dirMgrDel?.UserId == 0)
            {
                throw new CustomException(string.Format(Models.Workflow.Resource.ValidationMessageRes.MsgEmployeeInTrackNotFound, GetUserTypeName(trackDetail.UserTypeId)));
            }
            if (dirMgrDel != null)
            {

                if (dirMgrDel.Active == 0)
                {
                    throw new CustomException(string.Format(Models.Workflow.Resource.ValidationMessageRes.MsgUserDelegatorNotActive, GetUserName(dirMgrDel.UserId), GetUserTypeName(trackDetail.UserTypeId)));
                }
            }

            // The direct manager must be active even when a delegate will sign in their place.
            if (directMgr.Active == 0)
            {
                throw new CustomException(string.Format(Models.Workflow.Resource.ValidationMessageRes.MsgUserNotActive, GetUserName(directMgr.UserId), GetUserTypeName(trackDetail.UserTypeId)));
            }
            lstMailAddresses.Add(dirMgrDel ?? directMgr);
            if (isAdd || notIgnoreDuplicateUserAfterModified)
            {

                var lstUserId = dirMgrDel?.UserId ?? directMgr.UserId;
                {
                    // The first signature is created with Turn 0; every later one gets Turn 2.
                    lstRequestSignatures.Add(new DAL.Workflow.Entities.WfMasterRequestsSignature
                    {
                        UserCode = lstUserId
                       ,
                        StepNumber = trackDetail.StepNumber
                       ,
                        Turn = 0,
                        Approved = (byte)(RequestAction.WaitingAction),
                        MasterRequestCode = entity.MasterRequestCode
                       ,
                        UserTypeCode = trackDetail.UserTypeId
                    });
                }

                // Later steps are taken in step order. Whether a missing or inactive user stops
                // the save or drops the step depends on item.Skippable.
                foreach (var item in wfTrack.WfTrackDetails.Where(p => p.StepNumber > trackDetail.StepNumber && p.UserTypeId != (int)UserType.InfoThisPerson).OrderBy(x => x.StepNumber).ToList())
                {


                    empType = _unitOfWork.EmployeeRepo.GetEmployeeTypeBySection(item.UserTypeId, item.UserId, sectionCode);
                    var otherUser = GetEmployeeByUserType(empType, item.UserTypeId, item.UserId);

                    if (otherUser == null || otherUser.UserId == 0)
                    {
                        if (!item.Skippable)
                        {
                            throw new CustomException(string.Format(Models.Workflow.Resource.ValidationMessageRes.MsgEmployeeInTrackNotFound, GetUserTypeName(item.UserTypeId)));
                        }
                        else
                        {
                            otherUser = null;
                        }
                    }
                    if (otherUser != null && otherUser.Active == 0)
                    {
                        if (!item.Skippable)
                        {
                            throw new CustomException(string.Format(Models.Workflow.Resource.ValidationMessageRes.MsgUserNotActive, GetUserName(otherUser.UserId), GetUserTypeName(item.UserTypeId)));
                        }
                        else
                        {
                            otherUser = null;
                        }
                    }

                    // A duplicate user is dropped only when the track sets IgnoreDuplicateUser;
                    // otherwise the same user can hold several signatures.
                    if (otherUser != null &&
                        (wfTrack.IgnoreDuplicateUser == false || lstRequestSignatures.Any(x => x.UserCode == otherUser.UserId) == false))
                    {
                        lstRequestSignatures.Add(new DAL.Workflow.Entities.WfMasterRequestsSignature
                        {
                            UserCode = otherUser.UserId
                           ,
                            StepNumber = item.StepNumber - loopUserStep
                           ,
                            Approved = (byte)(RequestAction.WaitingAction),
                            Turn = 2,
                            MasterRequestCode = entity.MasterRequestCode
                           ,
                            UserTypeCode = item.UserTypeId
                        });
                    }
                    else
                    {
                        // Counts a step dropped for a skipped or duplicate user, and only those
                        // steps, so later signatures close the gap.
                        loopUserStep++;
                    }
                }
            }

            // When no signatures were built, as on an edit with the setting off,
            // SaveRequestSignatures is not called for this entity.
            if (lstRequestSignatures.Any())
            {
                entity.WfMasterRequestsSignatures = lstRequestSignatures;
                _unitOfWork.MasterRequestRepo.SaveRequestSignatures(entity);
            }
            return lstMailAddresses;
        }

        /// <summary>
        /// Passes the repository's decision for this job offer straight through.
        /// </summary>
        public bool CheckValidToCancel(int JobOfferCode)
        {
            var response = _unitOfWork.JobOfferRequestRepo.CheckValidToCancel(JobOfferCode);
            return response;

        }

        /// <summary>
        /// Passes the repository's department approval check straight through;
        /// UpdateDepartmentApprovalByJobOfferCode is the matching write.
        /// </summary>
        public bool CheckDepartmentApproval(int JobOfferCode)
        {
            var response = _unitOfWork.JobOfferRequestRepo.CheckDepartmentApproval(JobOfferCode);
            return response;
        }

    }

}

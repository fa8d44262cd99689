/*
 * Gives the recruitment request services the shared steps for building a signature chain. The
 * request is checked against its track, the track's steps are resolved to users of the request's
 * section, and the first resolved signer is mailed. TrackSigners returns (user, user type) pairs
 * in step order plus the list to mail, which the caller hands to MailSigners after its commit.
 * EmployeeTrack supplies a track when none is given, and Found turns a missing entity into the
 * not-exist error.
 */
using AutoMapper;
using BLL.Workflow.Helper;
using DAL.Workflow;
using DALTATO.Exceptions;
using Models.Workflow;
using Models.Workflow.Resource;
using SharedKernel.Global.Dto;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BLL.Workflow.AppServices.RecruitRequests
{
    /// <summary>
    /// The engine's signature rules for the recruitment requests, which keep their own signature
    /// rows: the track's signed steps found in the request's section, the first signer's delegate,
    /// skippable steps and IgnoreDuplicateUser; the first signer is mailed.
    /// </summary>
    public class RecruitRequestFunctions : WFCommonRequestFunctions
    {
        /// <summary>
        /// This is the same unit of work that is passed to the base constructor.
        /// </summary>
        private readonly IUnitOfWork _unitOfWork;

        public RecruitRequestFunctions(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper)
        {
            _unitOfWork = unitOfWork;
        }

        /// <summary>
        /// Returns the value unchanged when it is not null; null raises the not-exist error for any
        /// type passed.
        /// </summary>
        protected static T Found<T>(T entity) => entity ?? throw new NotExistException(ValidationMessageRes.MsgRequestNotExist);

        /// <summary>The signers of the track in step order; the first has the turn and is mailed.</summary>
        protected List<(int UserCode, int UserTypeCode)> TrackSigners(int trackCode, RecruitRequestType requestType, DateTime creationDate, string sectionCode, out List<EmployeeDto> lstMailAddresses)
        {
            lstMailAddresses = new List<EmployeeDto>();
            var track = _unitOfWork.TrackRepo.GetById(trackCode);
            // An unknown track, or one for another request type, is refused before any step is
            // resolved.
            if (track == null || track.RequestTypeId != (int)requestType)
                throw new CustomException(WorkflowCommonRes.MsgTrackNotValidWithRequestType);
            var signers = new List<(int UserCode, int UserTypeCode)>();
            // Steps of type InfoThisPerson are left out, and the rest are resolved in StepNumber
            // order.
            foreach (var step in track.WfTrackDetails.Where(p => p.UserTypeId != (int)UserType.InfoThisPerson).OrderBy(p => p.StepNumber))
            {
                var signer = GetEmployeeByUserType(_unitOfWork.EmployeeRepo.GetEmployeeTypeBySection(step.UserTypeId, step.UserId, sectionCode), step.UserTypeId, step.UserId);
                // The delegation check runs only while no signer has been collected yet, so when
                // the first steps are skipped it moves to the first kept step. A delegate that is
                // found but inactive stops the save.
                if (signers.Count == 0 && signer != null && signer.UserId != 0)
                {
                    var delegate_ = MapFromEmpDelegation(_unitOfWork.EmployeeDelegationRepo.GetDelegatorUserId(creationDate, signer.EmployeeCode, (RequestType)(int)requestType));
                    if (delegate_ != null && delegate_.UserId != 0 && delegate_.Active == 0)
                        throw new CustomException(string.Format(ValidationMessageRes.MsgUserDelegatorNotActive, GetUserName(delegate_.UserId), GetUserTypeName(step.UserTypeId)));
                    signer = delegate_ ?? signer;
                }
                // On a skippable step, an unresolved or inactive signer is dropped silently.
                // Otherwise the error names either the user type with no user or the inactive
                // user.
                if (signer == null || signer.UserId == 0 || signer.Active == 0)
                {
                    if (step.Skippable)
                        continue;
                    if (signer == null || signer.UserId == 0)
                        throw new CustomException(string.Format(ValidationMessageRes.MsgEmployeeInTrackNotFound, GetUserTypeName(step.UserTypeId)));
                    throw new CustomException(string.Format(ValidationMessageRes.MsgUserNotActive, GetUserName(signer.UserId), GetUserTypeName(step.UserTypeId)));
                }
                // With IgnoreDuplicateUser, a user already collected is left out, so steps with
                // users 5, 7 and 5 give 5 and 7.
                if (track.IgnoreDuplicateUser && signers.Any(p => p.UserCode == signer.UserId))
                    continue;
                // Only the first kept signer goes into the mail list.
                if (signers.Count == 0)
                    lstMailAddresses.Add(signer);
                signers.Add((signer.UserId, step.UserTypeId));
            }
            return signers;
        }

        /// <summary>Whether an edited request gets a new chain (WFDeleteSignatureAndAddInRequestModified).</summary>
        protected bool RebuildOnEdit => Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(ConfigParametersKeys.WFDeleteSignatureAndAddInRequestModified));

        /// <summary>The track of the user's employee for the request type.</summary>
        protected int EmployeeTrack(int userCode, RecruitRequestType requestType)
        {
            var trackCode = _unitOfWork.WfCommenRepo.GetEmployeeTrackCode(_unitOfWork.WfCommenRepo.GetEmployeeCodeByUserCode(userCode), (int)requestType, false);
            // A track code of 0 means the employee has no track for this request type.
            if (trackCode == 0)
                throw new CustomException(WorkflowCommonRes.TrackCodeRequired);
            return trackCode;
        }

        /// <summary>
        /// Mails the collected signers through CheckAndSendEmail, identifying the request by its
        /// type, number and date.
        /// </summary>
        protected void MailSigners(RecruitRequestType requestType, int requestNo, DateTime requestDate, List<EmployeeDto> lstMailAddresses, int actionBy)
            => CheckAndSendEmail(new WfMasterRequestDto { RequestTypeCode = (int)requestType, MasterRequestNo = requestNo, RequestDate = requestDate }, lstMailAddresses, actionBy);
    }
}

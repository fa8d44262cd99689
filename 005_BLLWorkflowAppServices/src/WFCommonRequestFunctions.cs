using AutoMapper;
using BLL.Workflow.Helper;
using DAL.Workflow;
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities;
using DALTATO.Exceptions;
using Models.Workflow;
using Models.Workflow.Resource;
using SharedKernel.Global.Dto;
using SharedKernel.Global.Log;
using SharedKernel.Global.SendEmailSetting;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Mail;

namespace BLL.Workflow.AppServices
{
    /// <summary>
    /// What the request services share: building a request's signature chain from its track,
    /// finding the users of the track steps and their delegates, and mailing the next signer.
    /// </summary>
    public partial class WFCommonRequestFunctions : ILogData, ISendMailData
    {
        private readonly IUnitOfWork _unitOfWork;

        public WFCommonRequestFunctions(IUnitOfWork unitOfWork, IMapper mapper)
        {
            _unitOfWork = unitOfWork;
        }

        public LogData LogData { get; set; }
        public SendMailData SendMailData { get; set; }

        private static bool IsArabic => AppConfiguration.CurrentLanguage == SharedKernel.Global.Languages.Arabic;

        /// <summary>
        /// The track's signatures, its steps' users found in the request's section: sectionCode,
        /// else the unit of the cost centre (hirarchyCode), else the employee's own section.
        /// </summary>
        protected void SaveRequestSignatures(WfMasterRequest entity, bool isAdd, out List<EmployeeDto> lstMailAddresses, int? assignmentCode, string hirarchyCode, string sectionCode)
        {
            SaveTrackSignatures(entity, isAdd, RequestSection(entity, hirarchyCode, sectionCode), null, null, out lstMailAddresses);
        }

        /// <summary>The track's signatures, then the employee whose contract is renewed accepts it.</summary>
        protected void SaveRenewContractRequestSignatures(WfMasterRequest entity, bool isAdd, out List<EmployeeDto> lstMailAddresses, string hirarchyCode, string sectionCode)
        {
            var employee = ToEmployeeDto(_unitOfWork.SecurityUserRepo.GetAll().FirstOrDefault(p => p.EmployeeCode == entity.EmployeeCode));
            SaveTrackSignatures(entity, isAdd, RequestSection(entity, hirarchyCode, sectionCode), null, (employee, (int)SystemUser.Employee), out lstMailAddresses);
        }

        /// <summary>The manager of approvalSectionCode signs first, then the track.</summary>
        protected void SaveRequestSignaturesWithSectionMangerApproval(WfMasterRequest entity, bool isAdd, out List<EmployeeDto> lstMailAddresses, string approvalSectionCode, string hirarchyCode, string sectionCode)
        {
            int sectionManager = (int)SystemUser.SectionManager;
            var manager = GetEmployeeByUserType(_unitOfWork.EmployeeRepo.GetEmployeeTypeBySection(sectionManager, 0, approvalSectionCode), sectionManager, 0);
            SaveTrackSignatures(entity, isAdd, RequestSection(entity, hirarchyCode, sectionCode), (manager, sectionManager), null, out lstMailAddresses);
        }

        private string RequestSection(WfMasterRequest entity, string hirarchyCode, string sectionCode)
        {
            if (!string.IsNullOrEmpty(sectionCode))
                return sectionCode;
            if (!string.IsNullOrEmpty(hirarchyCode))
                return hirarchyCode;
            int employeeCode = entity.EmployeeCode ?? _unitOfWork.WfCommenRepo.GetEmployeeCodeByUserCode(entity.CreatedBy);
            return _unitOfWork.EmployeeRepo.GetById(employeeCode)?.SectionCode;
        }

        /// <summary>
        /// Saves the chain: first (when given), the track's signed steps, last (when given). The
        /// first signer, or its delegate on the creation date, has the turn and is mailed. A step
        /// with no active user fails the request unless it is skippable; with IgnoreDuplicateUser
        /// a user already in the chain is left out. On edit the chain is rebuilt only when
        /// WFDeleteSignatureAndAddInRequestModified is set.
        /// </summary>
        private void SaveTrackSignatures(WfMasterRequest entity, bool isAdd, string sectionCode, (EmployeeDto, int)? first, (EmployeeDto, int)? last, out List<EmployeeDto> lstMailAddresses)
        {
            lstMailAddresses = new List<EmployeeDto>();
            var track = _unitOfWork.TrackRepo.GetById(entity.TrackCode);
            var signers = new List<(EmployeeDto User, int UserTypeCode, bool Skippable)>();
            if (first.HasValue)
                signers.Add((first.Value.Item1, first.Value.Item2, false));
            foreach (var step in track.WfTrackDetails.Where(p => p.UserTypeId != (int)UserType.InfoThisPerson).OrderBy(p => p.StepNumber))
                signers.Add((GetEmployeeByUserType(_unitOfWork.EmployeeRepo.GetEmployeeTypeBySection(step.UserTypeId, step.UserId, sectionCode), step.UserTypeId, step.UserId), step.UserTypeId, step.Skippable));
            if (last.HasValue)
                signers.Add((last.Value.Item1, last.Value.Item2, false));

            var signatures = new List<WfMasterRequestsSignature>();
            foreach (var (user, userTypeCode, skippable) in signers)
            {
                var signer = user;
                if (signatures.Count == 0 && user != null && user.UserId != 0)
                {
                    var delegate_ = MapFromEmpDelegation(_unitOfWork.EmployeeDelegationRepo.GetDelegatorUserId(entity.CreationDate, user.EmployeeCode, (RequestType)entity.RequestTypeCode));
                    if (delegate_ != null && delegate_.UserId != 0 && delegate_.Active == 0)
                        throw new CustomException(string.Format(ValidationMessageRes.MsgUserDelegatorNotActive, GetUserName(delegate_.UserId), GetUserTypeName(userTypeCode)));
                    signer = delegate_ ?? user;
                }
                if (signer == null || signer.UserId == 0 || signer.Active == 0)
                {
                    if (skippable)
                        continue;
                    if (signer == null || signer.UserId == 0)
                        throw new CustomException(string.Format(ValidationMessageRes.MsgEmployeeInTrackNotFound, GetUserTypeName(userTypeCode)));
                    throw new CustomException(string.Format(ValidationMessageRes.MsgUserNotActive, GetUserName(signer.UserId), GetUserTypeName(userTypeCode)));
                }
                if (track.IgnoreDuplicateUser && signatures.Any(p => p.UserCode == signer.UserId))
                    continue;
                if (signatures.Count == 0)
                    lstMailAddresses.Add(signer);
                signatures.Add(new WfMasterRequestsSignature
                {
                    MasterRequestCode = entity.MasterRequestCode,
                    UserCode = signer.UserId,
                    UserTypeCode = userTypeCode,
                    StepNumber = signatures.Count + 1,
                    Turn = signatures.Count == 0 ? 0 : 2,
                    Approved = (byte)RequestAction.WaitingAction
                });
            }
            var rebuildOnEdit = Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(ConfigParametersKeys.WFDeleteSignatureAndAddInRequestModified));
            if (isAdd || rebuildOnEdit)
            {
                entity.WfMasterRequestsSignatures = signatures;
                _unitOfWork.MasterRequestRepo.SaveRequestSignatures(entity);
            }
        }

        /// <summary>
        /// The user who signs a track step: the step's own user when it names one, else the user
        /// of the step's type who is the employee found for it; null when there is none.
        /// </summary>
        protected EmployeeDto GetEmployeeByUserType(int? employeeCode, int userTypeId, int userId)
        {
            var user = userId != 0
                ? _unitOfWork.SecurityUserRepo.GetById(userId)
                : _unitOfWork.SecurityUserRepo.GetAll().FirstOrDefault(p => employeeCode != null && p.EmployeeCode == employeeCode && p.UserTypeCode == userTypeId);
            return ToEmployeeDto(user);
        }

        /// <summary>The delegate of a delegation as a signer; UserId is 0 when the delegate has no user.</summary>
        protected EmployeeDto MapFromEmpDelegation(EmpDelegation delegation)
        {
            if (delegation == null)
                return null;
            return ToEmployeeDto(_unitOfWork.SecurityUserRepo.GetAll().FirstOrDefault(p => p.EmployeeCode == delegation.DelegatorId))
                ?? new EmployeeDto { EmployeeCode = delegation.DelegatorId };
        }

        private static EmployeeDto ToEmployeeDto(SecurityUser user) => user == null ? null : new EmployeeDto
        {
            UserId = user.SecurityUserCode,
            EmployeeCode = user.EmployeeCode.GetValueOrDefault(),
            Name = user.Name,
            Arabic_Name = user.Arabic_Name,
            EMail = user.Email,
            Active = (byte)(user.IsActive ? 1 : 0)
        };

        protected string GetUserTypeName(int userTypeId)
        {
            var userType = _unitOfWork.UserTypesRepo.GetById(userTypeId);
            return IsArabic ? userType?.ArabicName : userType?.Name;
        }

        protected string GetUserName(int userId)
        {
            var user = _unitOfWork.SecurityUserRepo.GetById(userId);
            return IsArabic ? user?.Arabic_Name : user?.Name;
        }

        /// <summary>When the caller asked for mail, tells each signer to mail that the request awaits them.</summary>
        protected void CheckAndSendEmail(WfMasterRequestDto masterRequest, List<EmployeeDto> lstMailAddresses, int actionBy)
        {
            if (SendMailData?.IsSendMail != true)
                return;
            var requestType = _unitOfWork.MasterRequestRepo.GetRequestTypeById(masterRequest.RequestTypeCode);
            var typeName = IsArabic ? requestType?.RequestTypeName : requestType?.RequestTypeNameEn;
            foreach (var employee in lstMailAddresses.Where(p => !string.IsNullOrEmpty(p.EMail)))
            {
                SendMail(employee.EMail, string.Format(WorkflowCommonRes.MailNewRequestSubject, typeName, masterRequest.MasterRequestNo),
                    string.Format(WorkflowCommonRes.MailNewRequestBody, IsArabic ? employee.Arabic_Name : employee.Name, typeName, masterRequest.MasterRequestNo,
                        masterRequest.RequestDate, GetUserName(actionBy)));
            }
        }

        /// <summary>Hands the mail to the SMTP pickup folder of the settings (beside the program when relative), where the mail service collects it.</summary>
        protected static void SendMail(string to, string subject, string body)
        {
            using var client = PickupClient();
            using var message = new MailMessage(AppConfiguration.MailFrom, to, subject, body);
            client.Send(message);
        }

        /// <summary>An SMTP client that writes each mail into the pickup folder of the settings.</summary>
        protected static SmtpClient PickupClient()
        {
            var folder = Path.GetFullPath(AppConfiguration.MailPickupDirectory, AppContext.BaseDirectory);
            Directory.CreateDirectory(folder);
            return new SmtpClient { DeliveryMethod = SmtpDeliveryMethod.SpecifiedPickupDirectory, PickupDirectoryLocation = folder };
        }
    }
}

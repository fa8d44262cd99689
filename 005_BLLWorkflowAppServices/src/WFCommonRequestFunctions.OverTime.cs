/*
 * Builds the signature chain of an overtime request from its track, and holds helpers that push
 * notifications, log the rows a user was shown, attach scanned file names and fill mail template
 * values. Both chain entry points call SaveOverTimeSignatures. That method gets an ordered,
 * checked signer list from GetTrackSigners, hands back the first signer as the one to mail and
 * notify, and stores the chain as OverTimeRequestSignature rows. Only the display logger commits
 * the unit of work; the signature and scanner helpers leave committing to the caller.
 */
using BLL.Workflow.Helper;
using DAL.Workflow;
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Models;
using DAL.Workflow.Entities.AdministrativeRequests;
using DALTATO.Exceptions;
using DALTATO.Firebase;
using Models.Workflow;
using Models.Workflow.Resource;
using SharedKernel.Global.Consts;
using SharedKernel.Global.Dto;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace BLL.Workflow.AppServices
{
    public partial class WFCommonRequestFunctions
    {
        /// <summary>The overtime request's chain: its track's signers in the request's section (else the employee's).</summary>
        protected void SaveOverTimeRequestSignatures(OverTimeRequest entity, bool isAdd, out List<EmployeeDto> lstMailAddresses, out List<int> userTokenz)
            => SaveOverTimeSignatures(entity, isAdd, null, out lstMailAddresses, out userTokenz);

        /// <summary>The manager of the request's section signs first, then the track in the employee's own section.</summary>
        protected void SaveRequestSignaturesWithSectionApproval(OverTimeRequest entity, bool isAdd, out List<EmployeeDto> lstMailAddresses, out List<int> userTokenz)
        {
            // The same enum value is used to look up the manager and is recorded as the user type
            // of the leading signature.
            int sectionManager = (int)SystemUser.SectionManager;
            // The user id of 0 makes GetEmployeeByUserType search by employee code and user type.
            // If no manager is found, the null is passed on, and GetTrackSigners rejects it
            // because the leading step is never skippable.
            var manager = GetEmployeeByUserType(_unitOfWork.EmployeeRepo.GetEmployeeTypeBySection(sectionManager, 0, entity.SectionCode), sectionManager, 0);
            // Passing a leading signer also makes SaveOverTimeSignatures resolve the track steps
            // in the employee's own section, not the request's section.
            SaveOverTimeSignatures(entity, isAdd, (manager, sectionManager), out lstMailAddresses, out userTokenz);
        }

        /// <summary>
        /// isAdd false means an edit. The out lists hold at most the first signer and that signer's
        /// user id.
        /// </summary>
        private void SaveOverTimeSignatures(OverTimeRequest entity, bool isAdd, (EmployeeDto, int)? first, out List<EmployeeDto> lstMailAddresses, out List<int> userTokenz)
        {
            // Only a null SectionCode falls back to the employee's section; an empty code is
            // passed on unchanged.
            var section = first.HasValue ? _unitOfWork.EmployeeRepo.GetEmployeeSectionCode(entity.EmployeeId) : entity.SectionCode ?? _unitOfWork.EmployeeRepo.GetEmployeeSectionCode(entity.EmployeeId);
            // Any CustomException is thrown here, before old signatures are removed, so a failing
            // chain leaves the stored chain untouched.
            var signers = GetTrackSigners(entity.TrackCode, section, entity.RecordAddDate, RequestType.OvertimeRequest, first);
            // The recipients are set even when an edit keeps the old chain, so the caller can
            // still notify them. The list is empty when every step was skipped.
            lstMailAddresses = signers.Take(1).Select(p => p.User).ToList();
            userTokenz = lstMailAddresses.Select(p => p.UserId).ToList();
            // On an edit without this config flag, the stored signatures are kept and nothing is
            // added.
            if (!isAdd && !Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(ConfigParametersKeys.WFDeleteSignatureAndAddInRequestModified)))
                return;
            // ToList loads the old rows before removing them. The Id != 0 test makes an unsaved
            // new request match no rows.
            foreach (var old in _unitOfWork.OverTimeRequestSignatureRepo.GetAll().Where(p => p.OverTimeRequestId == entity.OverTimeRequestId && entity.OverTimeRequestId != 0).ToList())
                _unitOfWork.OverTimeRequestSignatureRepo.Remove(old);
            // Step numbers are positions in the final list, so skipped steps leave no gaps. For
            // three signers: steps 1,2,3 with Turn 0,2,2, all waiting for action.
            entity.OverTimeRequestSignatures = signers.Select((p, i) => new OverTimeRequestSignature
            {
                OverTimeRequest = entity,
                UserId = p.User.UserId,
                UserTypeCode = p.UserTypeCode,
                StepNumber = i + 1,
                Turn = (byte)(i == 0 ? 0 : 2),
                Approved = (byte)RequestAction.WaitingAction
            }).ToList();
            foreach (var signature in entity.OverTimeRequestSignatures)
                _unitOfWork.OverTimeRequestSignatureRepo.Add(signature);
        }

        /// <summary>
        /// The signers of a track in a section, in step order, after first (when given): the first
        /// one's delegate on the date signs instead of it; a step with no active user fails unless
        /// it is skippable; with IgnoreDuplicateUser a user already in the chain is left out.
        /// </summary>
        protected List<(EmployeeDto User, int UserTypeCode)> GetTrackSigners(int trackCode, string sectionCode, DateTime date, RequestType requestType, (EmployeeDto, int)? first)
        {
            // A missing track fails the request at once.
            var track = _unitOfWork.TrackRepo.GetById(trackCode) ?? throw new CustomException(WorkflowCommonRes.TrackCodeRequired);
            var steps = new List<(EmployeeDto User, int UserTypeCode, bool Skippable)>();
            // The leading signer is marked not skippable, so a missing or inactive manager fails
            // the request.
            if (first.HasValue)
                steps.Add((first.Value.Item1, first.Value.Item2, false));
            // InfoThisPerson steps never sign. The other steps are resolved in sectionCode, in
            // StepNumber order.
            foreach (var step in track.WfTrackDetails.Where(p => p.UserTypeId != (int)UserType.InfoThisPerson).OrderBy(p => p.StepNumber))
                steps.Add((GetEmployeeByUserType(_unitOfWork.EmployeeRepo.GetEmployeeTypeBySection(step.UserTypeId, step.UserId, sectionCode), step.UserTypeId, step.UserId), step.UserTypeId, step.Skippable));
            var signers = new List<(EmployeeDto User, int UserTypeCode)>();
            foreach (var (user, userTypeCode, skippable) in steps)
            {
                var signer = user;
                // The delegate check runs for whichever step is first accepted, so if step one is
                // skipped, the next step's user is checked for a delegate.
                if (signers.Count == 0 && user != null && user.UserId != 0)
                {
                    var delegate_ = MapFromEmpDelegation(_unitOfWork.EmployeeDelegationRepo.GetDelegatorUserId(date, user.EmployeeCode, requestType));
                    // An inactive delegate fails the request instead of falling back to the
                    // delegator. A delegate with UserId 0 passes here and is rejected by the check
                    // below.
                    if (delegate_ != null && delegate_.UserId != 0 && delegate_.Active == 0)
                        throw new CustomException(string.Format(ValidationMessageRes.MsgUserDelegatorNotActive, GetUserName(delegate_.UserId), GetUserTypeName(userTypeCode)));
                    signer = delegate_ ?? user;
                }
                // A step fails when its signer is null, has no user (UserId 0) or is inactive.
                if (signer == null || signer.UserId == 0 || signer.Active == 0)
                {
                    // A skippable step with no usable signer is dropped and leaves no signature.
                    if (skippable)
                        continue;
                    // The error message tells "no user found" apart from "user not active".
                    if (signer == null || signer.UserId == 0)
                        throw new CustomException(string.Format(ValidationMessageRes.MsgEmployeeInTrackNotFound, GetUserTypeName(userTypeCode)));
                    throw new CustomException(string.Format(ValidationMessageRes.MsgUserNotActive, GetUserName(signer.UserId), GetUserTypeName(userTypeCode)));
                }
                // A duplicate is checked only against signers already accepted, so the first
                // occurrence of a user keeps its place.
                if (track.IgnoreDuplicateUser && signers.Any(p => p.User.UserId == signer.UserId))
                    continue;
                signers.Add((signer, userTypeCode));
            }
            return signers;
        }

        /// <summary>Pushes the request to each user of the notification (through the push outbox).</summary>
        protected void SendFirebaseNotification(object model, FirebaseNotificationCommenDto notification)
        {
            var request = notification.FirebaseRequestDataDto;
            var requestType = _unitOfWork.MasterRequestRepo.GetRequestTypeById(notification.RequestType);
            // All five payload values are turned into strings before sending.
            var data = new Dictionary<string, string>
            {
                ["RequestId"] = request.RequestId.ToString(),
                ["SignatureId"] = request.SignatureId.ToString(),
                ["RequestType"] = request.RequestType.ToString(),
                ["RequestStatus"] = request.RequestStatus.ToString(),
                ["NotificationTemplateCode"] = notification.NotificationTemplateCode.ToString()
            };
            // One push is sent per user id. The title is the request type name in the current
            // language, or null when the type is unknown.
            foreach (var userId in notification.UserIdz)
                FirebasePush.Send(userId, IsArabic ? requestType?.RequestTypeName : requestType?.RequestTypeNameEn, data);
        }

        /// <summary>Logs that the user was shown the rows (their Id) of the screen.</summary>
        protected async Task GetBy_DisplayUserNameAsync<T>(GLogDisplays display, GLogFunTypes funType, IEnumerable<T> rows)
        {
            // Reflection reads a public Id property on T and converts it to long. UserCode is 0
            // when LogData is null, and the date is local time.
            foreach (var row in rows)
                _unitOfWork.DisplayLogRepo.Add(new DAL.Workflow.Entities.DisplayLog { UserCode = LogData?.UserCode ?? 0, Screen = (int)display, FunType = (int)funType, TableName = typeof(T).Name, RowId = Convert.ToInt64(typeof(T).GetProperty("Id").GetValue(row)), LogDate = DateTime.Now });
            // This commit saves the log rows together with anything else pending in the shared
            // unit of work.
            _unitOfWork.Commit();
        }

        /// <summary>Gives each row (its Id) the names of the files scanned for it in the table (ScannerFiles), deleted ones too when asked.</summary>
        protected async Task AddScannerData<T>(IEnumerable<T> rows, Type table, bool withDeleted)
        {
            // File names are loaded once for the table and grouped by row id. The lookup gives an
            // empty sequence for a row with no files.
            var files = _unitOfWork.ScannerFileRepo.GetAll().Where(p => p.TableName == table.Name && (withDeleted || !p.IsDeleted)).ToList().ToLookup(p => p.RowId, p => p.FileName);
            // T must expose a settable ScannerFiles property that accepts the list built here; a
            // row with no files gets an empty list.
            foreach (var row in rows)
                typeof(T).GetProperty("ScannerFiles").SetValue(row, files[Convert.ToInt64(typeof(T).GetProperty("Id").GetValue(row))].ToList());
        }

        /// <summary>The values a request mail template can show.</summary>
        protected RequestTemplateFields GetTemplateFields(string signatureLink, object request, List<EmployeeDto> lstMailAddresses, EmployeeInfo employeeInfo, DAL.Workflow.Entities.SecurityUser userInfo, SharedKernel.Global.Entities.Employee userEmployee)
            => new RequestTemplateFields
            {
                SignatureLink = signatureLink,
                Request = request,
                EmployeeName = IsArabic ? employeeInfo?.Arabic_Name : employeeInfo?.English_Name,
                UserName = IsArabic ? userInfo?.Arabic_Name : userInfo?.Name,
                UserEmployeeName = IsArabic ? userEmployee?.ArabicName : userEmployee?.Name,
                ApproverNames = string.Join(", ", lstMailAddresses.Select(p => IsArabic ? p.Arabic_Name : p.Name))
            };
    }

    /// <summary>The values of a request mail (@Model.X in its template).</summary>
    public class RequestTemplateFields
    {
        public string SignatureLink { get; set; }
        /// <summary>
        /// Holds the request object as given, so a template can read its own fields.
        /// </summary>
        public object Request { get; set; }
        public string EmployeeName { get; set; }
        public string UserName { get; set; }
        public string UserEmployeeName { get; set; }
        /// <summary>
        /// The names of the users in lstMailAddresses, in the current language, joined with commas.
        /// </summary>
        public string ApproverNames { get; set; }
    }
}

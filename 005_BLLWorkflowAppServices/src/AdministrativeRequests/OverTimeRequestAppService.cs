/*
 * Records overtime requests for one employee or for a comma-separated list of employees, one
 * stored request per employee. SaveRequest reads the configuration once, sets the payroll period,
 * hours and validation through SetAndValidatePropMinutesAndHours, and then, for each employee,
 * fills in cost, track, section and cost center before SaveOverTimeRequestTransaction passes the
 * request to Add or Edit. Add and Edit map the DTO, write approval signatures and commit. The same
 * DTO is changed in place and reused on every pass, and results are appended to lists the caller
 * supplies. SendMail builds its message through GetEmailTemplateForRequest, and SaveAttachment
 * stores an uploaded file in Azure or on local disk.
 */
using AutoMapper;
using BLL.Workflow._IAppServices;
using BLL.Workflow._IAppServices.AdministrativeRequests;
using BLL.Workflow.Helper;
using DAL.Workflow;
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.AdministrativeRequests;
using DAL.Workflow.Models;
using Models.Workflow;
using Models.Workflow.AdministrativeRequests.Dto;
using Models.Workflow.AdministrativeRequests.Resource;
using Models.Workflow.Resource;
using DALTATO.Exceptions;
using SharedKernel.Global.Dto;
using SharedKernel.Global.Log;
using SharedKernel.Global.SendEmailSetting;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Transactions;
using Logging;

namespace BLL.Workflow.AppServices.AdministrativeRequests
{
    public partial class OverTimeRequestAppService : WFCommonRequestFunctions, IOverTimeRequestAppService, ILogData, ISendMailData
    {
        /// <summary>
        /// The caller's lstMailAddresses, auditDataLst and lstoverTimeRequests are only appended to
        /// and never cleared, so they collect recipients, audit rows and new request ids across all
        /// employees. A validation exception for one employee stops the loop, but requests already
        /// committed for earlier employees stay in place.
        /// </summary>
        private void SaveRequest(OverTimeRequestDto overTimeRequest, List<EmployeeDto> lstMailAddresses, List<AuditDataModel> auditDataLst, OverTimeRequestConfigParameter overTimeRequestConfigParameter, List<long> lstoverTimeRequests)
        {

            // With Suppress, the enclosed work runs outside any ambient transaction. Each
            // employee's CommitTransaction therefore stands on its own, and this scope does not
            // undo earlier commits when a later employee fails.
            var scope = new TransactionScope(TransactionScopeOption.Suppress, new System.Transactions.TransactionOptions
            {
                Timeout = TransactionManager.MaximumTimeout,
                IsolationLevel = System.Transactions.IsolationLevel.Serializable
            });
            try
            {
                // A period other than the calendar month (value 1) starts on this day of the
                // previous month, as in the attendance periods. For example, with a value of 20, a
                // request on 20 or 25 December goes to period 1 of the following year, while one on
                // 19 December stays in period 12.
                int WFStartPeriodTransaction = Convert.ToInt32(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(Convert.ToString(ConfigParametersKeys.WFStartPeriodTransaction)));
                var RequestDate = overTimeRequest.RequestDate;
                overTimeRequest.PYear = (short)RequestDate.Year;
                overTimeRequest.Period = (byte)RequestDate.Month;
                if (WFStartPeriodTransaction != 1 && RequestDate.Day >= WFStartPeriodTransaction)
                {
                    overTimeRequest.PYear = (short)RequestDate.AddMonths(1).Year;
                    overTimeRequest.Period = (byte)RequestDate.AddMonths(1).Month;
                }
                // The vacation code is overwritten from configuration only when the
                // related-to-vacation setting is on and a vacation date was supplied. In every
                // other case the code sent by the client is kept.
                if (Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(Convert.ToString(ConfigParametersKeys.WFOvertimeRelatedIsToVacation))))
                {
                    if (overTimeRequest.VacationDate.HasValue)
                    {

                        byte vacationType = Convert.ToByte(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(Convert.ToString(ConfigParametersKeys.WFOvertimeRelatedToVacationCode)));
                        overTimeRequest.VacationCode = vacationType;
                    }

                }

                // This flag is passed to Add or Edit. Combined with a section mismatch, it selects
                // the signature path that includes section approval.
                bool configReplacementApprove = Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(Convert.ToString(ConfigParametersKeys.WFIsOvertimeRequestNeedSectionApproval)));

                bool isMultiOvertimeRequest = false;

                List<int> lstEmployees = new List<int>();
                // A non-empty EmployeeCodes string switches to multi-employee mode, which looks up
                // track, section and cost center per employee. For example, "12,40,7" gives three
                // requests. An empty segment, such as from a trailing comma, makes int.Parse
                // throw, and a repeated code creates a duplicate request.
                if (!string.IsNullOrEmpty(overTimeRequest.EmployeeCodes))
                {
                    lstEmployees = overTimeRequest.EmployeeCodes.Split(',').Select(int.Parse).ToList();
                    isMultiOvertimeRequest = true;
                }
                else
                {
                    lstEmployees.Add(overTimeRequest.EmployeeId);
                }
                // Hours are computed and validated once, before the loop, because the times and
                // factor are the same for every listed employee.
                SetAndValidatePropMinutesAndHours(overTimeRequest, overTimeRequestConfigParameter);

                // Both values divide the salary below. The division is in double, so a zero
                // setting gives Infinity or NaN rather than an exception.
                int WFMonthlyWorkingDays = Convert.ToInt32(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(Convert.ToString(ConfigParametersKeys.WFMonthelyWorkingDays)));
                int WFDailyWorkingHours = Convert.ToInt32(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(Convert.ToString(ConfigParametersKeys.WFDailyWorkingHours)));

                foreach (int employeeCode in lstEmployees)
                {
                    long requestCode;
                    List<EmployeeDto> _UserTokenz = new List<EmployeeDto>();
                    // Resetting OverTimeRequestId to null on every pass sends each employee
                    // through Add, so each one gets a new row instead of overwriting the row
                    // created for the previous employee.
                    overTimeRequest.EmployeeId = employeeCode;
                    overTimeRequest.OverTimeRequestId = null;

                    // Takes the first salary item with band code 1. If there is none, the null
                    // becomes 0 below, so the cost is 0.
                    double? basicSalary = _unitOfWork.EmployeeRepo.GetEmployeeSalaryDetails(overTimeRequest.EmployeeId, AppConfiguration.CurrentLanguage).Where(p => p.BandCode == 1).Select(p => p.ItemValue).FirstOrDefault();

                    double hourVale = (basicSalary ?? 0) / WFMonthlyWorkingDays / WFDailyWorkingHours;

                    // Worked example: a basic salary of 6000, 30 working days and 8 daily hours
                    // give an hour value of 25. With HoursCountAfterFactor of 3, the cost is
                    // 75.00.
                    overTimeRequest.Cost = Math.Round((overTimeRequest.HoursCountAfterFactor ?? 0) * hourVale, 2);

                    // These flags are recomputed on every pass from the shared DTO. Once the first
                    // employee's section or cost center has been written into it, later employees
                    // also see non-empty values.
                    bool isUpdateOvertimeSection = !string.IsNullOrEmpty(overTimeRequest.SectionCode);
                    // The cost center is refreshed when one was supplied, or when the overtime
                    // type does not allow the cost center to be edited.
                    bool isUpdateOvertimeCostCenter = !string.IsNullOrEmpty(overTimeRequest.CostCenter) || !_unitOfWork.OverTimeTypeRepo.GetById(overTimeRequest.OvertimeTypeCode.GetValueOrDefault()).CanEditCostCenter;

                    // In single-employee mode, track, section and cost center are kept exactly as
                    // the client sent them.
                    if (isMultiOvertimeRequest)
                    {

                        // With track changing enabled, the overload-budget track replaces the
                        // employee's track only when the track allows overload, the hours exceed
                        // the change-track threshold, and the normal lookup returned track 0.
                        if (overTimeRequestConfigParameter.WFChangeOvertimeTrack)
                        {
                            var trackz = _unitOfWork.WfCommenRepo.GetEmployeeTrack(overTimeRequest.EmployeeId, requestType: 3, false);
                            bool IsOverloadBudget = trackz.IsOverloadBudget;

                            overTimeRequest.TrackCode = trackz.TrackId;
                            if (IsOverloadBudget)
                            {
                                if (overTimeRequest.HoursCount > overTimeRequestConfigParameter.WFOverTimeHoursCountForChangeTrack && overTimeRequest.HoursCount != null && overTimeRequest.TrackCode == 0)
                                {
                                    overTimeRequest.TrackCode = _unitOfWork.WfCommenRepo.GetEmployeeTrackOverLoadBudget(overTimeRequest.EmployeeId, requestType: 3);

                                }
                            }
                        }
                        else
                        {

                            overTimeRequest.TrackCode = _unitOfWork.WfCommenRepo.GetEmployeeTrackCode(overTimeRequest.EmployeeId, requestType: 3, false);
                        }
                        // A track code of 0 means no approval track was found, and the whole save
                        // stops here for this and any remaining employees.
                        if (overTimeRequest.TrackCode == 0)
                            throw new DALTATO.Exceptions.CustomException(WorkflowCommonRes.TrackCodeRequired);
                        if (isUpdateOvertimeSection)
                            overTimeRequest.SectionCode = _unitOfWork.EmployeeRepo.GetEmployeeSectionCode(overTimeRequest.EmployeeId);
                        if (isUpdateOvertimeCostCenter)
                        {
                            // The employee's own cost center is used only when it is non-empty and
                            // exists. Otherwise the value already on the DTO, possibly from an
                            // earlier employee, remains.
                            var costCenter = _unitOfWork.EmployeeRepo.GetEmployeeCostCenter(employeeCode);
                            if (!string.IsNullOrEmpty(costCenter) && _unitOfWork.WfCommenRepo.CheckExistCostCenter(costCenter))
                                overTimeRequest.CostCenter = costCenter;
                        }
                    }


                    // This count covers the range from RequestDate to RequestDateTo, or the
                    // request date alone when there is no to-date. Only a single-date request
                    // (the to-date not displayed) is refused for a day off or holiday in it.
                    if (overTimeRequestConfigParameter.NotAcceptOverTimeInDayOff)
                    {
                        var intersect = _unitOfWork.EmployeeRepo.GetEmpDayOffCount(overTimeRequest.RequestDate, overTimeRequest.RequestDateTo ?? overTimeRequest.RequestDate, overTimeRequest.EmployeeId);
                        if (!overTimeRequestConfigParameter.WFDisplayOverTimeRequestToDate && intersect > 0)
                        {
                            throw new DALTATO.Exceptions.CustomException(string.Format(OverTimeRequestRes.RequestDateInDayOff, employeeCode));
                        }
                    }
                    // Applies the same rule as the day-off check, counting holidays instead. The
                    // message names the employee code that failed.
                    if (overTimeRequestConfigParameter.NotAcceptOverTimeInHoliday)
                    {
                        var intersectHoliday = _unitOfWork.EmployeeRepo.GetEmpHolidayCount(overTimeRequest.RequestDate, overTimeRequest.RequestDateTo ?? overTimeRequest.RequestDate, overTimeRequest.EmployeeId);
                        if (!overTimeRequestConfigParameter.WFDisplayOverTimeRequestToDate && intersectHoliday > 0)
                        {
                            throw new DALTATO.Exceptions.CustomException(string.Format(OverTimeRequestRes.RequestDateInHoliday, employeeCode));
                        }
                    }

                    // The out lists from Add or Edit are merged into the caller's lists, and the
                    // new request id is recorded for the caller.
                    auditDataLst.AddRange(SaveOverTimeRequestTransaction(overTimeRequest, configReplacementApprove, out _UserTokenz, out requestCode));
                    lstMailAddresses.AddRange(_UserTokenz);
                    lstoverTimeRequests.Add(requestCode);
                }

                // Complete runs only when every employee was saved. An exception skips it and goes
                // straight to disposal in the finally block.
                scope.Complete();
            }
            finally
            {
                if (scope != null)
                {
                    scope.Dispose();
                }
            }
        }
        /// <summary>
        /// Chooses Edit when the DTO already carries a request id, and Add otherwise. Any exception
        /// from either is rethrown as a CustomException carrying only the original message, so
        /// callers see a single exception type.
        /// </summary>
        private List<AuditDataModel> SaveOverTimeRequestTransaction(OverTimeRequestDto overTimeRequest, bool configReplacementApprove, out List<EmployeeDto> lstMailAddresses, out long overtimerequestCode)
        {
           
            List<AuditDataModel> auditDataLst = new List<AuditDataModel>();
            try
            {

                if (overTimeRequest.OverTimeRequestId != null)
                {
                    auditDataLst = Edit(overTimeRequest, configReplacementApprove, out lstMailAddresses, out overtimerequestCode);
                }
                else
                {
                    auditDataLst = Add(overTimeRequest, configReplacementApprove, out lstMailAddresses, out overtimerequestCode);
                }
            }
            catch (Exception ex)
            {
                throw new DALTATO.Exceptions.CustomException(ex.Message.ToString());
            }

            return auditDataLst;
        }
        /// <summary>
        /// Worked example: from 22:00 to 02:00 with IsNextDay gives 120 − 1320 + 1440 = 240
        /// minutes, which is 4 hours. With a factor of 1.5, that becomes 6 hours and 360 minutes
        /// after the factor. Without IsNextDay, a negative span is clamped to 0.
        /// </summary>
        private static void SetAndValidatePropMinutesAndHours(OverTimeRequestDto overTimeRequest, OverTimeRequestConfigParameter overTimeRequestConfigParameter)
        {
            double minutesCount = overTimeRequest.TimeTo.TotalMinutes - overTimeRequest.TimeFrom.TotalMinutes;
            if (overTimeRequest.IsNextDay)
            {
                minutesCount += new TimeSpan(24, 0, 0).TotalMinutes;
            }
            if (minutesCount < 0)
                minutesCount = 0;

            overTimeRequest.MinutesCount = minutesCount;
            overTimeRequest.HoursCount = Math.Round((minutesCount / 60), 2);
            overTimeRequest.HoursCountAfterFactor = Math.Round(((overTimeRequest.HoursCount ?? 0) * overTimeRequest.Factor), 2);
            overTimeRequest.MinutesCountAfterFactor = Math.Round(minutesCount * overTimeRequest.Factor, 2);
            // The minimum, maximum and shift-hour limits are enforced only when the final overtime
            // does not come solely from time attendance. Otherwise any non-negative duration is
            // accepted.
            if (!overTimeRequestConfigParameter.WFOvertimeFinalFromTimeAttandanceOnly)
            {
                if (overTimeRequest.HoursCount > overTimeRequestConfigParameter.WFMaxOverTimeHoursCount)
                {
                    throw new DALTATO.Exceptions.CustomException(string.Format(OverTimeRequestRes.OverTimeRequired, overTimeRequestConfigParameter.WFMaxOverTimeHoursCount));
                }
                if (overTimeRequest.HoursCount < overTimeRequestConfigParameter.WFMinOverTimeHoursCount)
                {
                    throw new DALTATO.Exceptions.CustomException(string.Format(OverTimeRequestRes.MinHourOverTimeRequired, overTimeRequestConfigParameter.WFMinOverTimeHoursCount));
                }
                // Effect code 1 allows hours equal to the shift hours, while effect code 2
                // requires strictly more. For example, with 8 shift hours, 8 hours passes for code
                // 1 but fails for code 2.
                if (overTimeRequest.OvertimeEffectCode == 1 && overTimeRequest.HoursCount < overTimeRequestConfigParameter.WFOverTimeNumberShiftHours)
                {

                    throw new DALTATO.Exceptions.CustomException(string.Format(OverTimeRequestRes.OvertimeHoursShouldBeMoreThanOrEqualOverTimeShiftHours, overTimeRequestConfigParameter.WFOverTimeNumberShiftHours));
                }
                if (overTimeRequest.OvertimeEffectCode == 2 && overTimeRequest.HoursCount <= overTimeRequestConfigParameter.WFOverTimeNumberShiftHours)
                {
                    throw new DALTATO.Exceptions.CustomException(string.Format(OverTimeRequestRes.OvertimeHoursShouldBeMoreThanOverTimeShiftHours, overTimeRequestConfigParameter.WFOverTimeNumberShiftHours));
                }

            }
        }

        /// <summary>
        /// The entity's id is read only after CommitTransaction. It is copied back to the DTO so
        /// the caller and the mobile notification can use it.
        /// </summary>
        private List<AuditDataModel> Add(OverTimeRequestDto model, bool configReplacementApprove, out List<EmployeeDto> lstMailAddresses, out long overTimeRequestCode)
        {
            var entity = _mapper.Map<OverTimeRequestDto, OverTimeRequest>(model);
            _unitOfWork.OverTimeRequestRepo.Add(entity);
            List<int> _UserTokenz = new List<int>();

            var employeeSectionCode = _unitOfWork.EmployeeRepo.GetEmployeeSectionCode(model.EmployeeId);

            // Section approval is added only when the setting is on and the request's section
            // differs from the employee's current section. Otherwise the normal overtime
            // signatures are written.
            if (configReplacementApprove && employeeSectionCode != model.SectionCode)
            {
                SaveRequestSignaturesWithSectionApproval(entity, true, out lstMailAddresses, out _UserTokenz);
            }
            else
            {
                SaveOverTimeRequestSignatures(entity, true, out lstMailAddresses, out _UserTokenz);
            }


            var auditData = _unitOfWork.CommitTransaction();
            model.OverTimeRequestId = entity.OverTimeRequestId;
            overTimeRequestCode = entity.OverTimeRequestId;
            // Mobile requests also trigger a push notification. It targets the user ids returned
            // by the signature step and the signature found for the first sign.
            if (model.IsFromMobile)
            {
                var OvertimeRequestSignature = _unitOfWork.OverTimeRequestSignatureRepo.GetSignatureIdForNotificationFirstSign(model.OverTimeRequestId.Value);
                FirebaseNotificationCommenDto fireBaseNotificationCommenDto = new FirebaseNotificationCommenDto
                {
                    UserIdz = _UserTokenz,
                    RequestType = 3,
                    MailingList = lstMailAddresses,
                    NotificationTemplateCode = 5,
                    FirebaseRequestDataDto = new FirebaseRequestDataDto { RequestId = model.OverTimeRequestId.Value, SignatureId = OvertimeRequestSignature, RequestType = 3, RequestStatus = (byte)RequestStatus.New }
                };
                SendFirebaseNotification(model, fireBaseNotificationCommenDto);
            }
            return auditData;
        }

        /// <summary>
        /// Behaves like Add, but passes false to the signature methods, keeps the existing id,
        /// sends no mobile notification and discards the user ids.
        /// </summary>
        private List<AuditDataModel> Edit(OverTimeRequestDto model, bool configReplacementApprove, out List<EmployeeDto> lstMailAddresses, out long overTimeRequestCode)
        {
            var entity = _mapper.Map<OverTimeRequestDto, OverTimeRequest>(model);
            _unitOfWork.OverTimeRequestRepo.Edit(entity);

            var employeeSectionCode = _unitOfWork.EmployeeRepo.GetEmployeeSectionCode(model.EmployeeId);


            if (configReplacementApprove && employeeSectionCode != model.SectionCode)
            {
                SaveRequestSignaturesWithSectionApproval(entity, false, out lstMailAddresses, out var _UserTokenz);
            }
            else
            {
                SaveOverTimeRequestSignatures(entity, false, out lstMailAddresses, out var _UserTokenz);
            }

            var auditData = _unitOfWork.CommitTransaction();

           
            overTimeRequestCode = entity.OverTimeRequestId;
            return auditData;
        }
        /// <summary>
        /// Does nothing unless both a usable file name and Base64 content are present. The request
        /// id is used to locate the file, so it must already be set; if it is null, it falls back
        /// to 0.
        /// </summary>
        private async System.Threading.Tasks.Task SaveAttachment(OverTimeRequestDto model)
        {
            string attachmentFileName = string.IsNullOrEmpty(model.FileName) ? null : GetAttachmentFileName(model.FileName);
            if (!string.IsNullOrEmpty(attachmentFileName) && !string.IsNullOrEmpty(model.Filebase64))
            {

                if (Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(Convert.ToString(ConfigParametersKeys.WFWorkedAzure))))
                {
                    string folderName = DAL.Workflow.ApplicationContext.AppConfiguration.WorkFlowFolder ?? "";
                    // The id is padded to seven digits, so 42 becomes "0000042", and the request
                    // type is padded to three digits to form the storage path.
                    string _fileReference = model.OverTimeRequestId.GetValueOrDefault().ToString("0000000");
                    var _azureStorageManagement = new AzureStorageManagement(AzureServicePlanEnum.Plan1, folderName, _fileReference, ((int)RequestType.OvertimeRequest).ToString("000"));
                    MemoryStream stream = new MemoryStream(Convert.FromBase64String(model.Filebase64));
                    // The request's folder is emptied before the upload, so a replaced attachment
                    // leaves only the new file behind.
                    await _azureStorageManagement.DeleteFolder();
                    await _azureStorageManagement.UploadFile(attachmentFileName, stream);
                }
                else
                {
                    var localStorageManagement = new LocalStorageManagement();
                    var physicalPath = localStorageManagement.GetWorkFlowPathAttachment(model.OverTimeRequestId.GetValueOrDefault(), RequestType.OvertimeRequest);
                    localStorageManagement.SaveFile(physicalPath, model.Filebase64, attachmentFileName);
                }
            }
        }
        /// <summary>
        /// Backslashes are turned into slashes so that Path.GetFileName removes directory parts
        /// whichever separator the client used. For example, "..\docs\a.pdf" becomes "a.pdf". An
        /// empty name, ".", or ".." returns null, and the attachment is then skipped.
        /// </summary>
        private static string GetAttachmentFileName(string fileName)
        {
            string name = Path.GetFileName(fileName.Replace('\\', '/'));
            if (string.IsNullOrWhiteSpace(name) || name == "." || name == "..")
                return null;
            return name;
        }
        /// <summary>
        /// Loads the requesting employee, the acting user and that user's employee record. It picks
        /// the template by code and by the employee's level, then fills in the body and message
        /// fields with Razor using a model that includes the signature link.
        /// </summary>
        private EmailTemplateDto GetEmailTemplateForRequest(OverTimeRequestDto overTimeRequest, EmailTemplateCodes emailTemplateCodes, List<EmployeeDto> lstMailAddresses, int userCode)
        {
            var employeeInfo = _unitOfWork.EmployeeRepo.GetEmployeeInfo(overTimeRequest.EmployeeId, AppConfiguration.CurrentLanguage);
            var userInfo = _unitOfWork.SecurityUserRepo.GetById(userCode);
            var _employee = _unitOfWork.EmployeeRepo.GetById(userInfo.EmployeeCode.GetValueOrDefault());

            var _emailTemplate = _unitOfWork.WfCommenRepo.GetEmailTemplate((int)emailTemplateCodes, employeeInfo.LevelCode.GetValueOrDefault());
            var emailTemplateDto = _mapper.Map<EmailTemplateDto>(_emailTemplate);

            var requestType = _unitOfWork.WfCommenRepo.GetRequestType(Convert.ToByte(RequestType.OvertimeRequest));
            var requestTypeDto = _mapper.Map<WfRequestTypeDto>(requestType);

            var templateModelType = GetTemplateFields(GetSignatureLink(requestTypeDto, overTimeRequest.OverTimeRequestId ?? 0), overTimeRequest, lstMailAddresses, employeeInfo, userInfo, _employee);
            emailTemplateDto.Body = emailTemplateDto.Body.RazorParse(templateModelType);
            // The plain message template is filled in and then has its HTML removed. An empty
            // template is left unchanged.
            if (!string.IsNullOrEmpty(emailTemplateDto.MessageTemplate))
            {
                emailTemplateDto.MessageTemplate = emailTemplateDto.MessageTemplate.RazorParse(templateModelType);
                emailTemplateDto.MessageTemplate = emailTemplateDto.MessageTemplate.HTMLStripper();
            }

            // A subject append code adds the employee's Arabic or English name after a space. For
            // example, subject "S" with English name "N" becomes "S N". Any other code appends
            // only the space.
            if (emailTemplateDto.SubjectAppendCode.HasValue)
            {
                string subScriptionNote = string.Empty;
                switch ((SubjectAppendItems)emailTemplateDto.SubjectAppendCode.Value)
                {
                    case SubjectAppendItems.EmployeeArabicName:
                        subScriptionNote = employeeInfo.Arabic_Name;
                        break;
                    case SubjectAppendItems.EmployeeEngilshName:
                        subScriptionNote = employeeInfo.English_Name;
                        break;
                }
                emailTemplateDto.Subject = emailTemplateDto.Subject + " " + subScriptionNote;
            }

            return emailTemplateDto;
        }
        /// <summary>
        /// Packs the built template, the recipients and the request's track for SendRequestMail. A
        /// request without an id is sent with RequestId 0.
        /// </summary>
        private void SendMail(OverTimeRequestDto overTimeRequest, int actionBy, List<EmployeeDto> lstMailAddresses, EmailTemplateCodes emailTemplateCodes)
        {
            SendCommonMailDto sendCommonMailDto = new SendCommonMailDto
            {
                EmailTemplateDto = GetEmailTemplateForRequest(overTimeRequest, emailTemplateCodes, lstMailAddresses, actionBy),
                ActionBy = actionBy,
                lstMailAddresses = lstMailAddresses,
                RequestId = overTimeRequest.OverTimeRequestId ?? 0,
                TrackCode = overTimeRequest.TrackCode,
                RequestTypeId = (short)RequestType.OvertimeRequest
            };
            SendRequestMail(sendCommonMailDto);
        }
    }
}

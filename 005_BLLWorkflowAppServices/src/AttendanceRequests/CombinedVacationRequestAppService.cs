/*
 * Validates a combined vacation request, a header DTO with several detail lines that may have
 * different vacation types, and builds its notification email. CheckValidation checks the whole
 * request: edit rights, track, replacement employee, compensation types, and per-line fingerprint,
 * mission and permission rules. On an edit it also links the lines to the stored
 * VacationRequestId. CheckCombinedVacationDetails resolves the track, may split the lines, then
 * walks each line. For each one it copies the line into the header through
 * PrepareVacationModelForSave, maps that header to a VacationRequest entity and runs duplicate and
 * overlap checks against the repositories. The header DTO is shared, changing state: after the
 * loop its single-line fields hold the last line prepared. SendMailAsync builds an optional PDF
 * attachment and uses GetEmailTemplateForRequest to render the template.
 */
using AutoMapper;
using BLL.Workflow._IAppServices;
using BLL.Workflow._IAppServices.AttendanceRequests;
using BLL.Workflow.Helper;
using DAL.Workflow;
using DAL.Workflow.Entities.AttendanceRequests;
using DAL.Workflow.Models;
using Logging;
using Models.Workflow;
using Models.Workflow.AttendanceRequests.Dto;
using Models.Workflow.AttendanceRequests.Resource;
using DALTATO.Exceptions;
using DAL.Workflow.ApplicationContext;
using SharedKernel.Global.Dto;
using SharedKernel.Global.Helper;
using SharedKernel.Global.Log;
using SharedKernel.Global.SendEmailSetting;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace BLL.Workflow.AppServices.AttendanceRequests
{
    public partial class CombinedVacationRequestAppService : WFCommonRequestFunctions, ICombinedVacationRequestAppService, ILogData, ISendMailData
    {
        #region Verification

        /// <summary>
        /// Check CombinedVacation Validation
        /// </summary>
        /// <exception cref="CustomException"></exception>
        private void CheckCombinedVacationDetails(CombinedVacationRequestDto vacationRequest, bool isAdd,
            bool confighideReplacementEmployee)
        {
            // Reads six configuration values through the unit of work on every call, using the
            // enum member name as the key. Each value is converted with Convert.ToBoolean or
            // Convert.ToInt32, so a missing (null) value becomes false or 0, and text that cannot
            // be parsed throws before any request check runs.
            var configparameterVariable = new VacationRequestConfigParameter()
            {
                WFWorkByVacationTracks = Convert.ToBoolean(_unitOfWork.ConfigParametersRepo
                    .GetConfigParameterValueByKey(Convert
                        .ToString(ConfigParametersKeys.WFWorkByVacationTracks))),
                WFAllowMultipleVacationRequest = Convert.ToBoolean(_unitOfWork.ConfigParametersRepo
                    .GetConfigParameterValueByKey(Convert
                        .ToString(ConfigParametersKeys.WFAllowMultipleVacationRequest))),
                VacCheckCalculationWays = Convert.ToBoolean(_unitOfWork.ConfigParametersRepo
                    .GetConfigParameterValueByKey(Convert
                        .ToString(ConfigParametersKeys.VacCheckCalculationWays))),
                WFReplacementApprove = Convert.ToBoolean(_unitOfWork.ConfigParametersRepo
                    .GetConfigParameterValueByKey(Convert
                        .ToString(ConfigParametersKeys.WFReplacementApprove))),
                VacOverlappingVacation = Convert.ToBoolean(_unitOfWork.ConfigParametersRepo
                    .GetConfigParameterValueByKey(Convert
                        .ToString(ConfigParametersKeys.VacOverlappingVacation))),
                VacBalanceCalcPeriod = Convert.ToInt32(_unitOfWork.ConfigParametersRepo
                    .GetConfigParameterValueByKey(Convert.ToString(ConfigParametersKeys.VacBalanceCalcPeriod))),

            };
            bool workByVacationTracks = configparameterVariable.WFWorkByVacationTracks;

            // A TrackCode of 0 means no track was chosen, so the employee's default track for the
            // CombinedVacation request type is used instead.
            if (vacationRequest.TrackCode == 0)
            {
                var empTrack = _unitOfWork.WfEmployeeTrackRepo
                    .GetEmployeeTrackReturnTrack(vacationRequest.EmployeeId, (short)RequestType.CombinedVacation);
                vacationRequest.TrackCode = empTrack.TrackId;
            }

            // With vacation tracks enabled and exactly one line, the track tied to that line's
            // vacation type replaces the current one. A result of 0 means no type-specific track,
            // so the earlier TrackCode is kept. Requests with several lines resolve their track
            // inside the loop below.
            if (workByVacationTracks && vacationRequest.CombinedVacationsRequestDetails.Count == 1)
            {
                var trackCode = _unitOfWork.WfCommenRepo.GetVacationEmployeeTrackCode(vacationRequest.EmployeeId,
                    (short)RequestType.CombinedVacation, vacationRequest.CombinedVacationsRequestDetails[0].VacationTypeId);
                if (trackCode != 0)
                {
                    vacationRequest.TrackCode = trackCode;
                }
            }

            bool vacCheckCalculationWays = configparameterVariable.VacCheckCalculationWays;
            int vacBalanceCalcPeriod = configparameterVariable.VacBalanceCalcPeriod;
            // SplitVacation runs only when the employee is not flagged as out of automatic
            // weekends. Its return value replaces the local reference, so every later check,
            // including the line counts, works on the returned request.
            var outAutoWeekend = _unitOfWork.WfCommenRepo.GetOutAutoWeekendDay(vacationRequest.EmployeeId);
            if (!outAutoWeekend)
            {
                vacationRequest = SplitVacation(vacationRequest);
            }
            // The name lists are reset because PrepareVacationModelForSave appends one English and
            // one Arabic name per line. Without the reset, a second pass over the same DTO would
            // hold duplicate names.
            vacationRequest.VacationTypeNameList = new List<string>();
            vacationRequest.VacationTypeNameArList = new List<string>();

            // Rejects lines of this same request whose date ranges touch or cross each other. The
            // message appends the employee code so a batch caller can tell which request failed.
            if (vacationRequest.CombinedVacationsRequestDetails.Count() > 1 && HasOverlappingRequests(vacationRequest.CombinedVacationsRequestDetails))
            {
                throw new CustomException(CombinedVacationRequestRes.MsgCantOverlappingVacation + "(" + CombinedVacationRequestRes.EmployeeCodeLabel + ":" + vacationRequest.EmployeeId + ")");
            }
            foreach (CombinedVacationsRequestDetailDto item in vacationRequest.CombinedVacationsRequestDetails)
            {
                // Hijri dates are computed only when FromDateHijri is empty. In that case
                // ToDateHijri is also recomputed, which overwrites any value the caller sent.
                if (string.IsNullOrEmpty(item.FromDateHijri))
                {
                    item.FromDateHijri = DateUtilities.ConvertDateToHijri(item.FromDate);
                    item.ToDateHijri = DateUtilities.ConvertDateToHijri(item.ToDate);
                }
                // Validation of the Start And End Date Not Allow To Users
                if (!vacationRequest.ProvideWorkflowAtAnyTime)
                {
                    // Skipped when ProvideWorkflowAtAnyTime is set, so such requests may use dates
                    // outside the allowed request window.
                    CheckRequestDateValidationByRequestType(item, vacationRequest.AddDate);
                }

                // These line checks run before PrepareVacationModelForSave copies the current line
                // into the header. Any header field they read therefore still holds the previous
                // line's values, or the caller's values on the first pass.
                CheckMaxDaysPerMonthValidation(vacationRequest, item);

                CheckMaxDaysPerWeekValidation(vacationRequest, item);

                CheckCombindVacationDetailsValidation(vacationRequest, item);

                CheckVacationCollectCode(vacationRequest, item);

                // For requests with several lines, each line's type-specific track is looked up in
                // order, and the last non-zero result wins. Example: line A gives track 5 and line
                // B gives 0, so TrackCode ends as 5.
                if (workByVacationTracks && vacationRequest.CombinedVacationsRequestDetails.Count > 1)
                {
                    var trackCode = _unitOfWork.WfCommenRepo.GetVacationEmployeeTrackCode(vacationRequest.EmployeeId,
                        (short)RequestType.CombinedVacation, item.VacationTypeId);
                    if (trackCode != 0)
                    {
                        vacationRequest.TrackCode = trackCode;
                    }
                }

                // Copying the line into the header must come before the mapping below, so the
                // mapped entity describes only this line with its dates, type and
                // VacationRequestId.
                PrepareVacationModelForSave(vacationRequest, item);

                bool wfReplacement = configparameterVariable.WFReplacementApprove;

                VacationRequest vacationRequestEntity = _mapper.Map<VacationRequest>(vacationRequest);

                // The replacement duplicate checks run only when the replacement field is shown,
                // WFReplacementApprove is on, and a replacement employee was given. They reject a
                // replacement who already has a request or a vacation that clashes with this line.
                if (!confighideReplacementEmployee && wfReplacement)
                {
                    if (vacationRequest.ReplacementEmployeeCode != null)
                    {
                        var isDuplicateReplacementRequest = _unitOfWork.CombinedVacationRequestRepo
                            .CheckDuplicateReplacementRequest(vacationRequestEntity, item.VacationRequestId);
                        if (isDuplicateReplacementRequest)
                        {
                            throw new CustomException(CombinedVacationRequestRes.ReplacementHaveRequest);
                        }

                        var isDuplicateReplacementVacation = _unitOfWork.CombinedVacationRequestRepo
                            .CheckDuplicateReplacementVacation(vacationRequestEntity);
                        if (isDuplicateReplacementVacation)
                        {
                            throw new CustomException(CombinedVacationRequestRes.ReplacementHaveVacation);
                        }
                    }
                }

                // The first-months-after-hiring calculation runs only when all three values match:
                // the calculation-ways flag is on, the type's collect code is 1, and the balance
                // period setting is 10.
                var vacationCollectCode = _unitOfWork.WfCommenRepo.GetVacationCollectCode(item.VacationTypeId);

                if (vacCheckCalculationWays && vacationCollectCode == 1 && vacBalanceCalcPeriod == 10)
                    VacationCalculationWaysforFirstMonthsAfterHiring(vacationRequest, vacationCollectCode);

                CheckCompensationDateValidation(item, vacationRequestEntity, vacationCollectCode);

                // A clash with existing vacation requests is rejected unless the
                // VacOverlappingVacation setting allows overlapping. A clash with a leave
                // transaction below is always rejected, whatever that setting says.
                var hasDuplicateTransaction = _unitOfWork.CombinedVacationRequestRepo
                    .CheckDuplicateVacationRequest(vacationRequestEntity, vacationRequestEntity.VacationRequestId);

                if (hasDuplicateTransaction && !configparameterVariable.VacOverlappingVacation)
                {
                    throw new CustomException(CombinedVacationRequestRes.MsgEmployeeHaveOverlappedRequests + "(" + CombinedVacationRequestRes.EmployeeCodeLabel + ":" + vacationRequest.EmployeeId + ")");
                }

                var hasDuplicateLeaveTransaction = _unitOfWork.CombinedVacationRequestRepo
                    .CheckDuplicateLeaveTransaction(vacationRequestEntity);

                if (hasDuplicateLeaveTransaction)
                {
                    throw new CustomException(CombinedVacationRequestRes.MsgEmployeeHaveOverlappedLeaveTransaction + "(" + CombinedVacationRequestRes.EmployeeCodeLabel + ":" + vacationRequest.EmployeeId + ")");
                }

                // A time-based request (ShowVacationTime) with more than one line may not span
                // different months, as judged by CheckDifferentMonth.
                if (vacationRequest.CombinedVacationsRequestDetails != null &&
                    vacationRequest.CombinedVacationsRequestDetails.Count > 1
                    && vacationRequest.ShowVacationTime && CheckDifferentMonth(vacationRequest))
                {
                    throw new CustomException(CombinedVacationRequestRes.MsgCanNotAddMultyVacationTypeWithDifferentMonths + "(" + CombinedVacationRequestRes.EmployeeCodeLabel + ":" + vacationRequest.EmployeeId + ")");
                }
                // Tags every attached file with the CombinedVacation request type code. Repeating
                // this on each line gives the same result.
                if (vacationRequest.RequestsFiles != null && vacationRequest.RequestsFiles.Count > 0)
                {
                    vacationRequest.RequestsFiles.ForEach(p =>
                    {
                        p.RequestTypeCode = (int)DAL.Workflow.RequestType.CombinedVacation;
                    });
                }
            }
        }

        /// <summary>
        /// Compares every pair of lines once (i with each later j) and stops at the first overlap.
        /// For n lines this is at most n·(n−1)/2 comparisons; a null list or a single line returns
        /// false.
        /// </summary>
        private bool HasOverlappingRequests(List<CombinedVacationsRequestDetailDto> vacationRequests)
        {
            if (vacationRequests == null || vacationRequests.Count <= 1)
            {
                return false; // No overlap check for less than 2 entries
            }

            for (int i = 0; i < vacationRequests.Count; i++)
            {
                var current = vacationRequests[i];

                // Compare current request with all subsequent requests
                for (int j = i + 1; j < vacationRequests.Count; j++)
                {
                    var next = vacationRequests[j];

                    // Check if the date ranges overlap
                    if (DatesOverlap(current.FromDate, current.ToDate, next.FromDate, next.ToDate))
                    {
                        return true; // Overlap detected
                    }
                }
            }

            return false; // No overlaps detected
        }


        /// <summary>
        /// Check if two date ranges overlap
        /// </summary>
        private bool DatesOverlap(DateTime firstFrom, DateTime firstTo, DateTime secondFrom, DateTime secondTo)
        {
            // Both bounds are inclusive and compare full DateTime values including the time of
            // day. Example: 10–12 and 12–14 give 10≤14 and 12≥12, so ranges sharing one day count
            // as overlapping.
            return firstFrom <= secondTo && firstTo >= secondFrom;
        }

        #endregion

        #region Email Notification

        /// <summary>
        /// RequestId is taken from UnitNumber, not from VacationRequestId. toMailingList must not
        /// be null, because its user ids are projected into UserIdz.
        /// </summary>
        private EmployeeSendEmailModel PrepareSendEmailModel(CombinedVacationRequestDto vacationRequest, List<EmployeeDto> toMailingList)
        {
            return new EmployeeSendEmailModel()
            {
                EmployeeCode = vacationRequest.EmployeeId,
                ToMailingList = toMailingList,
                RequestId = (long)vacationRequest.UnitNumber,
                TrackCode = vacationRequest.TrackCode,
                UserIdz = toMailingList.Select(x => x.UserId).ToList()
            };
        }
        /// <summary>
        /// The acting user is ModifiedBy when it is positive, otherwise AddBy. Example: a new
        /// request with ModifiedBy 0 is sent as acting by its creator.
        /// </summary>
        private async Task SendMailAsync(CombinedVacationRequestDto vacationRequest, List<EmployeeDto> lstMailAddresses, EmailTemplateCodes emailTemplateCodes, int? beforTrackEmailTemplateCode = null)
        {
            var actionBy = vacationRequest.ModifiedBy > 0 ? (int)vacationRequest.ModifiedBy : vacationRequest.AddBy;

            var configparameterEnableAttachment = Convert.ToBoolean(_unitOfWork.ConfigParametersRepo
                                .GetConfigParameterValueByKey(Convert
                                    .ToString(ConfigParametersKeys.WFVacationRequestAttachment)));
            List<System.Net.Mail.Attachment> attachments = null;
            // When attachments are enabled, any exception while generating the report is caught.
            // This leaves an empty list, and the mail is still sent without the PDF.
            if (configparameterEnableAttachment)
            {
                attachments = new List<System.Net.Mail.Attachment>();
                try
                {
                    var CRRequest = GetCrystalReportRequest(actionBy, vacationRequest.EmployeeId);
                    // The report's selection formula filters the vacation request table by this
                    // request's UnitNumber, so the PDF covers only this request.
                    CRRequest.QueryString = new ReportQueryString()
                    {
                        ReportName = "550.RPT",
                        ReportArea = "WorkFlow",
                        SelectionFormula = @"{WF_VacationRequest.UnitNumber}=" + vacationRequest.UnitNumber
                    };
                    var attachment = new System.Net.Mail.Attachment(new MemoryStream(await GenerateCrystalReportAsync(CRRequest)), "VacationRequest.pdf", "application/pdf");
                    attachments.Add(attachment); 
                }

                catch (Exception)
                {

                }
            }
            // Unlike PrepareSendEmailModel, the mail's RequestId is VacationRequestId, or 0 when
            // it is null.
            var sendCommonMailDto = new SendCommonMailDto
            {
                EmailTemplateDto = GetEmailTemplateForRequest(vacationRequest, emailTemplateCodes, lstMailAddresses, actionBy, beforTrackEmailTemplateCode),
                ActionBy = actionBy,
                lstMailAddresses = lstMailAddresses,
                RequestId = vacationRequest.VacationRequestId.GetValueOrDefault(),
                TrackCode = vacationRequest.TrackCode,
                RequestTypeId = (byte)RequestType.CombinedVacation,
                Attachments = attachments
            };
            SendRequestMail(sendCommonMailDto);
        }
        /// <summary>
        /// Loads three records: the requesting employee's info, the acting security user, and that
        /// user's employee record. It picks a template by template code, employee level and the
        /// request's MainType. It renders the body and the message with Razor using fields built
        /// from all of these, then extends the subject.
        /// </summary>
        private EmailTemplateDto GetEmailTemplateForRequest(
            CombinedVacationRequestDto vacationRequest,
            EmailTemplateCodes emailTemplateCodes,
            List<EmployeeDto> lstMailAddresses,
            int userCode,
            int? beforTrackEmailTemplateCode = null)
        {
            var employeeInfo = _unitOfWork.EmployeeRepo.GetEmployeeInfo(vacationRequest.EmployeeId, AppConfiguration.CurrentLanguage, 0);
            var model = _unitOfWork.SecurityUserRepo.GetById(userCode);
            // A user with no linked employee gives EmployeeCode 0 through GetValueOrDefault.
            var empData = _unitOfWork.EmployeeRepo.GetById(model.EmployeeCode.GetValueOrDefault());
            var mailTemplateModel = _unitOfWork.WfCommenRepo
                .GetEmailTemplate((int)emailTemplateCodes, employeeInfo.LevelCode.GetValueOrDefault(), null,
                0, (int)vacationRequest.MainType); // required data


            EmailTemplateDto emailTemplateDto = _mapper.Map<EmailTemplateDto>(mailTemplateModel);

            // When a before-track template code is given, the template found above is fully
            // replaced by the one with that code, and the level and MainType are no longer used.
            if (beforTrackEmailTemplateCode != null)
            {
                emailTemplateDto = _mapper.Map<EmailTemplateDto>(_unitOfWork.WfCommenRepo
                .GetEmailTemplateByCode((int)beforTrackEmailTemplateCode));
            }


            var requestType = _unitOfWork.WfCommenRepo.GetRequestType((short)RequestType.CombinedVacation);
            var requestTypeDto = _mapper.Map<WfRequestTypeDto>(requestType);

            var templateFields =
                GetTemplateFields(GetSignatureLink(requestTypeDto, vacationRequest.UnitNumber),
                vacationRequest, lstMailAddresses, employeeInfo, model, empData);

            emailTemplateDto.Body =
                RazorTemplateEngine.RazorParse(emailTemplateDto.Body,
                    templateFields);
            // The message template is rendered only when it is present, then stripped of HTML, so
            // it holds plain text while the body keeps its markup.
            if (!string.IsNullOrEmpty(emailTemplateDto.MessageTemplate))
            {
                emailTemplateDto.MessageTemplate = RazorTemplateEngine.RazorParse(emailTemplateDto.MessageTemplate,
                    templateFields);
                emailTemplateDto.MessageTemplate = ExtentionMethods.HTMLStripper(emailTemplateDto.MessageTemplate);
            }
            // The subject gets a space and one chosen item appended. Example: subject "Vacation
            // Request" with Employee_Name_English becomes "Vacation Request " followed by the
            // employee's English name. An unlisted code appends an empty string, leaving a
            // trailing space.
            if (emailTemplateDto.SubjectAppendCode != null)
            {
                string subject = string.Empty;
                switch ((SubjectAppendItems)emailTemplateDto.SubjectAppendCode)
                {
                    case SubjectAppendItems.Employee_Name_Arabic:
                        subject = employeeInfo.Arabic_Name;
                        break;
                    case SubjectAppendItems.Employee_Name_English:
                        subject = employeeInfo.English_Name;
                        break;
                    case SubjectAppendItems.Vacation_Type_Name_Arabic:
                        subject = templateFields.VacationTypeNameAr;
                        break;
                    case SubjectAppendItems.Vacation_Type_Name_English:
                        subject = templateFields.VacationTypeName;
                        break;
                    default:
                        break;
                }
                emailTemplateDto.Subject = emailTemplateDto.Subject + " " + subject;
            };
            return emailTemplateDto;
        }
        #endregion

        #region Action
        /// <summary>
        /// Returns true when all checks pass; every failure throws CustomException instead of
        /// returning false.
        /// </summary>
        public bool CheckValidation(CombinedVacationRequestDto vacationRequest, bool isAdd,
        bool confighideReplacementEmployee)
        {
            long vacationRequestId = 0;
            // When an existing request is edited outside the signature screen, it is loaded first.
            // The edit is refused if any signature has Approved 1 or 2, if MainType is not 0, or
            // if the editor is not the user who added it. The stored VacationRequestId is kept for
            // linking lines below.
            if (vacationRequest.UnitNumber > 0 && !vacationRequest.DisplayFromSig)
            {
                var oldData = _unitOfWork.CombinedVacationRequestRepo.GetDetails(vacationRequest.UnitNumber);
                vacationRequestId = oldData.VacationRequestId;
                if (oldData.VacationRequestSignatures.Any(s => s.Approved == 1 || s.Approved == 2) || oldData.MainType != 0 || oldData.AddBy != vacationRequest.ModifiedBy)
                {
                    throw new CustomException(Models.Workflow.Resource.WorkflowCommonRes.MsgCantEditRequestHaveAction);
                }
            }

            // check tracks
            if (vacationRequest.TrackCode != 0)
            {
                var isValidTrack = _unitOfWork.WfCommenRepo.CheckIsValidTrack(
                    vacationRequest.EmployeeId, (short)RequestType.CombinedVacation,
                    vacationRequest.TrackCode);
                if (!isValidTrack)
                {
                    throw new CustomException(Models.Workflow.Resource.WorkflowCommonRes.MsgTrackNotValidWithRequestType);
                }
            }

            // A replacement is required when the type of any line requires one.
            var replacementRequired = vacationRequest.CombinedVacationsRequestDetails.Any(p => _unitOfWork.VacationTypeRepo.GetReplacementEmployeeRequired(p.VacationTypeId));
            // The requirement is waived when the replacement employee field is hidden by
            // configuration.
            if (!confighideReplacementEmployee && replacementRequired)
            {
                if (vacationRequest.ReplacementEmployeeCode == null)
                {
                    throw new CustomException(CombinedVacationRequestRes.ReplacementEmployeeRequired);
                }
            }
            bool compensationDateRequired = Convert.ToBoolean(_unitOfWork.ConfigParametersRepo
                .GetConfigParameterValueByKey(Convert
                    .ToString(ConfigParametersKeys.VacCompensationDateRequired)));

            // When compensation dates are required, a date-based request with more than one line
            // is refused if any of its types passes CheckAnyVacationTypeIsFourth.
            if (compensationDateRequired && !vacationRequest.ShowVacationTime && vacationRequest.CombinedVacationsRequestDetails.Count > 1)
            {
                if (_unitOfWork.VacationTypeRepo.CheckAnyVacationTypeIsFourth(vacationRequest.CombinedVacationsRequestDetails.Select(p => p.VacationTypeId).ToList()))
                {
                    throw new CustomException(CombinedVacationRequestRes.MsgCantAddMoreThanOneVacationhaveCompensationDate);

                }
            }
            foreach (var item in vacationRequest.CombinedVacationsRequestDetails)
            {
                // Vacation Must Not Fingerprint
                var vaType = _unitOfWork.VacationTypeRepo.GetById(item.VacationTypeId);
                // For types that refuse employees with fingerprints, each day from FromDate to
                // ToDate is checked inclusively. Any first or last punch on a day throws. Example:
                // a 3–5 June line checks three days, and a line whose FromDate is after its ToDate
                // checks none.
                if (vaType.CantAddRequestForEmpHaveFingerPrint)
                {
                    var startPeriodTransaction = Convert.ToInt32(_unitOfWork.ConfigParametersRepo
                                .GetConfigParameterValueByKey(Convert
                                    .ToString(ConfigParametersKeys.WFStartPeriodTransaction)));
                    for (var day = item.FromDate; day <= item.ToDate; day = day.AddDays(1))
                    {
                        _unitOfWork.EmployeeRepo.GetEmployeeWorkMinutes(vacationRequest.EmployeeId,
                            day, startPeriodTransaction, out string FristTime, out string LastTime);
                        if (!string.IsNullOrEmpty(FristTime) || !string.IsNullOrEmpty(LastTime))
                        {
                            throw new CustomException(CombinedVacationRequestRes.CantAddRequestForEmpHaveFingerPrint);
                        }
                    }
                }
                //check mission must not empty 
                if (vaType.IsMissionPlace)
                {
                    // A mission-place type needs a mission place; both null and 0 count as
                    // missing.
                    if (item.MissionPlaceCode == null || item.MissionPlaceCode == 0)
                    {
                        throw new CustomException(CombinedVacationRequestRes.MsgMissionPlaceRequiredWithVacationTypeMission);
                    }
                }

                //  if employee mission ;mission must not empty
                if (vacationRequest.ShowVacationTime && string.IsNullOrEmpty(item.MissionPlaceCodeStr))
                {
                    throw new CustomException(CombinedVacationRequestRes.MsgMissionPlaceRequiredWithVacationTime);
                }
                // Any permission request by the employee within the line's dates blocks the whole
                // request; the message is formatted with the employee id.
                var hasPermissionRequest = _unitOfWork.PermissionRequestRepo.CheckEmpHavePermissionRequestInDate(item.FromDate, item.ToDate, vacationRequest.EmployeeId);
                if (hasPermissionRequest)
                {
                    throw new CustomException(string.Format(CombinedVacationRequestRes.MsgEmpHavePermissionRequestInDate, vacationRequest.EmployeeId));
                }
            }

            // When editing with one line that has no id, that line gets the stored
            // VacationRequestId captured above. With several lines and no ids, only the first line
            // gets it. If the stored request was not loaded, that value is 0.
            if (!isAdd && vacationRequest.CombinedVacationsRequestDetails.Count == 1 && vacationRequest.CombinedVacationsRequestDetails[0].VacationRequestId == 0)
            {
                vacationRequest.CombinedVacationsRequestDetails.ForEach(x => { x.VacationRequestId = vacationRequestId; });
            }
            else if (!isAdd && vacationRequest.CombinedVacationsRequestDetails.Count > 1)
            {
                if (!vacationRequest.CombinedVacationsRequestDetails.Any(x => x.VacationRequestId != 0))
                {
                    vacationRequest.CombinedVacationsRequestDetails[0].VacationRequestId = vacationRequestId;
                }
            }

            return true;
        }
        /// <summary>
        /// Collects the non-zero ids of the lines kept in the request and passes them with
        /// UnitNumber to the repository. It then commits and returns the audit data. When no line
        /// has an id, nothing is sent or committed and null is returned, so callers must handle
        /// null.
        /// </summary>
        public List<Logging.AuditDataModel> DeleteVacationNotFound(CombinedVacationRequestDto model)
        {
            List<long> data = model.CombinedVacationsRequestDetails.Where(x => x.VacationRequestId != 0).Select(s => s.VacationRequestId).ToList();
            if (data.Count > 0)
            {
                _unitOfWork.CombinedVacationRequestRepo.DeleteVacationNotFound(data, model.UnitNumber);
                return _unitOfWork.CommitTransaction();
            }
            return null;
        }

        #endregion CheckValidation


        /// <summary>
        /// Copies one detail line into the header's single-line fields, so mapping the header
        /// yields an entity for that line. Dates are cut to midnight unless ShowVacationTime is
        /// set. Then the full date-times are kept and their time parts go into TimeFrom and TimeTo.
        /// Example: FromDate 09:30 gives TimeFrom 09:30:00.
        /// </summary>
        private void PrepareVacationModelForSave(CombinedVacationRequestDto vacationRequest,
        CombinedVacationsRequestDetailDto item)
        {
            vacationRequest.VacationTypeId = item.VacationTypeId;
            vacationRequest.FromDate = item.FromDate.Date;
            vacationRequest.ToDate = item.ToDate.Date;
            vacationRequest.FromDateHijri = item.FromDateHijri;
            vacationRequest.ToDateHijri = item.ToDateHijri;
            vacationRequest.DaysCount = item.DaysCount;
            vacationRequest.VacationRequestId = item.VacationRequestId;
            // A MissionPlaceCode of 0 is stored as null, matching the null-or-0 "missing" rule in
            // CheckValidation.
            vacationRequest.MissionPlaceCode = item.MissionPlaceCode == 0 ? null : item.MissionPlaceCode;
            vacationRequest.Period = item.Period;
            vacationRequest.Pyear = item.PYear;
            vacationRequest.EffectDaysCount = vacationRequest.DaysCount;

            var vaType = _unitOfWork.WfCommenRepo.GetVacationTypeById(item.VacationTypeId);
            vacationRequest.VacationTypeNameList.Add(vaType.Name);
            vacationRequest.VacationTypeNameArList.Add(vaType.Arabic_Name);
            if (vacationRequest.ShowVacationTime)
            {
                vacationRequest.FromDate = item.FromDate;
                vacationRequest.ToDate = item.ToDate;
                vacationRequest.TimeFrom = new TimeSpan(0, item.FromDate.Hour, item.FromDate.Minute, item.FromDate.Second, item.FromDate.Millisecond);
                vacationRequest.TimeTo = new TimeSpan(0, item.ToDate.Hour, item.ToDate.Minute, item.ToDate.Second, item.ToDate.Millisecond);
            }
            // With a disclaimer, the disclaimer track is looked up for the employee and department
            // approval starts at 0. Without one, both fields are cleared to null so values from an
            // earlier line or edit do not remain.
            if (vacationRequest.IsHaveDisclaimer)
            {
                var track = _unitOfWork.WfCommenRepo.GetEmployeeTrack(vacationRequest.EmployeeId, 17);
                vacationRequest.DisclaimerTrackCode = track.TrackId;
                vacationRequest.DisclaimerDepartmentApproval = 0;
            }
            else
            {
                vacationRequest.DisclaimerTrackCode = null;
                vacationRequest.DisclaimerDepartmentApproval = null;
            }
            vacationRequest.EffectDaysCount = vacationRequest.DaysCount;

            // Types with a fixed number of days multiply the effective count. Example: DaysCount 2
            // with FixedNumberOfDays 3 gives EffectDaysCount 6; otherwise it equals DaysCount.
            if (vaType.FixedNumberOfDays != null)
            {
                vacationRequest.EffectDaysCount = vacationRequest.DaysCount * vaType.FixedNumberOfDays;
            }

        }
    }
}

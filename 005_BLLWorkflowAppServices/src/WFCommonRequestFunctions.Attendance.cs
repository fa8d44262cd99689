using BLL.Workflow.Helper;
using DAL.Workflow;
using DAL.Workflow.ApplicationContext;
using DALTATO.Exceptions;
using Models.Workflow;
using Models.Workflow.Resource;
using SharedKernel.Global.Dto;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Json;
using System.Net.Mail;
using System.Threading.Tasks;

namespace BLL.Workflow.AppServices
{
    public partial class WFCommonRequestFunctions
    {
        /// <summary>
        /// The signers of a track for an employee's request, in step order: each step's user in the
        /// employee's section (the first one's delegate on the date when it has one). A step with
        /// no active user fails the request unless it is skippable; with IgnoreDuplicateUser a user
        /// already met is left out.
        /// </summary>
        protected List<(EmployeeDto User, int UserTypeCode)> GetTrackSigners(int trackCode, int employeeCode, DateTime date, RequestType requestType)
        {
            var track = _unitOfWork.TrackRepo.GetById(trackCode);
            var sectionCode = _unitOfWork.EmployeeRepo.GetById(employeeCode)?.SectionCode;
            var signers = new List<(EmployeeDto User, int UserTypeCode)>();
            foreach (var step in track.WfTrackDetails.Where(p => p.UserTypeId != (int)UserType.InfoThisPerson).OrderBy(p => p.StepNumber))
            {
                var signer = GetEmployeeByUserType(_unitOfWork.EmployeeRepo.GetEmployeeTypeBySection(step.UserTypeId, step.UserId, sectionCode), step.UserTypeId, step.UserId);
                if (signers.Count == 0 && signer != null)
                    signer = MapFromEmpDelegation(_unitOfWork.EmployeeDelegationRepo.GetDelegatorUserId(date, signer.EmployeeCode, requestType)) ?? signer;
                if (signer == null || signer.UserId == 0 || signer.Active == 0)
                {
                    if (step.Skippable)
                        continue;
                    throw new CustomException(string.Format(ValidationMessageRes.MsgEmployeeInTrackNotFound, GetUserTypeName(step.UserTypeId)));
                }
                if (!(track.IgnoreDuplicateUser && signers.Any(p => p.User.UserId == signer.UserId)))
                    signers.Add((signer, step.UserTypeId));
            }
            return signers;
        }

        /// <summary>Tells the signer by mail, when the caller asked for mail, that the request numbered requestNo awaits them.</summary>
        protected void MailSigner(EmployeeDto signer, RequestType requestType, long requestNo, DateTime requestDate, int actionBy)
            => CheckAndSendEmail(new WfMasterRequestDto { RequestTypeCode = (int)requestType, MasterRequestNo = (int)requestNo, RequestDate = requestDate },
                new List<EmployeeDto> { signer }, actionBy);

        protected static void SendMailTo(string to, string subject, string body) => SendMail(to, subject, body);

        /// <summary>The page where a signer opens the request.</summary>
        protected string GetSignatureLink(WfRequestTypeDto requestType, long requestId)
            => $"{AppConfiguration.ErpPublishURL?.TrimEnd('/')}/Workflow/Signature?requestTypeId={requestType?.RequestTypeId}&requestId={requestId}";

        /// <summary>When the caller asked for mail, mails the rendered template, with its attachments, to each address (to the pickup folder).</summary>
        protected void SendRequestMail(SendCommonMailDto mail)
        {
            if (SendMailData?.IsSendMail != true)
                return;
            using var client = PickupClient();
            foreach (var employee in mail.lstMailAddresses.Where(p => !string.IsNullOrEmpty(p.EMail)))
            {
                var message = new MailMessage(AppConfiguration.MailFrom, employee.EMail, mail.EmailTemplateDto.Subject, mail.EmailTemplateDto.Body) { IsBodyHtml = true };
                foreach (var attachment in mail.Attachments ?? new List<Attachment>())
                {
                    attachment.ContentStream.Position = 0;
                    message.Attachments.Add(attachment);
                }
                client.Send(message);
            }
        }

        /// <summary>A report request of the user about the employee, in the current language, as PDF.</summary>
        protected CrystalReportRequest GetCrystalReportRequest(int actionBy, int employeeCode)
            => new CrystalReportRequest { UserCode = actionBy, EmployeeCode = employeeCode, Language = AppConfiguration.CurrentLanguage.ToString(), ExportFormat = "PDF" };

        /// <summary>Posts the request to the report server (CrystalReportUrl) and returns the document it renders.</summary>
        protected async Task<byte[]> GenerateCrystalReportAsync(CrystalReportRequest request)
        {
            using var http = new HttpClient();
            var response = await http.PostAsJsonAsync(AppConfiguration.CrystalReportUrl, request);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadAsByteArrayAsync();
        }
    }
}

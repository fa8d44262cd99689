/*
 * Serves the signature (approval) endpoints for permission requests, each a thin wrapper around
 * IPermissionRequestSignaturesAppService. Every endpoint catches any exception and converts it
 * through DALTATOException.GetException. The read endpoints return a single signature, the
 * signatures for one request, a paged list of a user's signatures, or an employee's request
 * history. SaveSignature stamps the caller and the current time onto the signature and sets the
 * service's logging and mail data before saving. When AppConfiguration.SyncHRApproval is on,
 * listing a user's signatures also schedules a Hangfire job that emails employees after HR
 * approval.
 */
using BLL.Workflow._IAppServices.AttendanceRequests;
using DAL.Workflow;
using DAL.Workflow.ApplicationContext;
using Hangfire;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Models.Workflow;
using Models.Workflow.AttendanceRequests.Dto;
using SharedKernel.Global.Exceptions;
using SharedKernel.Global.Filters;
using DALTATO.ExtensionMethods.Paging;
using DALTATO.Integration;
using System;
using System.Linq.Expressions;
using System.Net;
using System.Threading.Tasks;

namespace API.Workflow.Controllers
{
    public class PermissionRequestSignatureController : WorkflowBaseController
    {
        /// <summary>
        /// This is the only dependency besides what the base controller takes; every endpoint
        /// delegates to it.
        /// </summary>
        private readonly IPermissionRequestSignaturesAppService _appServiceSignatures;

        public PermissionRequestSignatureController(IPermissionRequestSignaturesAppService appServiceSignatures,
             IConfiguration configuration, IIntegrationManagerForCore integrationManager)
            : base(configuration, integrationManager)
        {
            _appServiceSignatures = appServiceSignatures;
        }

        [DALTATOAuthorizationAction]
        [HttpGet, Route("GetSignatureById/{id}")]
        public async Task<IActionResult> GetSignatureById(int id)
        {
            try
            {
                // This is a synchronous call; only GetPermissionRequestsSignatures awaits the
                // service.
                PermissionRequestSignatureDto val = _appServiceSignatures.GetSignatureById(id);

                return GetOk(val);
            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }

        /// <summary>
        /// GetPermissionRequestsSignatures
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [DALTATOAuthorizationAction]
        [HttpGet, Route("GetPermissionRequestsSignatures/{id}")]
        public async Task<IActionResult> GetPermissionRequestsSignatures(int id)
        {
            try
            {
                var val = await _appServiceSignatures.GetPermissionRequestsSignatures(id);
                return GetOk(val);
            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }

        /// <summary>
        /// GetRequestSignaturesByUser
        /// </summary>
        /// <param name="search"></param>
        /// <returns></returns>
        [DALTATOAuthorizationAction]
        [HttpPost, Route("GetRequestSignaturesByUser")]
        public async Task<IActionResult> GetRequestSignaturesByUser([FromBody] RequestSearchDto search)
        {
            try
            {
                // The job is registered on every request while the flag is on. AddOrUpdate with a
                // fixed job id replaces the same recurring job each time instead of adding
                // duplicates, so it keeps running every five minutes in server local time on the
                // "critical" queue. Hangfire stores the call as an interface method and resolves a
                // service instance when the job runs.
                if (AppConfiguration.SyncHRApproval)
                {
                    RecurringJob.AddOrUpdate(
                        "permission-send-email-after-hr-approval",
                        () => _appServiceSignatures.SendEmailToEmployeeAfterHrApproved(),
                        Cron.MinuteInterval(5),
                        TimeZoneInfo.Local,
                        "critical");
                }
                
                // The search body is passed through unchanged; unlike the mission search, the user
                // id is not overwritten with the caller.
                PagingResult<PermissionRequestSignatureGridDto> val = _appServiceSignatures.GetRequestSignaturesByUser(search);

                return GetOk(val);

            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }

        /// <summary>
        /// GetRequestHistory
        /// </summary>
        /// <param name="search"></param>
        /// <returns></returns>
        [DALTATOAuthorizationAction]
        [HttpPost, Route("GetRequestHistory")]
        public async Task<IActionResult> GetRequestHistory([FromBody] RequestSearchDto search)
        {
            try
            {
                // The result is returned as the service produces it, without paging wrappers or
                // other changes added here.
                var result = _appServiceSignatures.GetRequestHistoryForEmployee(search);

                return GetOk(result);

            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }

        /// <summary>
        /// SaveSignature
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        [DALTATOAuthorizationAction]
        [HttpPost, Route("SaveSignature")]
        public async Task<IActionResult> SaveSignature([FromBody] PermissionRequestSignatureDto value)
        {
            try
            {
                // This uses HeaderData.MobileUserName, where the mission controller passes
                // WinUserName. Log and mail data must be set before SaveSignature, because they
                // are assigned to the service instance and not passed as arguments.
                _appServiceSignatures.LogData = HeaderData.CreateLogData(IPAddress, ActionBy,
                    37,
                    HeaderData.MobileUserName, IsAuditingDataEnabled);
                _appServiceSignatures.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);

                // The signer and the signing time come from the server and overwrite any values
                // sent in the body.
                value.UserId = ActionBy;
                value.SignatureDate = ActionDate;
                // This call is not awaited, and any exception it throws reaches the catch block
                // below.
                _appServiceSignatures.SaveSignature(value);

                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }

    }
}

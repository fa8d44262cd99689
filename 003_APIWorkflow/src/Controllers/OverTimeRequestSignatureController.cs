/*
 * Serves HTTP endpoints for overtime request signatures: reading one signature or a request's
 * signatures, listing signature requests and request history for a search, and saving a signature.
 * Each action passes its input to the injected app service, wraps the result with GetOk, and sends
 * any exception to DALTATOException.GetException. Saving first fills the service's LogData and
 * SendMailData from base-controller values, so the service carries per-request state into the
 * save.
 */
using System;
using System.Threading.Tasks;
using BLL.Workflow._IAppServices.AdministrativeRequests;
using SharedKernel.Global.Filters;
using SharedKernel.Global.Exceptions;
using DALTATO.ExtensionMethods.Paging;
using Microsoft.AspNetCore.Mvc;
using System.Net;
using DAL.Workflow;
using Microsoft.Extensions.Configuration;
using DALTATO.Integration;

namespace API.Workflow.Controllers
{
    /// <summary>
    /// طلب توقيعات طلب العمل الإضافي
    /// </summary>
    public class OverTimeRequestSignatureController : WorkflowBaseController
    {
        /// <summary>
        /// Single app service used by every action; SaveSignature writes LogData and SendMailData
        /// onto this instance before saving.
        /// </summary>
        private readonly IOverTimeRequestSignaturesAppService _appServiceSignatures;
        /// <summary>
        /// Configuration and the integration manager go only to the WorkflowBaseController
        /// constructor; only the app service is kept here.
        /// </summary>
        public OverTimeRequestSignatureController(IOverTimeRequestSignaturesAppService appServiceSignatures
            , IConfiguration configuration, IIntegrationManagerForCore integrationManager) : base(configuration, integrationManager)
        {
            _appServiceSignatures = appServiceSignatures;
        }

        [DALTATOAuthorizationAction]
        [HttpGet]
        [Route("GetSignatureById/{id}")]
        public async Task<IActionResult> GetSignatureById(int id)
        {
            // The service call below is not awaited; the only await in this action is the one in
            // the catch.
            try
            {
                var response = _appServiceSignatures.GetSignatureById(id);
                return GetOk(response);
            }
            catch (Exception ex) { return await DALTATOException.GetException(ex, ""); }
        }

        [DALTATOAuthorizationAction]
        [HttpGet]
        [Route("GetOverTimeRequestsSignatures/{id}")]
        public async Task<IActionResult> GetOverTimeRequestsSignatures(int id)
        {
            try
            {
                // This service call returns a task and is awaited, so its faults surface inside
                // the try and reach the catch.
                var response = await _appServiceSignatures.GetOverTimeRequestsSignatures(id);
                return GetOk(response);
            }
            catch (Exception ex) { return await DALTATOException.GetException(ex, ""); }
        }

        [HttpPost]
        [Route("GetRequestSignaturesByUser")]
        [DALTATOAuthorizationAction]
        /// <summary>
        /// طلبات التوقيع للموظف
        /// </summary>
        /// <param name="search"></param>
        public async Task<IActionResult> GetRequestSignaturesByUser([FromBody] Models.Workflow.RequestSearchDto search)
        {
            try
            {
                // The result is a PagingResult of OverTimeRequestSignatureGridDto rows, a paged
                // set of grid rows for the search body.
                PagingResult<Models.Workflow.AdministrativeRequests.Dto.OverTimeRequestSignatureGridDto> result = _appServiceSignatures.GetRequestSignaturesByUser(search);
                return GetOk(result);
            }
            catch (Exception ex) { return await DALTATOException.GetException(ex, ""); }
        }

        [HttpPost]
        [Route("GetRequestHistory")]
        [DALTATOAuthorizationAction]
        /// <summary>
        /// جلب سجل طلبات الموظف
        /// </summary>
        /// <param name="search"></param>
        public async Task<IActionResult> GetRequestHistory([FromBody] Models.Workflow.RequestSearchDto search)
        {
            try
            {
                // The route is GetRequestHistory, but the service method is
                // GetRequestHistoryForEmployee, called with the same search body.
                var result = _appServiceSignatures.GetRequestHistoryForEmployee(search);
                return GetOk(result);
            }
            catch (Exception ex) { return await DALTATOException.GetException(ex, ""); }
        }

        [DALTATOAuthorizationAction]
        [HttpPost]
        [Route("SaveSignature")]
        public async Task<IActionResult> SaveSignature([FromBody] Models.Workflow.AdministrativeRequests.Dto.OverTimeRequestSignatureDto value)
        {
            // LogData and SendMailData must be set before SaveSignature, so the save has this
            // request's IP address, user, log table type and mail flags.
            try
            {
                //باراميرات استخدام نظام اللوج والأوديت
                _appServiceSignatures.LogData = DAL.Workflow.HeaderData.CreateLogData(IPAddress, ActionBy, Models.Workflow.Workflow.eLogTableType.OverTimeRequestSignatures, WinUserName, IsAuditingDataEnabled);

                //باراميتر استخدام الرسائل الإلكترونية ومستقبلها
                _appServiceSignatures.SendMailData = DAL.Workflow.HeaderData.SendMailData(IsSendMail, IsGeneralPassword);

                // UserId and SignatureDate are overwritten from ActionBy and ActionDate, replacing
                // whatever the body sent; a null body throws here and the catch builds the error
                // response.
                value.UserId = ActionBy;
                value.SignatureDate = ActionDate;
                _appServiceSignatures.SaveSignature(value);

                // The response body is the HttpStatusCode.OK value itself, not the saved
                // signature.
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex) { return await DALTATOException.GetException(ex, ""); }
        }
    }
}

/*
 * Serves HTTP endpoints for Symphony-hours overtime request signatures: request details, signature
 * requests for a search, data for preparing a signature, and saving a signature. Actions pass
 * their input to the injected app service, return its result through GetOk, and hand any exception
 * to DALTATOException.GetException with an empty second argument. SaveSignature sets LogData and
 * SendMailData on the service, then stamps the DTO with ActionBy and ActionDate before saving.
 */
using System;
using System.Threading.Tasks;
using BLL.Workflow._IAppServices.AdministrativeRequests;
using SharedKernel.Global.Filters;
using SharedKernel.Global.Exceptions;
using Microsoft.AspNetCore.Mvc;
using System.Net;
using DAL.Workflow;
using Microsoft.Extensions.Configuration;
using DALTATO.Integration;
using Models.Workflow.AdministrativeRequests.Dto;

namespace API.Workflow.Controllers
{
    /// <summary>
    /// طلب توقيعات  طلب العمل الإضافي ساعات سمفونية
    /// </summary>
    public class OverTimeSymphonyRequestSignatureController : WorkflowBaseController
    {
        /// <summary>
        /// SaveSignature writes LogData and SendMailData onto this service instance before it
        /// saves.
        /// </summary>
        private readonly IOverTimeSymphonyRequestSignaturesAppService _appServiceSignatures;
        public OverTimeSymphonyRequestSignatureController(IOverTimeSymphonyRequestSignaturesAppService appServiceSignatures
            , IConfiguration configuration, IIntegrationManagerForCore integrationManager) : base(configuration, integrationManager)
        {
            _appServiceSignatures = appServiceSignatures;
        }

        [DALTATOAuthorizationAction]
        [HttpGet]
        [Route("GetDetails/{id}")]
        public async Task<IActionResult> GetDetails(int id)
        {
            try
            {
                // GetDetails is called without await, and its result goes straight to GetOk.
                var response = _appServiceSignatures.GetDetails(id);
                return GetOk(response);
            }
            catch (Exception ex) { return await DALTATOException.GetException(ex, ""); }
        }

        [DALTATOAuthorizationAction]
        [HttpPost]
        [Route("GetRequestSignaturesByUser")]
        /// <summary>
        /// طلبات التوقيع للموظف
        /// </summary>
        /// <param name="search"></param>
        public async Task<IActionResult> GetRequestSignaturesByUser([FromBody] Models.Workflow.RequestSearchDto search)
        {
            try
            {
                var result = _appServiceSignatures.GetRequestSignaturesByUser(search);
                return GetOk(result);
            }
            catch (Exception ex) { return await DALTATOException.GetException(ex, ""); }
        }

        [HttpGet]
        [Route("GetForSaveSignature")]
        [DALTATOAuthorizationAction]
        public async Task<IActionResult> GetForSaveSignature(int? id, int? requestId)
        {
            try
            {
                var respone = await _appServiceSignatures.GetForSaveSignature(id, requestId);

                return GetOk(respone);
            }
            catch (Exception ex) { return await DALTATOException.GetException(ex, ""); }
        }

        [HttpPost]
        [Route("SaveSignature")]
        [DALTATOAuthorizationAction]
        public async Task<IActionResult> SaveSignature([FromBody] Models.Workflow.AdministrativeRequests.Dto.OverTimeSymphonyRequestSignatureDto value)
        {
            // Log data is tagged with the OverTimeSymphonyRequestSignatures table type, not the
            // OverTimeRequestSignatures type that the plain overtime controller uses.
            try
            {
                //باراميرات استخدام نظام اللوج والأوديت
                _appServiceSignatures.LogData = DAL.Workflow.HeaderData.CreateLogData(IPAddress, ActionBy, Models.Workflow.Workflow.eLogTableType.OverTimeSymphonyRequestSignatures, WinUserName, IsAuditingDataEnabled);

                //باراميتر استخدام الرسائل الإلكترونية ومستقبلها
                _appServiceSignatures.SendMailData = DAL.Workflow.HeaderData.SendMailData(IsSendMail, IsGeneralPassword);

                // The server-side user and date replace the body's values; a null body fails here
                // and reaches the catch.
                value.UserId = ActionBy;
                value.SignatureDate = ActionDate;
                _appServiceSignatures.SaveSignature(value);

                // Like the plain overtime controller, the response body is the HttpStatusCode.OK
                // value, not the saved data.
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex) { return await DALTATOException.GetException(ex, ""); }
        }
    }
}

/*
 * Serves disclaimer-signature endpoints: reading one signature, listing the signatures of a
 * request, searching by user, saving a signature and fetching vacation data for a disclaimer. Each
 * action forwards to the signatures application service and wraps the result with GetOk. The save
 * and vacation-data actions first assign LogData and SendMailData on that service, tagged with the
 * SaveDisclaimerSignature menu and HeaderData.MobileUserName. Exceptions inside each try block
 * become a response through the shared exception helper.
 */
using BLL.Workflow._IAppServices.AdministrativeRequests;
using DAL.Workflow;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Models.Workflow;
using Models.Workflow.AdministrativeRequests.Dto;
using SharedKernel.Global.Filters;
using System;
using System.Threading.Tasks;

namespace API.Workflow.Controllers
{
    public class DisclaimerRequestSignatureController : WorkflowBaseController
    {

        private readonly IDisclaimerSignaturesAppService _appServiceSignatures;
        public DisclaimerRequestSignatureController(IDisclaimerSignaturesAppService appServiceSignatures, IConfiguration configuration, DALTATO.Integration.IIntegrationManagerForCore integrationManager) : base(configuration, integrationManager)
        {
            _appServiceSignatures = appServiceSignatures;
        }

        [DALTATOAuthorizationAction]
        [HttpGet]
        [Route("GetDisclaimerSignatureById/{id}")]
        public async Task<IActionResult> GetDisclaimerSignatureById(int id)
        {
            try
            {

                // The lookup is awaited, and the service's DTO is returned as it comes back.
                DisclaimerSignatureDto result = await _appServiceSignatures.GetDisclaimerSignatureById(id);
                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await SharedKernel.Global.Exceptions.DALTATOException.GetException(ex);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpGet]
        [Route("GetDisclaimerRequestsSignatures/{id}")]
        public async Task<IActionResult> GetDisclaimerRequestsSignatures(int id)
        {
            try
            {
                // The route id goes unchanged to GetDisclaimerRequestSignatures, so the signatures
                // listed are those the service ties to that id.
                var result = await _appServiceSignatures.GetDisclaimerRequestSignatures(id);

                return GetOk(result);

            }
            catch (Exception ex)
            {
                return await SharedKernel.Global.Exceptions.DALTATOException.GetException(ex);
            }
        }



        [DALTATOAuthorizationAction]
        [HttpPost]
        [Route("GetDisclaimerRequestSignaturesByUser")]
        public async Task<IActionResult> GetDisclaimerRequestSignaturesByUser([FromBody] RequestSearchDto search)
        {
            try
            {
                // This service call is not awaited, so the search runs synchronously and its
                // result is returned directly.
                var result = _appServiceSignatures.GetRequestSignaturesByUser(search);

                return GetOk(result);

            }
            catch (Exception ex)
            {
                return await SharedKernel.Global.Exceptions.DALTATOException.GetException(ex);
            }
        }
        [DALTATOAuthorizationAction]
        [HttpPost]
        [Route("SaveDisclaimerSignature")]
        public async Task<IActionResult> SaveDisclaimerSignature([FromBody] DisclaimerSignatureDto value)
        {
            try
            {
                // Log data takes HeaderData.MobileUserName in place of the WinUserName used
                // elsewhere, with SaveDisclaimerSignature as the menu.
                _appServiceSignatures.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, Models.Workflow.Enum.Menus.SaveDisclaimerSignature, HeaderData.MobileUserName, IsAuditingDataEnabled);
                _appServiceSignatures.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                // The signer and the signing time come from the caller's ActionBy and ActionDate,
                // overwriting whatever the body held for these two fields.
                value.UserCode = ActionBy;
                value.SignatureDate = ActionDate;
                await _appServiceSignatures.SaveDisclaimerSignature(value);
                return GetOk(System.Net.HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await SharedKernel.Global.Exceptions.DALTATOException.GetException(ex);
            }
        }

        /// <summary>
        /// requestId and id have no route template, so they bind from the query string, and a
        /// missing value binds as 0.
        /// </summary>
        [DALTATOAuthorizationAction]
        [HttpGet]
        [Route("GetVacDataForDisclaimer")]
        public async Task<IActionResult> GetVacDataForDisclaimer(int requestId, int id)
        {
            try
            {
                // Log and mail data are assigned the same way as for saving, before the read call.
                _appServiceSignatures.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, Models.Workflow.Enum.Menus.SaveDisclaimerSignature, HeaderData.MobileUserName, IsAuditingDataEnabled);
                _appServiceSignatures.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                var result = await _appServiceSignatures.GetVacDataForDisclaimer(requestId, id);
                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await SharedKernel.Global.Exceptions.DALTATOException.GetException(ex);
            }
        }
    }
}

/*
 * Exposes HTTP endpoints for reading, preparing and saving vacation request signatures. Each
 * action hands its query or body values to the injected signature app service and wraps the result
 * with GetOk. Every action catches any exception and turns it into a response through
 * DALTATOException.GetException. SaveSignature first sets logging and mail settings as properties
 * on the shared service instance, then stamps the signer and date onto the posted DTO, and only
 * then asks the service to save.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;
using BLL.Workflow._IAppServices.AttendanceRequests;
using DAL.Workflow;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Models.Workflow;
using Models.Workflow.AttendanceRequests.Dto;
using SharedKernel.Global.Exceptions;
using SharedKernel.Global.Filters;
using DALTATO.Integration;

namespace API.Workflow.Controllers.AttendanceRequests
{
    public class ClientVacationsRequestSignatureController : WorkflowBaseController
    {
        /// <summary>
        /// Holds per-request state as well as behaviour: SaveSignature assigns LogData and
        /// SendMailData on this instance before using it.
        /// </summary>
        private readonly IClientVacationsRequestSignatureAppService _appServiceSignatures;

        public ClientVacationsRequestSignatureController(IClientVacationsRequestSignatureAppService appServiceSignatures, IConfiguration configuration,
                  IIntegrationManagerForCore integrationManager) : base(configuration, integrationManager)
        {
            _appServiceSignatures = appServiceSignatures;
        }

        [DALTATOAuthorizationAction]
        [HttpPost]
        [Route("GetRequestSignatureByClientUser")]
        public async Task<IActionResult> GetRequestSignatureByClientUser([FromBody] RequestSearchDto search)
        {
            try
            {
                // The service call is synchronous, so this action awaits only on the error path.
                List<CombinedVacationRequestDto> vacationRequestSignatureByClientUser = _appServiceSignatures.GetCombinedVacationsRequestSignatureByClientUser(search);
                return GetOk(vacationRequestSignatureByClientUser);
            }
            catch (Exception e)
            {
                // Exceptions are not rethrown; GetException converts them into the action's
                // result, and every action here follows this pattern.
                return await DALTATOException.GetException(e);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpGet]
        [Route("GetCombinedVacationsRequestSignature")]
        public async Task<IActionResult> GetCombinedVacationsRequestSignature(long unitNumber, int branchId)
        {
            try
            {
                // ActionBy comes from the base controller, so the list depends on the calling user
                // as well as on the unit and branch query values.
                List<CombinedVacationRequestSignatureDto> vacationRequestSignature = _appServiceSignatures.GetCombinedVacationsRequestSignature(ActionBy, unitNumber, branchId);
                return GetOk(vacationRequestSignature);
            }
            catch (Exception e)
            {
                return await DALTATOException.GetException(e);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpGet]
        [Route("GetSignatureById")]
        public async Task<IActionResult> GetSignatureById(long signatureId, int branchId)
        {
            try
            {
                // Unlike the combined list, this lookup uses only the query values and not
                // ActionBy.
                CombinedVacationRequestSignatureDto vacationRequestSignature = _appServiceSignatures.GetSignatureById(signatureId, branchId);
                return GetOk(vacationRequestSignature);
            }
            catch (Exception e)
            {
                return await DALTATOException.GetException(e);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpPost]
        [Route("GetRequestHistory")]
        public async Task<IActionResult> GetRequestHistory([FromBody] RequestSearchDto search)
        {
            try
            {
                List<CombinedVacationRequestDto> vacationRequestHistory = _appServiceSignatures.GetRequestHistory(search);
                return GetOk(vacationRequestHistory);
            }
            catch (Exception e)
            {
                return await DALTATOException.GetException(e);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpPost]
        [Route("SaveSignature")]
        public async Task<IActionResult> SaveSignature([FromBody] CombinedVacationRequestSignatureDto value)
        {
            try
            {
                // The logging settings are set on the service instance rather than passed to
                // SaveSignature, so they must be assigned before the call at the end of this
                // block.
                _appServiceSignatures.LogData = DAL.Workflow.HeaderData.CreateLogData(IPAddress, ActionBy, 710, DAL.Workflow.HeaderData.MobileUserName, IsAuditingDataEnabled);
                _appServiceSignatures.SendMailData = DAL.Workflow.HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                // Any UserId or SignatureDate sent by the client is overwritten with the base
                // controller's ActionBy and ActionDate.
                value.UserId = ActionBy;
                value.SignatureDate = ActionDate;
                _appServiceSignatures.SaveSignature(value);
                // The body is the HttpStatusCode value OK, passed through GetOk like the other
                // results.
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception e)
            {
                return await DALTATOException.GetException(e);
            }
        }

        [HttpGet("PrepareVacationRequestSignature")]
        public async Task<IActionResult> PrepareVacationRequestSignature(long signID, double unitNumber, int branchId)
        {
            try
            {
                // This is the only action that awaits the service call itself.
                PrepareVacationsRequestSignatureDto prepare = await _appServiceSignatures.PrepareVacationRequestSignature(signID, unitNumber, branchId);
                return GetOk(prepare);
            }
            catch (Exception e)
            {
                return await DALTATOException.GetException(e);
            }
        }

    }
}

/*
 * Exposes HTTP endpoints for resignation request signatures, and each one forwards its call to the
 * injected signature app service and wraps the result with GetOk from the base controller. Every
 * action catches any exception and returns the response built by DALTATOException.GetException
 * instead of letting it propagate. The read actions hand the service result straight back.
 * SaveSignature first sets logging and mail settings on the service from header data, then stamps
 * the caller's code and the action date onto the DTO, and only then awaits the save.
 */
using API.Workflow.Filters;
using BLL.Workflow._IAppServices.AdministrativeRequests;
using DAL.Workflow;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Models.Workflow;
using Models.Workflow.AdministrativeRequests.Dto;
using SharedKernel.Global.Exceptions;
using SharedKernel.Global.Filters;
using DALTATO.ApiCoreBase;
using DALTATO.Integration;
using System;
using System.Net;
using System.Threading.Tasks;
namespace API.Workflow.Controllers
{
    public class ResignationRequestSignatureController : WorkflowBaseController
    {
        /// <summary>
        /// One service instance is shared by all actions, and SaveSignature assigns its LogData and
        /// SendMailData properties before calling the save.
        /// </summary>
        private readonly IResignationRequestSignaturesAppService _appServiceSignatures;

        public ResignationRequestSignatureController(IResignationRequestSignaturesAppService appServiceSignatures, IConfiguration configuration, IIntegrationManagerForCore integrationManager) : base(configuration, integrationManager)
        {
            _appServiceSignatures = appServiceSignatures;
        }


        /// <summary>
        /// Returns the request signature by its Id
        /// </summary>
        [DALTATOAuthorizationAction]
        [HttpGet, Route("GetSignatureById/{id}")]
        public async Task<IActionResult> GetSignatureById(int id)
        {
            try
            {
                // The service call is not awaited here; the action is async only because the catch
                // branch awaits the exception response.
                var result = _appServiceSignatures.GetSignatureById(id);
                return GetOk(result);
            }
            catch (Exception err)
            {
                return await DALTATOException.GetException(err, "");
            }
        }

        /// <summary>
        /// Returns the request signatures by RequestId
        /// </summary>
        [DALTATOAuthorizationAction]
        [HttpGet, Route("GetResignationRequestsSignatures/{id}")]
        public async Task<IActionResult> GetResignationRequestsSignatures(int id)
        {
            try
            {
                // Because this call is awaited, a failure inside the returned task is still caught
                // by the catch below.
                var result = await _appServiceSignatures.GetResignationRequestsSignatures(id);
                return GetOk(result);
            }
            catch (Exception err)
            {
                return await DALTATOException.GetException(err, "");
            }
        }

        /// <summary>
        /// Returns all requets for a specific user that need signatures
        /// </summary>
        [DALTATOAuthorizationAction]
        [HttpPost, Route("GetRequestSignaturesByUser")]
        public async Task<IActionResult> GetRequestSignaturesByUser([FromBody] RequestSearchDto search)
        {
            try
            {
                // The search body is passed to the service unchanged, and whatever it returns is
                // wrapped as the OK result.
                var result = _appServiceSignatures.GetRequestSignaturesByUser(search);
                return GetOk(result);
            }
            catch (Exception err)
            {
                return await DALTATOException.GetException(err, "");
            }
        }

        /// <summary>
        /// Returns all requets for all user
        /// </summary>
        [DALTATOAuthorizationAction]
        [HttpPost, Route("GetRequestHistory")]
        public async Task<IActionResult> GetRequestHistory([FromBody] RequestSearchDto search)
        {
            try
            {
                var result = _appServiceSignatures.GetRequestHistory(search);
                return GetOk(result);
            }
            catch (Exception err)
            {
                return await DALTATOException.GetException(err, "");
            }
        }



        /// <summary>
        /// Saves the user's signature
        /// </summary>
        [DALTATOAuthorizationAction]
        [HttpPost, Route("SaveSignature")]
        public async Task<IActionResult> SaveSignature([FromBody] ResignationRequestSignatureDto value)
        {
            try
            {
                // LogData has to be set before SaveSignature so the service has the IP address,
                // acting user, the ResignationRequestSign form id, Windows user name and auditing
                // flag for this call.
                _appServiceSignatures.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, (int)DALTATOConstants.FormsNames.ResignationRequestSign, WinUserName, IsAuditingDataEnabled);
                _appServiceSignatures.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);

                // UserCode and SignatureDate are overwritten from the request context, so any
                // values the client sends for these two fields are discarded.
                value.UserCode = ActionBy;
                value.SignatureDate = ActionDate;
                await _appServiceSignatures.SaveSignature(value);

                // The response payload is the HttpStatusCode.OK value itself, not the saved
                // signature.
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception err)
            {
                // Failures from the setup steps or the save all end up here.
                return await DALTATOException.GetException(err, "");
            }
        }


    }
}

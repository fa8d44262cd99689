/*
 * Exposes HTTP endpoints for reading and saving signatures on new-employee requests, all backed by
 * INewEmployeesRequestSignatureService. Reads pass the id or search DTO to the service and wrap
 * the result with GetOk. SaveSignature sets the service's LogData (tagged with the signature
 * program code) and SendMailData before saving. Errors in each try block are turned into responses
 * by DALTATOException.GetException.
 */
using BLL.Workflow._IAppServices;
using BLL.Workflow._IAppServices.RecruitRequests;
using DAL.Workflow;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Models.Workflow;
using Models.Workflow.RecruitRequests.Dto;
using Newtonsoft.Json;
using SharedKernel.Global.Exceptions;
using SharedKernel.Global.Filters;
using SharedKernel.Global;
using DALTATO.ExtensionMethods.Paging;
using DALTATO.Integration;
using System;
using System.Threading.Tasks;
using Models.Workflow.RecruitRequests;
using System.Net;

namespace API.Workflow.Controllers.RecruitRequests
{
    public class NewEmplyeesRequestSignatureController : WorkflowBaseController
    {
        /// <summary>
        /// Shared by every action; SaveSignature assigns its LogData and SendMailData before each
        /// save.
        /// </summary>
        private readonly INewEmployeesRequestSignatureService _appServiceSignatures;

        public NewEmplyeesRequestSignatureController(INewEmployeesRequestSignatureService appServiceSignatures,
            IConfiguration configuration, IIntegrationManagerForCore integrationManager) : base(configuration, integrationManager)
        {
            _appServiceSignatures = appServiceSignatures;
        }

        [DALTATOAuthorizationAction]
        [HttpGet]
        [Route("GetSignatureById/{id}")]
        public async Task<IActionResult> GetSignatureById(int id)
        {
            try
            {
                var result = _appServiceSignatures.GetSignatureById(id);
                return GetOk(result);
            }
            catch (Exception ex)
            {
                var exception = await DALTATOException.GetException(ex, "");
                return exception;
            }
        }

        [DALTATOAuthorizationAction]
        [HttpGet]
        [Route("GetNewEmployeesRequestSignatures/{id}")]
        public async Task<IActionResult> GetNewEmployeesRequestSignatures(int id)
        {
            try
            {
                // This is the only awaited read; its service method is asynchronous, unlike
                // GetSignatureById and GetRequestByUser.
                var result = await _appServiceSignatures.GetNewEmployeesRequestSignature(id);
                return GetOk(result);
            }
            catch (Exception ex)
            {
                var exception = await DALTATOException.GetException(ex, "");
                return exception;
            }
        }

        [DALTATOAuthorizationAction]
        [HttpPost]
        [Route("GetRequestSignaturesByUser")]
        public async Task<IActionResult> GetRequestSignaturesByUser([FromBody] RequestSearchDto search)
        {
            try
            {
                // The route is GetRequestSignaturesByUser, but it calls the service's
                // GetRequestByUser and passes the search DTO through unchanged.
                var result = _appServiceSignatures.GetRequestByUser(search);
                return GetOk(result);
            }
            catch (Exception ex)
            {
                var exception = await DALTATOException.GetException(ex, "");
                return exception;
            }
        }

        [DALTATOAuthorizationAction]
        [HttpPost]
        [Route("SaveSignature")]
        public async Task<IActionResult> SaveSignature([FromBody] NewEmployeesRequestSignatureDto value)
        {
            try
            {
                // MarcoPOSizV5_Signature tags the log entry, where the request controller uses
                // MarcoPOSizV5 for its own writes.
                _appServiceSignatures.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, (int)Models.Global.Program.MarcoPOSizV5_Signature, WinUserName, IsAuditingDataEnabled);
                _appServiceSignatures.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                // Signer and signature time come from the request context and overwrite any values
                // sent in the body.
                value.UserCode = ActionBy;
                value.SignatureDate = ActionDate;
                _appServiceSignatures.SaveSignature(value);
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                var exception = await DALTATOException.GetException(ex, "");
                return exception;
            }
        }
    }
}

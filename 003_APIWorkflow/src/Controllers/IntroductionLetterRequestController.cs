/*
 * Exposes introduction-letter requests: search, detail and plain reads, create, edit, delete, an
 * email trigger after approval, and three lookup lists. Create and edit both go through
 * SaveIntroductionletterRequest. They differ only in which audit fields are stamped and in edit
 * forcing MasterRequestCode to the route id. Every write-style action assigns LogData and
 * SendMailData, tagged with the WfIntroductionletterRequest menu, just before the service call.
 * The lookup actions carry no authorization attribute and call the service synchronously.
 * Exceptions inside each try block become a response through the shared exception helper.
 */
using BLL.Workflow._IAppServices.AdministrativeRequests;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Models.Workflow;
using Models.Workflow.AdministrativeRequests.Dto;
using SharedKernel.Global.Filters;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using SharedKernel.Global;
using SharedKernel.Global.Dto;

namespace API.Workflow.Controllers
{
    public class IntroductionLetterRequestController : WorkflowBaseController
    {
        private readonly IIntroductionletterRequestAppService _appService;
        public IntroductionLetterRequestController(IIntroductionletterRequestAppService appService, IConfiguration configuration, DALTATO.Integration.IIntegrationManagerForCore integrationManager) : base(configuration, integrationManager)
        {
            _appService = appService;
        }


        [DALTATOAuthorizationAction]
        [HttpPost]
        [Route("SearchIntroductionletterRequest")]
        public async Task<IActionResult> SearchIntroductionletterRequest([FromBody] RequestSearchDto search)
        {
            try
            {
                // Synchronous search: the body DTO is handed to GetAll unchanged.
                var result = _appService.GetAll(search);
                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await SharedKernel.Global.Exceptions.DALTATOException.GetException(ex);
            }
        }
        [DALTATOAuthorizationAction]
        [HttpGet]
        [Route("GetDetails/{id}")]
        public async Task<IActionResult> GetDetails(int id)
        {
            try
            {
                // GetDetails is awaited, while GetWithOutSigById below is called synchronously.
                // Both receive the route id.
                var result = await _appService.GetDetails(id);

                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await SharedKernel.Global.Exceptions.DALTATOException.GetException(ex);
            }
        }
        [DALTATOAuthorizationAction]
        [HttpGet]
        [Route("GetWithOutSigById/{id}")]
        public async Task<IActionResult> GetWithOutSigById(int id)
        {
            try
            {
                var result = _appService.GetWithOutSigById(id);

                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await SharedKernel.Global.Exceptions.DALTATOException.GetException(ex);
            }
        }


        [DALTATOAuthorizationAction]
        [HttpGet("{id}")]
        public async Task<IActionResult> Get(int id)
        {
            try
            {
                var result = await _appService.GetById(id);
                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await SharedKernel.Global.Exceptions.DALTATOException.GetException(ex);
            }
        }


        [DALTATOAuthorizationAction]
        [HttpPut("{id}")]
        public async Task<IActionResult> Put(int id, WfIntroductionletterRequestSaveDto value)
        {
            // Stamps ActionBy and ActionDate with ModificationProperties, where Post uses
            // AllProperties for the same DTO type. This runs before the try block.
            value.SetEditAuditProperties(CreateModifyDto.CreateFactory(ActionBy, ActionDate, FillOptions.ModificationProperties));
            try
            {

                _appService.LogData = DAL.Workflow.HeaderData.CreateLogData(IPAddress, ActionBy, Models.Workflow.Enum.Menus.WfIntroductionletterRequest, WinUserName, IsAuditingDataEnabled);
                _appService.SendMailData = DAL.Workflow.HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                // The route id replaces any MasterRequestCode in the body. Apart from the audit
                // stamp, this is the only difference in input from Post.
                value.MasterRequestCode = id;
                value.IsFromMobile = IsFromMobile;
                // This is the same save call that Post makes, with IsFromMobile copied from the
                // base controller just before it.
                await _appService.SaveIntroductionletterRequest(value);
                return GetOk(System.Net.HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await SharedKernel.Global.Exceptions.DALTATOException.GetException(ex);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpPost]
        public async Task<IActionResult> Post([FromBody] WfIntroductionletterRequestSaveDto value)
        {
            value.SetAuditProperties(CreateModifyDto.CreateFactory(ActionBy, ActionDate, FillOptions.AllProperties), false);
            try
            {
                _appService.LogData = DAL.Workflow.HeaderData.CreateLogData(IPAddress, ActionBy, Models.Workflow.Enum.Menus.WfIntroductionletterRequest, WinUserName, IsAuditingDataEnabled);
                _appService.SendMailData = DAL.Workflow.HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                // No MasterRequestCode is set here, so a value sent in the body reaches the save
                // call unchanged. The response is a plain OK status, not the saved code.
                value.IsFromMobile = IsFromMobile;
                await _appService.SaveIntroductionletterRequest(value);
                return GetOk(System.Net.HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await SharedKernel.Global.Exceptions.DALTATOException.GetException(ex);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete(int id)
        {
            try
            {
                // Delete assigns both LogData and SendMailData, and passes ActionBy to Remove
                // along with the route id.
                _appService.LogData = DAL.Workflow.HeaderData.CreateLogData(IPAddress, ActionBy, Models.Workflow.Enum.Menus.WfIntroductionletterRequest, WinUserName, IsAuditingDataEnabled);
                _appService.SendMailData = DAL.Workflow.HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                await _appService.Remove(id, ActionBy);
                return GetOk(System.Net.HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await SharedKernel.Global.Exceptions.DALTATOException.GetException(ex);
            }
        }

        /// <summary>
        /// The route has no template, so id binds from the query string, and a missing value binds
        /// as 0. Sending the email is a separate call from saving, made with ActionBy.
        /// </summary>
        [DALTATOAuthorizationAction]
        [HttpGet]
        [Route("SendEmailAfterApprovingRequest")]
        public async Task<IActionResult> SendEmailAfterApprovingRequest(int id)
        {
            try
            {
                _appService.LogData = DAL.Workflow.HeaderData.CreateLogData(IPAddress, ActionBy, Models.Workflow.Enum.Menus.WfIntroductionletterRequest, WinUserName, IsAuditingDataEnabled);
                _appService.SendMailData = DAL.Workflow.HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
               await _appService.SendEmailAfterApprovingRequest(id, ActionBy);
                return GetOk(System.Net.HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await SharedKernel.Global.Exceptions.DALTATOException.GetException(ex);
            }
        }


        /// <summary>
        /// This lookup list for letter types has no authorization attribute and no await, so it
        /// runs synchronously.
        /// </summary>
        [HttpGet]
        [Route("GetletterTypes")]
        public async Task<IActionResult> GetletterTypes()
        {
            try
            {
                var result = _appService.GetletterTypes();

                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await SharedKernel.Global.Exceptions.DALTATOException.GetException(ex);
            }
        }

        /// <summary>
        /// This lookup list for letter authorities follows the same unauthorized, synchronous
        /// pattern.
        /// </summary>
        [HttpGet]
        [Route("GetLetterAuthorities")]
        public async Task<IActionResult> GetLetterAuthorities()
        {
            try
            {
                var result = _appService.GetLetterAuthorities();

                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await SharedKernel.Global.Exceptions.DALTATOException.GetException(ex);
            }
        }
        /// <summary>
        /// This lookup list for letter authentications follows the same unauthorized, synchronous
        /// pattern.
        /// </summary>
        [HttpGet]
        [Route("GetLetterAuthentications")]
        public async Task<IActionResult> GetLetterAuthentications()
        {
            try
            {
                var result = _appService.GetLetterAuthentications();

                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await SharedKernel.Global.Exceptions.DALTATOException.GetException(ex);
            }
        }
    }
}

/*
 * Exposes HTTP endpoints for change-section/department requests, each forwarding to the injected
 * application service and wrapping its result with GetOk. Write actions first stamp audit fields
 * on the DTO. They then assign LogData and SendMailData on the service instance, and only after
 * that call the service, because those properties are state the service holds between assignment
 * and the call. Any exception raised inside a try block is turned into a response by the shared
 * exception helper.
 */
using BLL.Workflow._IAppServices.AdministrativeRequests;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Models.Workflow;
using Models.Workflow.AdministrativeRequests.Dto;
using SharedKernel.Global.Filters;
using System;
using System.Threading.Tasks;
using DALTATO.ApiCoreBase;
using SharedKernel.Global;
using SharedKernel.Global.Dto;

namespace API.Workflow.Controllers
{
    public class ChangeSectionDepartRequestController : DALTATOControllerBaseController
    {
        /// <summary>
        /// Application service for this request type; the write actions assign LogData, and for add
        /// and edit also SendMailData, on it before each call.
        /// </summary>
        private readonly IChangeSectionDepartRequestAppService _appService;
        public ChangeSectionDepartRequestController(IChangeSectionDepartRequestAppService appService, IConfiguration configuration, DALTATO.Integration.IIntegrationManagerForCore integrationManager) : base(configuration, integrationManager)
        {
            _appService = appService;
        }

        /// <summary>
        /// This parameterless GET carries no authorization attribute, calls no service and always
        /// answers with the fixed value 1.
        /// </summary>
        [HttpGetAttribute]
        public IActionResult GetChangeSectionDepartRequest()
        {
            return GetOk(1);
        }

        [DALTATOAuthorizationAction]
        [HttpPost]
        [Route("SearchChangeSectionDepartRequest")]
        public async Task<IActionResult> SearchChangeSectionDepartRequest([FromBody] RequestSearchDto search)
        {
            try
            {
                // GetAll is called synchronously, and the search DTO from the body is passed
                // through unchanged.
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
                // GetDetails and GetWithOutSigById below are both called without await, and the
                // route id goes straight to the service.
                var result = _appService.GetDetails(id);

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
                var result = _appService.GetById(id);
                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await SharedKernel.Global.Exceptions.DALTATOException.GetException(ex);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpPut("{id}")]
        public async Task<IActionResult> Put(int id, WfChangeSectionDepartRequestSaveDto value)
        {
            // Stamps the caller's ActionBy and ActionDate using
            // FillOptions.ModificationProperties, where Post uses AllProperties. This runs before
            // the try block.
            value.SetEditAuditProperties(CreateModifyDto.CreateFactory(ActionBy, ActionDate, FillOptions.ModificationProperties));
            try
            {
                // LogData records this menu's Menus value, the caller's IP, user and Windows user
                // name, and the auditing switch. It and SendMailData must be in place before Edit
                // runs.
                _appService.LogData = DAL.Workflow.HeaderData.CreateLogData(IPAddress, ActionBy, Models.Workflow.Enum.Menus.WfChangeSectionDepartRequest3, WinUserName, IsAuditingDataEnabled);
                _appService.SendMailData = DAL.Workflow.HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                // The route id replaces any MasterRequestCode sent in the body, so the URL decides
                // which request is edited. The out value from Edit is discarded.
                value.MasterRequestCode = id;
                value.IsFromMobile = IsFromMobile;
                _appService.Edit(value, out _);
                return GetOk(System.Net.HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await SharedKernel.Global.Exceptions.DALTATOException.GetException(ex);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpPost]
        public async Task<IActionResult> Post([FromBody] WfChangeSectionDepartRequestSaveDto value)
        {
            value.SetAuditProperties(CreateModifyDto.CreateFactory(ActionBy, ActionDate, FillOptions.AllProperties), false);
            try
            {
                _appService.LogData = DAL.Workflow.HeaderData.CreateLogData(IPAddress, ActionBy, Models.Workflow.Enum.Menus.WfChangeSectionDepartRequest3, WinUserName, IsAuditingDataEnabled);
                _appService.SendMailData = DAL.Workflow.HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                value.IsFromMobile = IsFromMobile;
                // Add returns mail addresses through its out parameter. The request code for the
                // response is read back from value after the call.
                _appService.Add(value, out var lstMailAddresses);
                MasterRequestPostResponseDto output = new MasterRequestPostResponseDto();
                // GetValueOrDefault turns a null MasterRequestCode into 0, so a null code comes
                // back in the response as 0.
                output.MasterRequestCode = value.MasterRequestCode.GetValueOrDefault();
                output.lstMailAddresses = lstMailAddresses;

                return GetOk(output);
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
                // Only LogData is assigned before removal, and SendMailData keeps whatever the
                // service already held. ActionBy is passed to Remove along with the id.
                _appService.LogData = DAL.Workflow.HeaderData.CreateLogData(IPAddress, ActionBy, Models.Workflow.Enum.Menus.WfChangeSectionDepartRequest3, WinUserName, IsAuditingDataEnabled);
                await _appService.Remove(id, ActionBy);
                return GetOk(System.Net.HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await SharedKernel.Global.Exceptions.DALTATOException.GetException(ex);
            }
        }



    }
}

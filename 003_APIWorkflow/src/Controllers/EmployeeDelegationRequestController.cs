/*
 * Handles employee delegation requests stored as master requests. Get and Post work on
 * WfMasterRequestDto directly. The delegation-based endpoints first resolve a delegation id to a
 * master request code through GetMasterRequestCodeByDelegationId, then read, list signatures for,
 * or remove that master request. Signature lists come from a second service. Write actions assign
 * LogData, and SendMailData when adding, on the request service before calling it, using the
 * MenuCode supplied by the base controller.
 */
using BLL.Workflow._IAppServices;
using BLL.Workflow._IAppServices.AdministrativeRequests;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Models.Workflow;
using SharedKernel.Global.Filters;
using System;
using System.Threading.Tasks;
using SharedKernel.Global;
using SharedKernel.Global.Dto;

namespace API.Workflow.Controllers
{
    public class EmployeeDelegationRequestController : WorkflowBaseController
    {
        private readonly IEmployeeDelegationRequestAppService _appService;
        /// <summary>
        /// The second service is used only to list signatures once a delegation has been resolved
        /// to a master request code.
        /// </summary>
        private readonly IMasterRequestsSignatureAppService _appServiceSignature;
        public EmployeeDelegationRequestController(IEmployeeDelegationRequestAppService appService, IMasterRequestsSignatureAppService appServiceSignature, IConfiguration configuration, DALTATO.Integration.IIntegrationManagerForCore integrationManager) : base(configuration, integrationManager)
        {
            _appService = appService;
            _appServiceSignature = appServiceSignature;

        }
        [DALTATOAuthorizationAction]
        [HttpGet("{id}")]
        public async Task<IActionResult> Get(int id)
        {
            try
            {
                WfMasterRequestDto result = await _appService.GetById(id);
                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await SharedKernel.Global.Exceptions.DALTATOException.GetException(ex);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpPost]
        public async Task<IActionResult> Post([FromBody] WfMasterRequestDto value)
        {
            // All audit properties are filled from the caller and the request time, before the try
            // block.
            value.SetAuditProperties(CreateModifyDto.CreateFactory(ActionBy, ActionDate, FillOptions.AllProperties), false);
            try
            {
                // MenuCode comes from the base controller rather than from a fixed Menus value.
                _appService.LogData = DAL.Workflow.HeaderData.CreateLogData(IPAddress, ActionBy, MenuCode, WinUserName, IsAuditingDataEnabled);
                _appService.SendMailData = DAL.Workflow.HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                await _appService.Add(value);
                return GetOk(System.Net.HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await SharedKernel.Global.Exceptions.DALTATOException.GetException(ex);
            }
        }

        /// <summary>
        /// This action has no authorization attribute, and delegationId binds from the query
        /// string.
        /// </summary>
        [HttpGet]
        [Route("GetMasterRequestsSigsByDelegationId")]
        public async Task<IActionResult> GetMasterRequestsSigsByDelegationId(int delegationId)
        {
            try
            {
                // This is a two-step lookup: the resolved master request code, not the delegation
                // id, keys the signature query. The false flag is passed unchanged to the
                // signature service.
                int masterReqCode = _appService.GetMasterRequestCodeByDelegationId(delegationId);
                var result = await _appServiceSignature.GetMasterRequestsSignatures(masterReqCode, false);


                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await SharedKernel.Global.Exceptions.DALTATOException.GetException(ex);
            }
        }
        /// <summary>
        /// This action also has no authorization attribute. It resolves the delegation to its
        /// master request and returns the same DTO type as Get.
        /// </summary>
        [HttpGet]
        [Route("GetMasterRequestByDelegationId/{id}")]
        public async Task<IActionResult> GetMasterRequestByDelegationId(int id)
        {
            try
            {
                int masterReqCode = _appService.GetMasterRequestCodeByDelegationId(id);
                WfMasterRequestDto result = await _appService.GetById(masterReqCode);
                return GetOk(result);
            }
            catch (Exception ex)
            {
                return await SharedKernel.Global.Exceptions.DALTATOException.GetException(ex);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpDelete("DeleteRequestByDelegationId/{id}")]
        public async Task<IActionResult> DeleteRequestByDelegationId(int id)
        {

            try
            {
                _appService.LogData = DAL.Workflow.HeaderData.CreateLogData(IPAddress, ActionBy, MenuCode, WinUserName, IsAuditingDataEnabled);
                // Remove acts on the resolved master request code, not on the delegation id from
                // the route. Only LogData is assigned for this action.
                int masterReqCode = _appService.GetMasterRequestCodeByDelegationId(id);
                await _appService.Remove(masterReqCode, ActionBy);
                return GetOk(System.Net.HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await SharedKernel.Global.Exceptions.DALTATOException.GetException(ex);
            }
        }
    }
}

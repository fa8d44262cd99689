/*
 * Exposes HTTP endpoints for manpower budget requests and forwards each one to
 * IManpowerBudgetRequestAppService, wrapping the result with GetOk. Add and edit first stamp audit
 * fields on the save DTO. They then load LogData and SendMailData into the service and copy
 * IsFromMobile before making the awaited call. Logging in the write actions uses the literal menu
 * code 1089 instead of the inherited MenuCode. Exceptions raised in the try blocks are converted
 * to responses by DALTATOException.GetException.
 */
using System;
using System.Net;
using System.Threading.Tasks;
using BLL.Workflow;
using BLL.Workflow._IAppServices;
using BLL.Workflow._IAppServices.RecruitRequests;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Models.Workflow;
using Models.Workflow.RecruitRequests.Dto;
using SharedKernel.Global.Exceptions;
using SharedKernel.Global.Filters;
using DALTATO.ExtensionMethods.Paging;
using DALTATO.Integration;
using static SharedKernel.Global.Dto.CreateModifyDto;
using DAL.Workflow;
using SharedKernel.Global;
using SharedKernel.Global.Dto;

namespace API.Workflow.Controllers.RecruitRequests
{
    public class ManpowerBudgetRequestController : WorkflowBaseController
    {
        private readonly IManpowerBudgetRequestAppService _appService;
        public ManpowerBudgetRequestController(IManpowerBudgetRequestAppService appService, IConfiguration configuration,
            IIntegrationManagerForCore integrationManager)
            : base(configuration, integrationManager)
        {
            _appService = appService;
        }

        /// <summary>
        /// Returns the constant 1 without touching the service, and has no authorization attribute.
        /// </summary>
        [HttpGet]
        public IActionResult GetManpowerBudgetRequest()
        {
            return GetOk(1);
        }

        [DALTATOAuthorizationAction]
        [HttpPost]
        [Route("GetManpowerBudgetRequestSearch")]
        public async Task<IActionResult> GetManpowerBudgetRequestSearch([FromBody] RequestSearchDto search)
        {
            try
            {
                // GetAll runs synchronously; the action is async only because the catch block
                // awaits GetException.
                PagingResult<ManpowerBudgetRequestOutPutGridDto> response = _appService.GetAll(search);
                return GetOk(response);
            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpGet]
        [Route("GetDetails/{id}")]
        public async Task<IActionResult> GetDetails(int id)
        {
            try
            {
                // Unlike the hire-candidate controller, the detail and lookup actions here return
                // WfMasterRequestDto.
                WfMasterRequestDto request = await _appService.GetDetails(id);
                return GetOk(request);
            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpGet]
        [Route("GetWithOutSigById/{id}")]
        public async Task<IActionResult> GetWithOutSigById(int id)
        {
            try
            {
                // This call is synchronous, even though the action carries
                // DALTATOAuthorizationAction like the other reads.
                WfMasterRequestDto request = _appService.GetWithOutSigById(id);
                return GetOk(request);
            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }
        [DALTATOAuthorizationAction]
        [HttpGet("{id}")]
        public async Task<IActionResult> Get(int id)
        {
            try
            {
                WfMasterRequestDto request = await _appService.GetById(id);
                return GetOk(request);

            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpPut("{id}")]
        public async Task<IActionResult> Put(int id, WfManpowerBudgetRequestSaveDto value)
        {

            // Audit stamping happens before the try block, so it runs before any service state is
            // set.
            value.SetEditAuditProperties(CreateFactory(ActionBy, ActionDate, FillOptions.ModificationProperties));
            try
            {
                 // The fixed 1089 puts every edit's log entry under the same menu code, whatever
                 // MenuCode the caller has.
                 _appService.LogData = DAL.Workflow.HeaderData.CreateLogData(IPAddress, ActionBy, 1089, WinUserName,IsAuditingDataEnabled);
                 _appService.SendMailData = DAL.Workflow.HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                
                 // The route id overrides the body's MasterRequestCode, and the inherited
                 // IsFromMobile overwrites any value the client sent.
                 value.MasterRequestCode = id;
                 value.IsFromMobile = IsFromMobile;

                 await _appService.Edit(value);
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpPost]
        public async Task<IActionResult> Post([FromBody] WfManpowerBudgetRequestSaveDto value)
        {

            // Creation audit fields come from ActionBy and ActionDate and are applied before the
            // service call.
            value.SetAuditProperties(CreateFactory(ActionBy, ActionDate, FillOptions.CreationProperties), false);
            try
            {
                _appService.LogData = DAL.Workflow.HeaderData.CreateLogData(IPAddress, ActionBy, 1089, WinUserName, IsAuditingDataEnabled);
                _appService.SendMailData = DAL.Workflow.HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                // IsFromMobile is taken from the controller, not from the posted body.
                value.IsFromMobile = IsFromMobile;
                await _appService.Add(value);
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }


        [DALTATOAuthorizationAction]
        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete(int id)
        {
            try
            {
                _appService.LogData = DAL.Workflow.HeaderData.CreateLogData(IPAddress, ActionBy, 1089, WinUserName, IsAuditingDataEnabled);
                // Unlike hire-candidate delete, this delete also sets SendMailData before calling
                // Remove.
                _appService.SendMailData = DAL.Workflow.HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                await _appService.Remove(id, ActionBy);
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }

        [HttpGet]
        [Route("GetPositionBudgetBySection")]
        public async Task<IActionResult> GetPositionBudget(string sectionCode,int? masterRequestCode)
        {
            try
            {
                // GetPositionBudgetDetails is synchronous, and its result is returned as-is.
                var response = _appService.GetPositionBudgetDetails(sectionCode, masterRequestCode);
                return GetOk(response);
            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }

    }
}

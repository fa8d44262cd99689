/*
 * Exposes permission requests over HTTP: search, detail reads, create, update, list save, delete,
 * cancel, a budget check and a lookup of permission types. Each action hands its work to the
 * injected app service and wraps the outcome with GetOk. The caller's identity (ActionBy),
 * timestamp (ActionDate) and header flags come from WorkflowBaseController. Every write action
 * first assigns LogData and SendMailData on the service, so both are in place before the save,
 * remove or cancel call runs. Any exception is turned into the response by
 * DALTATOException.GetException.
 */
using BLL.Workflow._IAppServices.AttendanceRequests;
using DAL.Workflow;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using SharedKernel.Global.Exceptions;
using SharedKernel.Global.Filters;
using DALTATO.ExtensionMethods.Paging;
using DALTATO.Integration;
using Models.Workflow;
using Models.Workflow.AttendanceRequests.Dto;
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;
using SharedKernel.Global;
using SharedKernel.Global.Dto;

namespace API.Workflow.Controllers
{
    [ApiController]
    public class PermissionRequestController : WorkflowBaseController
    {
        /// <summary>
        /// The service every action delegates to. Write actions also set its LogData and
        /// SendMailData properties before calling it.
        /// </summary>
        private readonly IPermissionRequestAppService _appService;

        /// <summary>
        /// Configuration and the integration manager go straight to WorkflowBaseController; only
        /// the app service is kept by this class.
        /// </summary>
        public PermissionRequestController(IPermissionRequestAppService appService, IConfiguration configuration, IIntegrationManagerForCore integrationManager)
            : base(configuration, integrationManager)
        {
            _appService = appService;
        }

        /// <summary>
        /// GetPermissionRequest
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        public IActionResult GetPermissionRequest()
        {
            // Returns the constant 1 through GetOk and never touches the service.
            return GetOk(1);
        }

        /// <summary>
        /// SearchPermissionRequest
        /// </summary>
        /// <param name="search"></param>
        /// <returns></returns>
        [DALTATOAuthorizationAction]
        [HttpPost, Route("SearchPermissionRequest")]
        public async Task<IActionResult> SearchPermissionRequest([FromBody] RequestSearchDto search)
        {
            try
            {

                // Any SrchUserId sent by the client is replaced with the caller's ActionBy before
                // the search runs.
                search.SrchUserId = ActionBy;
                // The service returns one page of grid rows wrapped in a PagingResult.
                PagingResult<PermissionRequestGridDto> val = await _appService.GetAll(search);
                return GetOk(val);
            }
            catch (Exception ex)
            {
                // Every action ends with this same catch: the exception goes to
                // DALTATOException.GetException, and the response it builds is returned in place
                // of GetOk.
                return await DALTATOException.GetException(ex);
            }
        }

        /// <summary>
        /// The same id yields one of two response shapes, chosen by IsFromMobile.
        /// </summary>
        [DALTATOAuthorizationAction]
        [HttpGet, Route("GetDetails/{id}")]
        public async Task<IActionResult> GetDetails(long id)
        {
            try
            {

                //في حال طلب الجوال يتم استدعاء النسخة القديمة منها التي تجلب فقط البيانات
                if (IsFromMobile)
                {
                    PermissionRequestDetailsDto val = await _appService.GetDetails(id);
                    return GetOk(val);
                }

                // Other callers get the result of GetDetailsNavigation, which is a different type
                // from the mobile PermissionRequestDetailsDto.
                var val2 = await _appService.GetDetailsNavigation(id);
                return GetOk(val2);
            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }

        /// <summary>
        /// Get
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [DALTATOAuthorizationAction]
        [HttpGet("{id}")]
        public async Task<IActionResult> Get(long id)
        {
            try
            {
                PermissionRequestDto val = await _appService.GetById(id);
                return GetOk(val);
            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }

        /// <summary>
        /// Put
        /// </summary>
        /// <param name="id"></param>
        /// <param name="value"></param>
        [DALTATOAuthorizationAction]
        [HttpPut("{id}")]
        public async Task<IActionResult> Put(long id, PermissionRequestDto value)
        {
            // The modification audit fields are stamped with ActionBy and ActionDate outside the
            // try block, so an exception raised here is not passed to DALTATOException.
            value.SetEditAuditProperties(CreateModifyDto.CreateFactory(ActionBy, ActionDate, FillOptions.ModificationProperties));
            try
            {
                // LogData combines the client IP, ActionBy, the fixed value 36, WinUserName and
                // the auditing flag. Every write action in this controller builds it the same way.
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy,
                    36,
                    WinUserName, IsAuditingDataEnabled);
                // Mail behaviour for the save follows the IsSendMail and IsGeneralPassword values
                // provided by the base controller.
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);

                // The route id overwrites any PermissionRequestId in the body, and the same id is
                // passed to SavePermissionRequest. For PUT /5, both values are 5 whatever the body
                // says.
                value.PermissionRequestId = id;
                await _appService.SavePermissionRequest(value, id);

                // The body of the response is the HttpStatusCode.OK value itself, wrapped by
                // GetOk.
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpPost]
        public async Task<IActionResult> Post([FromBody] PermissionRequestDto value)
        {
            // Creation audit fields are stamped instead of modification fields, again before the
            // try block.
            value.SetAuditProperties(CreateModifyDto.CreateFactory(ActionBy, ActionDate, FillOptions.CreationProperties));

            try
            {
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy,
                    36,
                    WinUserName, IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);

                // Post passes 0 as the second argument in the position where Put passes the route
                // id.
                await _appService.SavePermissionRequest(value, 0);

                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }


        /// <summary>
        /// Save List of PermissionRequest
        /// </summary>
        /// <param name="value"></param>
        [DALTATOAuthorizationAction]
        [HttpPost, Route("PostListPermissionRequest")]
        public async Task<IActionResult> PostListPermissionRequest([FromBody] List<PermissionRequestDto> value)
        {
            try
            {
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy,
                    36,
                    WinUserName, IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);

                // The list goes to the service unchanged; unlike Post and Put, the controller
                // stamps no audit properties on the items.
                await _appService.SaveListPermissionRequest(value);

                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }

        /// <summary>
        /// Delete
        /// </summary>
        /// <param name="id"></param>

        [DALTATOAuthorizationAction]
        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete(long id)
        {
            try
            {
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy,
                    36,
                    WinUserName, IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);

                // ActionBy goes with the id, so the service receives who requested the removal.
                await _appService.Remove(id, ActionBy);

                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }

        /// <summary>
        /// CancelRequest
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [DALTATOAuthorizationAction]
        [HttpPost, Route("CancelRequest")]
        public async Task<IActionResult> CancelRequest(long id)
        {
            try
            {
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy,
                    36,
                    WinUserName, IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                // id has no route template and no FromBody, so under ApiController it binds from
                // the query string, for example CancelRequest?id=7. ActionBy and ActionDate are
                // passed with it.
                _appService.CancelRequest(id, ActionBy, ActionDate);

                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }

        [HttpGet, Route("GetDetailsForSaveNavigation/{id}")]
        public async Task<IActionResult> GetDetailsForSaveNavigation(long id)
        {
            try
            {
                // Returns the PermissionCustomDetailDto that the service builds for the save
                // navigation of this id.
                PermissionCustomDetailDto val = await _appService.GetDetailsForSaveNavigation(id);
                return GetOk(val);
            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }

        [HttpGet, Route("GetDetailsWithEmployeeINfoNavigation/{id}")]
        public async Task<IActionResult> GetDetailsWithEmployeeINfoNavigation(long id)
        {
            try
            {
                // Returns the request detail combined with employee information, as
                // PermissionReqDetailEmpInfoDto.
                PermissionReqDetailEmpInfoDto val = await _appService.GetDetailsWithEmployeeINfoNavigation(id);
                return GetOk(val);
            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }

        [HttpPost, Route("PermissionRequestIsOverloadBudget")]
        public async Task<IActionResult> PermissionRequestIsOverloadBudget([FromBody] PermissionRequestDto value)
        {
            try
            {
                // The posted DTO goes to the budget check, and the check's result is returned as
                // the response body without further processing.
                var result = _appService.CheckPermissionRequestIsOverloadBudget(value);

                return GetOk(result);

            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }

        [HttpGet, Route("GetTimePermissionsTypeEffectInAppraisal")]
        public async Task<IActionResult> GetTimePermissionsTypeEffectInAppraisal()
        {
            try
            {
                // Takes no input; the service supplies the list of time permission types that have
                // an effect in appraisal.
                var result = _appService.GetTimePermissionsTypeEffectInAppraisal();
                
                return GetOk(result);

            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }

    }

}

/*
 * Exposes HTTP endpoints for overtime symphony-hours requests and forwards every call to the
 * injected IOverTimeSymphonyRequestAppService. The caller's identity (ActionBy, ActionDate,
 * IPAddress, WinUserName) and feature flags come from WorkflowBaseController. Read actions pass
 * the id or filter straight through and wrap the result with GetOk. Write actions first stamp
 * audit fields on the DTO, then set LogData and, where mail may be sent, SendMailData on the
 * service instance, and only then call the service, so those properties are in place when the call
 * runs.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using BLL.Workflow._IAppServices.AdministrativeRequests;
using SharedKernel.Global.Filters;
using DAL.Workflow;
using System.Net;
using SharedKernel.Global.Exceptions;
using Microsoft.Extensions.Configuration;
using DALTATO.Integration;
using Models.Workflow.AdministrativeRequests.Dto;
using SharedKernel.Global;
using SharedKernel.Global.Dto;

namespace API.Workflow.Controllers
{
    /// <summary>
    /// طلب عمل إضافي ساعات سمفونية
    /// </summary>
    [ApiController]
    public class OverTimeSymphonyRequestController : WorkflowBaseController
    {
        /// <summary>
        /// Single service used by every action; its LogData and SendMailData properties are
        /// assigned per request before the write methods are called.
        /// </summary>
        private readonly IOverTimeSymphonyRequestAppService _appService;
        public OverTimeSymphonyRequestController(IOverTimeSymphonyRequestAppService appService, IConfiguration configuration, IIntegrationManagerForCore integrationManager) : base(configuration, integrationManager)
        {
            _appService = appService;
        }


        /// <summary>
        /// البحث في طلبات العمل الإضافي الحالية
        /// </summary>
        /// <param name="search"></param>
        [HttpPost]
        [Route("SearchOverTimeSymphonyRequest")]
        [DALTATOAuthorizationAction]
        public async Task<IActionResult> SearchOverTimeSymphonyRequest([FromBody] Models.Workflow.RequestSearchDto search)
        {
            // Every action follows this shape: anything thrown inside the try is caught and turned
            // into the response by DALTATOException.GetException, with an empty string as the
            // second argument.
            try
            {
                // The user id is overwritten with the caller's ActionBy, so any SrchUserId sent by
                // the client is ignored and the search always runs for the current user.
                search.SrchUserId = ActionBy;
                var result = await _appService.GetAllSearch(search);
                return GetOk(result);
            }
            catch (Exception ex) { return await DALTATOException.GetException(ex, ""); }
        }

        /// <summary>
        /// جلب تفاصيل الطلب ( للعرض فقط )
        /// </summary>
        /// <param name="id"></param>
        [HttpGet]
        [Route("GetDetails/{id}")]
        [DALTATOAuthorizationAction]
        public async Task<IActionResult> GetDetails(long id)
        {
            try
            {
                // GetDetails calls the service's detail query, while Get below calls GetById; both
                // take the same long id.
                var response = await _appService.GetDetails(id);
                return GetOk(response);
            }
            catch (Exception ex) { return await DALTATOException.GetException(ex, ""); }
        }

        [DALTATOAuthorizationAction]
        [HttpGet("{id}")]
        public async Task<IActionResult> Get(long id)
        {
            try
            {
                var response = await _appService.GetById(id);
                return GetOk(response);
            }
            catch (Exception ex) { return await DALTATOException.GetException(ex, ""); }
        }


        [DALTATOAuthorizationAction]
        [HttpPut("{id}")]
        public async Task<IActionResult> Put(long id, OverTimeSymphonyRequestDto value)
        {
            // Stamps the caller and time onto the DTO; FillOptions.ModificationProperties selects
            // the modify fields, where Post uses CreationProperties.
            value.SetEditAuditProperties(CreateModifyDto.CreateFactory(ActionBy, ActionDate, FillOptions.ModificationProperties));
            try
            {
                //باراميرات استخدام نظام اللوج والأوديت
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, Models.Workflow.Workflow.eLogTableType.OverTimeSymphonyRequest, WinUserName, IsAuditingDataEnabled);

                //باراميتر استخدام الرسائل الإلكترونية ومستقبلها
                _appService.SendMailData = DAL.Workflow.HeaderData.SendMailData(IsSendMail, IsGeneralPassword);

                // The route id replaces any OverTimeRequestId sent in the body, so the DTO and the
                // id argument of the save call always agree.
                value.OverTimeRequestId = id;
                // Same save method as Post; here it receives the route id, whereas Post passes 0.
                await _appService.SaveOverTimeSymphonyRequest(value, id);

                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex) { return await DALTATOException.GetException(ex, ""); }
        }



        [DALTATOAuthorizationAction]
        [HttpPost]
        public async Task<IActionResult> Post([FromBody] OverTimeSymphonyRequestDto value)
        {
            // Fills the creation audit fields from the current caller and time before the request
            // reaches the service.
            value.SetAuditProperties(CreateModifyDto.CreateFactory(ActionBy, ActionDate, FillOptions.CreationProperties));
            try
            {
                //باراميرات استخدام نظام اللوج والأوديت
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, Models.Workflow.Workflow.eLogTableType.OverTimeSymphonyRequest, WinUserName, IsAuditingDataEnabled);

                //باراميتر استخدام الرسائل الإلكترونية ومستقبلها
                _appService.SendMailData = DAL.Workflow.HeaderData.SendMailData(IsSendMail, IsGeneralPassword);

                // Passes 0 as the id where Put passes the route id; unlike Put, the DTO's own
                // OverTimeRequestId is left as the client sent it.
                await _appService.SaveOverTimeSymphonyRequest(value, (long)0);

                // Write actions return the HttpStatusCode.OK value itself as the payload through
                // GetOk, not the saved request.
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex) { return await DALTATOException.GetException(ex, ""); }
        }

        [DALTATOAuthorizationAction]
        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete(long id)
        {
            try
            {
                // Removal sets log data only; unlike Post, Put and CancelRequest, no SendMailData
                // is assigned before the call.
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, Models.Workflow.Workflow.eLogTableType.OverTimeSymphonyRequest, WinUserName, IsAuditingDataEnabled);
                _appService.Remove(id, ActionBy);
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex) { return await DALTATOException.GetException(ex, ""); }
        }


        [DALTATOAuthorizationAction]
        [HttpPost]
        [Route("CancelRequest")]
        public async Task<IActionResult> CancelRequest(long id)
        {
            try
            {
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, Models.Workflow.Workflow.eLogTableType.OverTimeSymphonyRequest, WinUserName, IsAuditingDataEnabled);

                //باراميتر استخدام الرسائل الإلكترونية ومستقبلها
                _appService.SendMailData = DAL.Workflow.HeaderData.SendMailData(IsSendMail, IsGeneralPassword);

                // The id binds from the query string rather than the body, since it is a simple
                // type on an ApiController; cancelling also passes the caller and the request
                // time.
                _appService.CancelRequest(id, ActionBy, ActionDate);
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex) { return await DALTATOException.GetException(ex, ""); }
        }



        [DALTATOAuthorizationAction]
        [HttpGet]
        [Route("GetDetailsForSign")]
        public async Task<IActionResult> GetDetailsForSign(long id)
        {
            try
            {
                // Returns the service's GetCustomDetailsForSign result for the given id, which
                // binds from the query string.
                var response = await _appService.GetCustomDetailsForSign(id);
                return GetOk(response);
            }
            catch (Exception ex) { return await DALTATOException.GetException(ex, ""); }
        }



        [HttpGet]
        [Route("GetForSave")]
        [DALTATOAuthorizationAction]
        public async Task<IActionResult> GetForSave(long? id)
        {
            try
            {
                // id is nullable, so this can be called with no id at all; the current user is
                // always passed alongside it.
                var response = await _appService.GetForSave(id, ActionBy);
                return GetOk(response);
            }
            catch (Exception ex) { return await DALTATOException.GetException(ex, ""); }
        }

        [HttpGet]
        [Route("GetForAdd")]
        [DALTATOAuthorizationAction]
        public async Task<IActionResult> GetForAdd(long? id)
        {
            try
            {
                // Same inputs as GetForSave, with the nullable id and the current user, but served
                // by the service's GetForAdd.
                var response = await _appService.GetForAdd(id, ActionBy);
                return GetOk(response);
            }
            catch (Exception ex) { return await DALTATOException.GetException(ex, ""); }
        }

        [HttpGet]
        [Route("GetOvertimeTypeByCode")]
        public async Task<IActionResult> GetOvertimeTypeByCode(int id)
        {
            try
            {
                // The service method is called synchronously and its result returned directly; the
                // async signature only serves the awaited error path in the catch.
                var response = _appService.GetOvertimeTypeByCode(id);
                return GetOk(response);
            }
            catch (Exception ex) { return await DALTATOException.GetException(ex, ""); }
        }

        [HttpGet]
        [Route("GetAllByOverTimeSymphonyRequestId/{id}")]
        public async Task<IActionResult> GetAllByOverTimeSymphonyRequestId(long id)
        {
            try
            {
                // The signatures for the overtime request with this id are fetched through
                // GetAllSignaturesByOverTimeRequestId.
                var response = await _appService.GetAllSignaturesByOverTimeRequestId(id);
                return GetOk(response);
            }
            catch (Exception ex) { return await DALTATOException.GetException(ex, ""); }
        }

        [HttpGet]
        [Route("GetOvertimeTypebyEmpCodeAndOverTimeDate")]
        public async Task<IActionResult> GetOvertimeTypebyEmpCodeAndOverTimeDate(int? employeeCode, DateTime? overtimeDate)
        {
            try
            {
                // Both query values are optional; a null employeeCode or overtimeDate is passed to
                // the service unchanged.
                var response = _appService.GetOvertimeType(employeeCode, overtimeDate);
                return GetOk(response);
            }
            catch (Exception ex) { return await DALTATOException.GetException(ex, ""); }
        }

        [HttpGet]
        [Route("GetBudgetDetailsBysectionCode")]
        public async Task<IActionResult> GetBudgetDetailsBysectionCode(string sectionCode)
        {
            try
            {
                // sectionCode is passed exactly as received from the query string, including null
                // or empty values.
                var response = _appService.GetBudgetDetailsBysectionCode(sectionCode);
                return GetOk(response);
            }
            catch (Exception ex) { return await DALTATOException.GetException(ex, ""); }
        }

        [DALTATOAuthorizationAction]
        [HttpGet]
        [Route("GetEmployeeBasicSalary")]
        public async Task<IActionResult> GetEmployeeBasicSalary(int employeeCode)
        {
            try
            {
                // The employee code comes from the query string; the service result is returned as
                // is.
                var response = _appService.GetEmployeeBasicSalary(employeeCode);
                return GetOk(response);
            }
            catch (Exception ex) { return await DALTATOException.GetException(ex, ""); }
        }
    }
}

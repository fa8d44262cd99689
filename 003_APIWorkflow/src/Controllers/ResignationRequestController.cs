/*
 * Serves resignation requests over HTTP through the resignation app service, with one
 * vacation-balance lookup going to the shared workflow service instead. Adds and edits both go
 * through SaveResignationRequest: Put passes the route id and Post passes 0. Before any write,
 * cancel or delete, the action stamps audit data where relevant and sets the service's LogData and
 * SendMailData from header values. GetDetails chooses a different service method for mobile
 * callers than for others. Every action wraps its work in a catch that turns any exception into a
 * response through DALTATOException.GetException.
 */
using API.Workflow.Filters;
using BLL.Workflow._IAppServices;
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
using SharedKernel.Global;
using SharedKernel.Global.Dto;

namespace API.Workflow.Controllers
{
    /// <summary>
    /// With [ApiController], Put's unannotated DTO is bound from the request body, simple
    /// parameters such as CancelRequest's id come from the query string, and invalid model state
    /// gets an automatic 400 before the action body runs.
    /// </summary>
    [ApiController]
    public class ResignationRequestController : WorkflowBaseController
    {
        /// <summary>
        /// Handles every resignation-specific call; its LogData and SendMailData are set per write
        /// just before the service call that uses them.
        /// </summary>
        private readonly IResignationRequestAppService _appService;
        /// <summary>
        /// Used only by GetEmployeeVacationBalanceForResignation; every other action goes to the
        /// resignation service.
        /// </summary>
        private readonly IWfCommonAppService _wfCommonAppService;

        public ResignationRequestController(IResignationRequestAppService appService, IWfCommonAppService wfCommonAppService, IConfiguration configuration, IIntegrationManagerForCore integrationManager) : base(configuration, integrationManager)
        {
            _appService = appService;
            _wfCommonAppService = wfCommonAppService;
        }

        /// <summary>
        /// Search for the resignation requests using custom criteria
        /// </summary>
        /// <param name="search">the search criteria</param>
        [DALTATOAuthorizationAction]
        [HttpPost, Route("SearchResignationRequest")]
        public async Task<IActionResult> SearchResignationRequest([FromBody] RequestSearchDto search)
        {
            try
            {
                // The criteria are forwarded unchanged; this action adds no filtering of its own.
                var result = _appService.GetAll(search);
                return GetOk(result);
            }
            catch (Exception err)
            {
                return await DALTATOException.GetException(err, "");
            }
        }


        /// <summary>
        /// Returns the spontaneous resignation request details by request Id
        /// </summary>
        [DALTATOAuthorizationAction]
        [HttpGet, Route("GetDetails/{id}")]
        public async Task<IActionResult> GetDetails(int id)
        {
            try
            {
                // Mobile callers get the GetDetails shape and all others get GetDetailsNavigation;
                // both receive ActionBy along with the id.
                if (IsFromMobile)
                {
                    var result = await _appService.GetDetails(id, ActionBy);
                    return GetOk(result);
                }
                else
                {
                    var result = await _appService.GetDetailsNavigation(id, ActionBy);
                    return GetOk(result);
                }

            }
            catch (Exception err)
            {
                return await DALTATOException.GetException(err, "");
            }
        }


        /// <summary>
        /// Returns the spontaneous resignation request by its Id
        /// </summary>
        [DALTATOAuthorizationAction]
        [HttpGet("{id}")]
        public async Task<IActionResult> Get(int id)
        {

            try
            {
                // GetById is awaited here, unlike in the reimbursement and scholarship
                // controllers.
                var result = await _appService.GetById(id);

                return GetOk(result);
            }
            catch (Exception err)
            {
                return await DALTATOException.GetException(err, "");
            }
        }


        /// <summary>
        /// Edits a resignation request
        /// </summary>
        [DALTATOAuthorizationAction]
        [HttpPut("{id}")]
        public async Task<IActionResult> Put(int id, ResignationRequestDto value)
        {
            // Modification audit fields are stamped from the current caller and time before the
            // log and mail data are prepared.
            value.SetEditAuditProperties(CreateModifyDto.CreateFactory(ActionBy, ActionDate, FillOptions.ModificationProperties));
            try
            {
                // The log entry is tagged with the ResignationRequest form number plus the
                // caller's IP, user, Windows user name and auditing flag.
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, (int)DALTATOConstants.FormsNames.ResignationRequest, WinUserName, IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);

                // The route id is written into the DTO and also passed as the second argument, so
                // SaveResignationRequest edits the request named in the URL whatever code the body
                // carried.
                value.ResignationRequestCode = id;
                await _appService.SaveResignationRequest(value, id);
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception err)
            {
                return await DALTATOException.GetException(err, "");
            }
        }


        /// <summary>
        /// Adds a resignation request
        /// </summary>
        [DALTATOAuthorizationAction]
        [HttpPost]
        public async Task<IActionResult> Post([FromBody] ResignationRequestDto value)
        {
            // Creation audit fields are set with the one-argument overload here, while the
            // reimbursement and scholarship Post actions pass an extra false.
            value.SetAuditProperties(CreateModifyDto.CreateFactory(ActionBy, ActionDate, FillOptions.CreationProperties));
            try
            {
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, (int)DALTATOConstants.FormsNames.ResignationRequest, WinUserName, IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);

                // Passing 0 as the id is what distinguishes an add from an edit in the shared
                // SaveResignationRequest call.
                await _appService.SaveResignationRequest(value, 0);
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception err)
            {
                return await DALTATOException.GetException(err, "");
            }
        }

        /// <summary>
        /// Delete the resignation request using Id
        /// </summary>
        [DALTATOAuthorizationAction]
        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete(int id)
        {
            try
            {
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, (int)DALTATOConstants.FormsNames.ResignationRequest, WinUserName,
                    IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);

                // Remove receives ActionBy so the service knows who deleted the request.
                await _appService.Remove(id, ActionBy);

                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception err)
            {
                return await DALTATOException.GetException(err, "");
            }
        }


        /// <summary>
        /// Cancel a resignation request
        /// </summary>
        [DALTATOAuthorizationAction()]
        [HttpPost, Route("CancelRequest")]
        public async Task<IActionResult> CancelRequest(int id)
        {
            try
            {
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, (int)DALTATOConstants.FormsNames.ResignationRequest, WinUserName,
                    IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                // Cancellation passes the caller and ActionDate as the time of the action; the id
                // is read from the query string.
                _appService.CancelRequest(id, ActionBy, ActionDate);
                return GetOk(System.Net.HttpStatusCode.OK);
            }
            catch (Exception err)
            {
                return await DALTATOException.GetException(err, "");
            }
        }

        /// <summary>
        /// Returns the vacation balance for the employee
        /// </summary>
        [HttpGet, Route("GetEmployeeVacationBalanceForResignation")]
        public async Task<IActionResult> GetEmployeeVacationBalanceForResignation(int employeeCode, DateTime requestDate)
        {
            try
            {
                // This action has no authorization attribute; employeeCode and requestDate come
                // from the query string, and the balance is computed by the common workflow
                // service rather than the resignation service.
                var result = _wfCommonAppService.GetEmployeeVacationBalanceForResignation(employeeCode, requestDate);
                return GetOk(result);
            }
            catch (Exception err)
            {
                return await DALTATOException.GetException(err, "");
            }
        }

        /// <summary>
        /// Returns the data for viewing spontaneous resignation request
        /// </summary>
        [HttpGet, Route("GetFullDetails/{id}")]
        public async Task<IActionResult> GetFullDetails(int id)
        {

            try
            {
                // This view endpoint also has no authorization attribute and is keyed only by the
                // route id, with no caller passed to the service.
                var result = await _appService.GetFullDetailsNavigation(id);
                return GetOk(result);
            }
            catch (Exception err)
            {
                return await DALTATOException.GetException(err, "");
            }
        }


    }
}

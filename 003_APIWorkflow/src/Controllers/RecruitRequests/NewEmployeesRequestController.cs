/*
 * Exposes HTTP endpoints for new-employee requests and hands every call to the injected
 * INewEmployeesRequestService. Read actions pass the route id or search DTO straight to the
 * service and wrap the result with GetOk. Write actions first set the service's LogData and
 * SendMailData from the caller's request context (address, user, audit and mail flags), then call
 * the service. Any exception in a try block goes to DALTATOException.GetException, and the
 * IActionResult it builds is returned in place of a success response.
 */
using BLL.Workflow._IAppServices;
using BLL.Workflow._IAppServices.RecruitRequests;
using DAL.Workflow;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Models.Workflow;
using Models.Workflow.RecruitRequests;
using Models.Workflow.RecruitRequests.Dto;
using Newtonsoft.Json;
using SharedKernel.Global.Exceptions;
using SharedKernel.Global.Filters;
using SharedKernel.Global;
using DALTATO.ExtensionMethods.Paging;
using DALTATO.Integration;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using SharedKernel.Global.Dto;

namespace API.Workflow.Controllers.RecruitRequests
{
    public class NewEmployeesRequestController : WorkflowBaseController
    {
        /// <summary>
        /// The single service behind every action; its LogData and SendMailData properties are
        /// assigned by write actions just before each call.
        /// </summary>
        private readonly INewEmployeesRequestService _appService;

        public NewEmployeesRequestController(INewEmployeesRequestService appService, IConfiguration configuration,
            IIntegrationManagerForCore integrationManager) : base(configuration, integrationManager)
        {
            _appService = appService;
        }

        [HttpGet]
        public IActionResult GetNewEmployeesRequest()
        {
            // Returns a fixed value of 1 through GetOk without calling the service.
            return GetOk(1);
        }

        [DALTATOAuthorizationAction]
        [HttpPost]
        [Route("SearchNewEmployeesRequest")]
        public async Task<IActionResult> SearchNewEmployeesRequest([FromBody] RequestSearchDto search)
        {
            try
            {
                // The search DTO is passed unchanged, so filtering and paging come entirely from
                // the service's GetAll.
                var result = _appService.GetAll(search);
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
        [Route("GetDetails/{id}")]
        public async Task<IActionResult> GetDetails(long id)
        {
            try
            {
                // GetDetails and GetById (below) are separate service calls on the same long id,
                // so the two routes may return different shapes for one request.
                var result = _appService.GetDetails(id);
                return GetOk(result);
            }
            catch (Exception ex)
            {
                var exception = await DALTATOException.GetException(ex, "");
                return exception;
            }

        }

        [DALTATOAuthorizationAction]
        [HttpGet("{id}")]
        public async Task<IActionResult> Get(long id)
        {
            try
            {
                var result = _appService.GetById(id);
                return GetOk(result);
            }
            catch (Exception ex)
            {
                var exception = await DALTATOException.GetException(ex, "");
                return exception;
            }
        }

        [DALTATOAuthorizationAction]
        [HttpPut("{id}")]
        public async Task<IActionResult> Put(int id, NewEmployeesRequestDto value)
        {
            // Edit audit fields are stamped from the current ActionBy and ActionDate before the
            // try block, so an exception here is not converted by DALTATOException.
            value.SetEditAuditProperties(CreateModifyDto.CreateFactory(ActionBy, ActionDate, FillOptions.ModificationProperties));
            try
            {
                // LogData and SendMailData must be set before the save, because they are
                // properties on the service rather than arguments to SaveNewEmployeesRequest.
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, (int)Models.Global.Program.MarcoPOSizV5, WinUserName, IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                // The route id overwrites any NewEmployeesRequestCode sent in the body, so the
                // stored code always matches the URL.
                value.NewEmployeesRequestCode = id;
                // Put and Post call the same save method and differ only in the id argument: the
                // route id here, a literal 0 in Post.
                _appService.SaveNewEmployeesRequest(value, id, ActionBy);
                return GetOk(System.Net.HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                var exception = await DALTATOException.GetException(ex, "");
                return exception;
            }
        }

        [DALTATOAuthorizationAction]
        [HttpPost]
        public async Task<IActionResult> Post([FromBody] NewEmployeesRequestDto value)
        {
            // Creation audit fields are filled, where Put fills modification fields.
            value.SetAuditProperties(CreateModifyDto.CreateFactory(ActionBy, ActionDate, FillOptions.CreationProperties));
            try
            {
                // Zero is passed as the id to SaveNewEmployeesRequest; the body's
                // NewEmployeesRequestCode is not changed here.
                var id = 0;
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, (int)Models.Global.Program.MarcoPOSizV5, WinUserName, IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                _appService.SaveNewEmployeesRequest(value, id, ActionBy);
                return GetOk(System.Net.HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                var exception = await DALTATOException.GetException(ex, "");
                return exception;
            }
        }

        [DALTATOAuthorizationAction]
        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete(int id)
        {
            try
            {
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, (int)Models.Global.Program.MarcoPOSizV5, WinUserName, IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                // Remove is the only awaited service call in this controller; the others are
                // called synchronously inside async actions.
                await _appService.Remove(id, ActionBy);
                return GetOk(System.Net.HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                var exception = await DALTATOException.GetException(ex, "");
                return exception;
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
                var exception = await DALTATOException.GetException(ex, "");
                return exception;
            }

        }

        [DALTATOAuthorizationAction]
        [HttpPost]
        [Route("CancelRequest")]
        public async Task<IActionResult> CancelRequest(int id)
        {
            try
            {
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, (int)Models.Global.Program.MarcoPOSizV5, WinUserName, IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                // ActionDate is passed as its own argument, so the service receives the cancel
                // time directly rather than through audit properties.
                _appService.CancelRequest(id, ActionBy, ActionDate);
                return GetOk(System.Net.HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                var exception = await DALTATOException.GetException(ex, "");
                return exception;
            }
        }
        /// <summary>
        /// Unlike most actions here, this one and GetBranchStaffReplacementData carry no
        /// DALTATOAuthorizationAction attribute. A null groupCode is passed through unchanged to
        /// the service.
        /// </summary>
        [HttpGet]
        [Route("FindUsersByGroup")]
        public async Task<IActionResult> FindUsersByGroup(int locationCode, int userCode, int? groupCode)
        {
            try
            {
                var result = _appService.FindUsersByGroup(locationCode, userCode, groupCode);
                return GetOk(result);
            }
            catch (Exception ex)
            {
                var exception = await DALTATOException.GetException(ex, "");
                return exception;
            }
        }

        [HttpPost]
        [Route("GetBranchStaffReplacementData")]
        public async Task<IActionResult> GetBranchStaffReplacementData(BranchStaffReplacementDataSearchDto search)
        {
            try
            {
                // The search DTO is passed through unchanged, and the service's result is returned
                // as is.
                var result = _appService.GetBranchStaffReplacementData(search);
                return GetOk(result);
            }
            catch (Exception ex)
            {
                var exception = await DALTATOException.GetException(ex, "");
                return exception;
            }
        }
    }
}

/*
 * Serves scholarship requests over HTTP by delegating every action to the scholarship app service
 * and wrapping its result with GetOk. Put and Post stamp modification or creation audit fields
 * from the current caller before calling the service. Put then sets the service's LogData, while
 * Post and Delete set both LogData and SendMailData. Add and Edit each report a list of employees
 * through an out parameter, and these actions return only a status code. Every action catches any
 * exception and returns the response built by DALTATOException.GetException.
 */
using API.Workflow.Filters;
using BLL.Workflow._IAppServices.AdministrativeRequests;
using DAL.Workflow;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Models.Workflow;
using SharedKernel.Global.Exceptions;
using SharedKernel.Global.Filters;
using DALTATO.ApiCoreBase;
using DALTATO.Integration;
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;
using SharedKernel.Global;
using SharedKernel.Global.Dto;

namespace API.Workflow.Controllers
{
    public class ScholarshipRequestController : WorkflowBaseController
    {
        /// <summary>
        /// The write actions assign this service's LogData (and, for Post and Delete, SendMailData)
        /// just before calling it, so the assignments belong next to the call.
        /// </summary>
        private readonly IScholarshipRequestAppService _appService;

        public ScholarshipRequestController(IScholarshipRequestAppService appService, IConfiguration configuration, IIntegrationManagerForCore integrationManager) : base(configuration, integrationManager)
        {
            _appService = appService;
        }

        /// <summary>
        /// Returns the list of all requests
        /// </summary>
        [HttpGet]
        public IActionResult GetScholarshipRequest()
        {
            return GetOk(1);
        }


        /// <summary>
        /// Search for the scholarship requests using custom criteria
        /// </summary>
        /// <param name="search">the search criteria</param>
        [DALTATOAuthorizationAction]
        [HttpPost, Route("SearchScholarshipRequest")]
        public async Task<IActionResult> SearchScholarshipRequest([FromBody] RequestSearchDto search)
        {
            try
            {
                // The search DTO is forwarded unchanged; any filtering happens in the service.
                var result = _appService.GetAll(search);
                return GetOk(result);
            }
            catch (Exception err)
            {
                return await DALTATOException.GetException(err, "");
            }
        }

        /// <summary>
        /// Returns the scholarship request details by request Id
        /// </summary>
        [DALTATOAuthorizationAction]
        [HttpGet, Route("GetDetails/{id}")]
        public async Task<IActionResult> GetDetails(int id)
        {
            try
            {
                // GetDetails, GetWithOutSigById and Get differ only in which service lookup they
                // call, each keyed by the route id.
                var result = _appService.GetDetails(id);
                return GetOk(result);
            }
            catch (Exception err)
            {
                return await DALTATOException.GetException(err, "");
            }
        }

        /// <summary>
        /// Returns the scholarship request details without signatures by request Id
        /// </summary>
        [DALTATOAuthorizationAction]
        [HttpGet, Route("GetWithOutSigById/{id}")]
        public async Task<IActionResult> GetWithOutSigById(int id)
        {
            try
            {
                var result = _appService.GetWithOutSigById(id);
                return GetOk(result);
            }
            catch (Exception err)
            {
                return await DALTATOException.GetException(err, "");
            }
        }


        /// <summary>
        /// Returns the scholarship request by its Id
        /// </summary>
        [DALTATOAuthorizationAction]
        [HttpGet("{id}")]
        public async Task<IActionResult> Get(int id)
        {

            try
            {
                var result =  _appService.GetById(id);

                return GetOk(result);
            }
            catch (Exception err)
            {
                return await DALTATOException.GetException(err, "");
            }
        }


        /// <summary>
        /// Update Request Information
        /// </summary>
        [DALTATOAuthorizationAction]
        [HttpPut("{id}")]
        public async Task<IActionResult> Put(int id, WfMasterRequestDto value)
        {
            // Modification audit fields come from the current caller and time, selected by
            // FillOptions.ModificationProperties.
            value.SetEditAuditProperties(CreateModifyDto.CreateFactory(ActionBy, ActionDate, FillOptions.ModificationProperties));
            try
            {
                // The log entry is tagged with the ScholarshipReq form number plus the caller's
                // IP, user, Windows user name and auditing flag.
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, (int)DALTATOConstants.FormsNames.ScholarshipReq, WinUserName, IsAuditingDataEnabled);
              
                // The route id overwrites any MasterRequestCode in the body, so the URL decides
                // which request is edited.
                value.MasterRequestCode = id;
                // Edit hands back an employee list through the out parameter; the action keeps it
                // only in a local and responds with the status code alone.
                _appService.Edit(value, out List<EmployeeDto> lIEmployees);
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception err)
            {
                return await DALTATOException.GetException(err, "");
            }
        }


        /// <summary>
        /// Add New Request
        /// </summary>
        [DALTATOAuthorizationAction]
        [HttpPost]
        public async Task<IActionResult> Post([FromBody]WfMasterRequestDto value)
        {

            // Creation audit fields are stamped from the caller before the service runs, with the
            // second argument passed as false.
            value.SetAuditProperties(CreateModifyDto.CreateFactory(ActionBy, ActionDate, FillOptions.CreationProperties), false);
            try
            {
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, (int)DALTATOConstants.FormsNames.ScholarshipReq, WinUserName, IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);

                // Add likewise returns an employee list through its out parameter, which is not
                // included in the response.
                _appService.Add(value, out List<EmployeeDto> lIEmployees);
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception err)
            {
                return await DALTATOException.GetException(err, "");
            }
        }

        /// <summary>
        /// Delete the request using Id
        /// </summary>
        [DALTATOAuthorizationAction]
        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete(int id)
        {
            try
            {
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, (int)DALTATOConstants.FormsNames.ScholarshipReq, WinUserName,
                    IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                // Remove receives ActionBy so the service knows who deleted the request.
                await  _appService.Remove(id, ActionBy);

                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception err)
            {
                return await DALTATOException.GetException(err, "");
            }
        }


      

    }
}

/*
 * Exposes reimbursement requests over HTTP and hands each call to the injected reimbursement app
 * service, wrapping its result with GetOk. Read actions pass an id or search criteria straight
 * through. Write actions first stamp audit properties on the incoming DTO from the caller's
 * ActionBy and ActionDate. They then set the service's LogData and SendMailData from request
 * header values before calling Add, Edit or Remove, since those values live on the service
 * instance rather than being passed per call. Every action catches any exception and returns
 * whatever DALTATOException.GetException builds from it, so failures reach the client as a
 * response.
 */
using API.Workflow.Filters;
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
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;
using SharedKernel.Global;
using SharedKernel.Global.Dto;

namespace API.Workflow.Controllers
{
    /// <summary>
    /// Inherits from DALTATOControllerBaseController, the source of GetOk and the per-request
    /// values used below: ActionBy, ActionDate, IPAddress, WinUserName, IsFromMobile and the
    /// auditing and mail flags.
    /// </summary>
    public class ReimbursementRequestController : DALTATOControllerBaseController
    {
        /// <summary>
        /// One service instance serves all actions of this controller; the write actions assign its
        /// LogData and SendMailData just before each call, so the assignment and the call must stay
        /// together.
        /// </summary>
        private readonly IReimbursementRequestAppService _appService;

        /// <summary>
        /// Configuration and the integration manager are only forwarded to the base controller;
        /// this class keeps just the app service.
        /// </summary>
        public ReimbursementRequestController(IReimbursementRequestAppService appService, IConfiguration configuration, IIntegrationManagerForCore integrationManager) : base(configuration, integrationManager)
        {
            _appService = appService;
        }

        /// <summary>
        /// Returns the list of all requests
        /// </summary>
        [HttpGet]
        public IActionResult GetReimbursementRequest()
        {
            return GetOk(1);
        }


        /// <summary>
        /// Search for the reimbursement requests using custom criteria
        /// </summary>
        /// <param name="search">the search criteria</param>
        [DALTATOAuthorizationAction]
        [HttpPost, Route("SearchReimbursementRequest")]
        public async Task<IActionResult> SearchReimbursementRequest([FromBody] RequestSearchDto search)
        {
            try
            {
                // The search DTO is forwarded unchanged; any filtering happens in the service, not
                // in this action.
                var result = _appService.GetAll(search);
                return GetOk(result);
            }
            catch (Exception err)
            {
                // The empty second argument is passed to the exception mapper the same way in
                // every action of these controllers.
                return await DALTATOException.GetException(err, "");
            }
        }

        /// <summary>
        /// Returns the reimbursement request details by request Id
        /// </summary>
        [DALTATOAuthorizationAction]
        [HttpGet, Route("GetDetails/{id}")]
        public async Task<IActionResult> GetDetails(int id)
        {
            try
            {
                // GetDetails, GetWithOutSigById and Get differ only in which service lookup they
                // call; the id comes from the route segment.
                var result = _appService.GetDetails(id);
                return GetOk(result);
            }
            catch (Exception err)
            {
                return await DALTATOException.GetException(err, "");
            }
        }

        /// <summary>
        /// Returns the reimbursement request details without signatures by request Id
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
        /// Returns the reimbursement request by its Id
        /// </summary>
        [DALTATOAuthorizationAction]
        [HttpGet("{id}")]
        public async Task<IActionResult> Get(int id)
        {

            try
            {
                var result = _appService.GetById(id);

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
        public async Task<IActionResult> Put(int id, WfReimbursementRequestSaveDto value)
        {
            // Stamps the modification audit fields from the current caller and time;
            // FillOptions.ModificationProperties selects the edit set, where Post uses
            // CreationProperties.
            value.SetEditAuditProperties(CreateModifyDto.CreateFactory(ActionBy, ActionDate, FillOptions.ModificationProperties));
            try
            {
                // The log entry is tagged with the ReimbursementReq form number together with the
                // caller's IP, user, Windows user name and whether auditing is on for this
                // request.
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, (int)DALTATOConstants.FormsNames.ReimbursementReq, WinUserName, IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);

                // The route id overwrites any MasterRequestCode sent in the body, so the URL alone
                // decides which request is edited.
                value.MasterRequestCode = id;
                // Records whether the call came from the mobile client, so the service sees the
                // origin of the edit.
                value.IsFromMobile = IsFromMobile;
                await _appService.Edit(value);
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
        public async Task<IActionResult> Post([FromBody] WfReimbursementRequestSaveDto value)
        {
            // Creation audit fields are stamped from the caller before the service runs; the
            // second argument is passed as false, as the scholarship Post also does.
            value.SetAuditProperties(CreateModifyDto.CreateFactory(ActionBy, ActionDate, FillOptions.CreationProperties), false);
            try
            {
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, (int)DALTATOConstants.FormsNames.ReimbursementReq, WinUserName, IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);

                value.IsFromMobile = IsFromMobile;
                await _appService.Add(value);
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
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy, (int)DALTATOConstants.FormsNames.ReimbursementReq, WinUserName,
                    IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);

                // ActionBy is passed to Remove so the service receives who performed the deletion.
                await _appService.Remove(id, ActionBy);

                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception err)
            {
                return await DALTATOException.GetException(err, "");
            }
        }

        /// <summary>
        /// Returns the Reimbursement Request details: reimbursement data, payment data, request attch by Reimbursement request code
        /// </summary>
        [HttpGet("GetDetailCustomForSave")]
        public async Task<IActionResult> GetDetailCustomForSave(int requestId)
        {
            try
            {
                // This action has no DALTATOAuthorizationAction attribute, and requestId has no
                // route template, so it is read from the query string; a call without it binds 0.
                var result = _appService.GetDetailCustomForSave(requestId);
                return GetOk(result);
            }
            catch (Exception err)
            {
                return await DALTATOException.GetException(err, "");
            }
        }

    }
}

/*
 * Serves general request types over HTTP. Each action forwards to the injected
 * IGeneralRequestTypeAppService and wraps the result with GetOk. Any exception is passed to
 * DALTATOException.GetException, whose awaited result becomes the response. Put, Post and Delete
 * first assign the service's LogData from the caller's IP address, user, menu code, Windows user
 * name and auditing flag, and then call Save or Remove. Unlike the other reference-data
 * controllers here, no audit properties are stamped on the DTO, and ids are bytes rather than
 * ints.
 */
using API.Workflow.Filters;
using BLL.Workflow._IAppServices.BasicData;
using DAL.Workflow;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Hosting;
using Models.Workflow.BasicData.Dto;
using SharedKernel.Global.Dto;
using SharedKernel.Global.Exceptions;
using SharedKernel.Global.Filters;
using DALTATO.ApiCoreBase;
using DALTATO.Integration;
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;

namespace API.Workflow.Controllers
{
    /// <summary>
    /// Controller for general request type reference data; every action hands work to the app
    /// service and turns any exception into a response through DALTATOException.
    /// </summary>
    public class GeneralRequestTypeController : DALTATOControllerBaseController
    {
        /// <summary>
        /// One service instance backs every action. Each write action sets its LogData property
        /// just before the call that uses it.
        /// </summary>
        private readonly IGeneralRequestTypeAppService _appService;

        public GeneralRequestTypeController(IGeneralRequestTypeAppService appService, IConfiguration configuration, IIntegrationManagerForCore integrationManager)
            : base(configuration, integrationManager)
        {
            _appService = appService; 
        }

        #region LetterGeneralRequestType services


        /// <summary>
        /// GET on the controller's own route returns the full list from GetAll. It has no
        /// DALTATOAuthorizationAction filter, unlike the id, write and search actions.
        /// </summary>
        [HttpGet]
        public async Task<IActionResult> GetGeneralRequestType()
        {
            try
            {
                var generalRequestType = _appService.GetAll();
                return GetOk(generalRequestType);
            }
            catch (Exception exception)
            {
                return await DALTATOException.GetException(exception);
            }
        }

        /// <summary>
        /// The route id binds as a byte, so only values 0 to 255 fit. The value is passed to
        /// GetById unchanged.
        /// </summary>
        [HttpGet("{id}")]
        [DALTATOAuthorizationAction]
        public async Task<IActionResult> Get(byte id)
        {
            try
            {
                var generalRequestType = _appService.GetById(id);
                return GetOk(generalRequestType);
            }
            catch (Exception exception)
            {
                return await DALTATOException.GetException(exception);
            }
           
        }

        /// <summary>
        /// Put widens the byte id to int for Save. The response echoes the same DTO object that was
        /// handed to Save, not a reloaded record.
        /// </summary>
        [HttpPut("{id}")]
        [DALTATOAuthorizationAction]
        public async Task<IActionResult> Put(byte id, GeneralRequestTypeDto value)
        {
            try
            {
                // LogData is assigned before Save so that the following call runs with this
                // request's caller details.
                _appService.LogData = DAL.Workflow.HeaderData.CreateLogData(IPAddress, ActionBy, MenuCode, WinUserName, IsAuditingDataEnabled);
                _appService.Save(value, (int)id);
                return GetOk(value);
            }
            catch (Exception exception)
            {
                return await DALTATOException.GetException(exception);
            }
        }

        [HttpPost]
        [DALTATOAuthorizationAction]
        public async Task<IActionResult> Post([FromBody] GeneralRequestTypeDto value)
        {
            try
            {
                _appService.LogData = DAL.Workflow.HeaderData.CreateLogData(IPAddress, ActionBy, MenuCode, WinUserName, IsAuditingDataEnabled);
                // Save receives 0 as the id here, where Put passes the route id.
                _appService.Save(value, 0);
                return GetOk(value);
            }
            catch (Exception exception)
            {
                return await DALTATOException.GetException(exception);
            }
        }

        /// <summary>
        /// Remove takes the widened id. On success the body is the HttpStatusCode.OK value rather
        /// than the removed record.
        /// </summary>
        [HttpDelete("{id}")]
        [DALTATOAuthorizationAction]
        public async Task<IActionResult> Delete(byte id)
        {
                try
                {
                    _appService.LogData = DAL.Workflow.HeaderData.CreateLogData(IPAddress, ActionBy, MenuCode, WinUserName, IsAuditingDataEnabled);
                    _appService.Remove((int)id);
                    return GetOk(HttpStatusCode.OK);
                }
                catch (Exception exception)
                {
                    return await DALTATOException.GetException(exception);
                }
            }

        #endregion Method
        #region Generic
        /// <summary>
        /// Search is routed as POST GetGeneralRequestTypeSearch and passes the bound QuickSearchDto
        /// unchanged to GetAllSearch. It uses the same authorization filter as the write actions.
        /// </summary>
        [DALTATOAuthorizationAction]
        [HttpPost("GetGeneralRequestTypeSearch")]
        public async Task<IActionResult> GetGeneralRequestTypeSearch(QuickSearchDto search)
        {
            try
            {
                var generalRequestType = _appService.GetAllSearch(search);
                return GetOk(generalRequestType);
            }
            catch (Exception exception)
            {
                return await DALTATOException.GetException(exception);
            }
        }

        /// <summary>
        /// بدست آوردن مجموعه ای نوع درخواستها ، نوع بازپرداخت و نحوه بازپرداخت
        /// </summary>
        [HttpGet("GetRequestTypeTrack")]
        public async Task<IActionResult> GetRequestTypeTrack()
        {
            try
            {
                // GetRequestTypeTrack is called with no arguments, so whatever selection it makes
                // happens inside the service.
                var generalRequestTypes = _appService.GetRequestTypeTrack();
                return GetOk(generalRequestTypes);
            }
            catch (Exception exception)
            {
                return await DALTATOException.GetException(exception);
            }
        }

        /// <summary>
        /// This action returns whatever GetGeneralRequestTypeActive yields. As with
        /// GetRequestTypeTrack, no authorization filter is applied.
        /// </summary>
        [HttpGet("GetGeneralRequestTypeActive")]
        public async Task<IActionResult> GetGeneralRequestTypeActive()
        {
            try
            {
                var generalRequestType = _appService.GetGeneralRequestTypeActive();
                return GetOk(generalRequestType);
            }
            catch (Exception exception)
            {
                return await DALTATOException.GetException(exception);
            }
        }

        #endregion
    }
}

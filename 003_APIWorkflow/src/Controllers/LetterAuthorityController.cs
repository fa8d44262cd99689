/*
 * Handles letter authority records. Reads, writes and search are forwarded to
 * ILetterAuthorityAppService, successful results go through GetOk, and exceptions become responses
 * by awaiting DALTATOException.GetException. For writes, the DTO's Audit property is assigned an
 * object from CreateModifyDto.CreateFactory, built with ModificationProperties on Put and
 * CreationProperties on Post. LogData is then set on the service before Save. Delete builds no
 * audit object and only sets LogData before Remove.
 */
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
using SharedKernel.Global;

namespace API.Workflow.Controllers
{
    /// <summary>
    /// The controller is built on DALTATOControllerBaseController, through which it reaches the
    /// ActionBy, ActionDate, IPAddress, MenuCode, WinUserName and IsAuditingDataEnabled values used
    /// below.
    /// </summary>
    public class LetterAuthorityController : DALTATOControllerBaseController
    {
        private readonly ILetterAuthorityAppService _appService;

        public LetterAuthorityController(ILetterAuthorityAppService appService, IConfiguration configuration, IIntegrationManagerForCore integrationManager)
            : base(configuration, integrationManager)
        {
            _appService = appService;
        }

        #region LetterAuthority services

        #region Retrieval

        /// <summary>
        /// The unfiltered list is served on the base route with no authorization attribute, unlike
        /// the id, write and search actions.
        /// </summary>
        [HttpGet]
        public async Task<IActionResult> GetLetterAuthority()
        {
            try
            {
                var letterAuthority = _appService.GetAll();
                return GetOk(letterAuthority);
            }
            catch (Exception exception)
            {
                return await DALTATOException.GetException(exception);
            }
        }

        /// <summary>
        /// The int route id is handed straight to GetById, and its result is wrapped by GetOk.
        /// </summary>
        [HttpGet("{id}")]
        [DALTATOAuthorizationAction]
        public async Task<IActionResult> Get(int id)
        {
            try
            {
                var letterAuthority = _appService.GetById(id);
                return GetOk(letterAuthority);
            }
            catch (Exception exception)
            {
                return await DALTATOException.GetException(exception);
            }
        }

        #endregion Retrieval

        #region Persistance

        /// <summary>
        /// Assigning Audit replaces any value the client sent in that property, so the stored audit
        /// data always reflects ActionBy and ActionDate.
        /// </summary>
        [HttpPut("{id}")]
        [DALTATOAuthorizationAction]
        public async Task<IActionResult> Put(int id, LetterAuthorityDto value)
        {
            // Built before the try, so a failure in CreateFactory is not turned into a response by
            // DALTATOException.
            value.Audit = CreateModifyDto.CreateFactory(ActionBy, ActionDate,
                FillOptions.ModificationProperties);
            try
            {
                // The caller is recorded twice here: once in the DTO's Audit object, which goes to
                // Save with the data, and once in LogData, which is set on the service for this
                // call.
                _appService.LogData = DAL.Workflow.HeaderData.CreateLogData(IPAddress, ActionBy, MenuCode, WinUserName, IsAuditingDataEnabled);
                _appService.Save(value, id);
                return GetOk(value);
            }
            catch (Exception exception)
            {
                return await DALTATOException.GetException(exception);
            }
        }

        [HttpPost]
        [DALTATOAuthorizationAction]
        public async Task<IActionResult> Post([FromBody] LetterAuthorityDto value)
        {
            // This is the creation counterpart of Put's stamping. Only the FillOptions value
            // differs.
            value.Audit = CreateModifyDto.CreateFactory(ActionBy, ActionDate,
                FillOptions.CreationProperties);
            try
            {
                _appService.LogData = DAL.Workflow.HeaderData.CreateLogData(IPAddress, ActionBy, MenuCode, WinUserName, IsAuditingDataEnabled);
                // Save receives 0 in the id slot, against the route id in Put.
                _appService.Save(value, 0);
                return GetOk(value);
            }
            catch (Exception exception)
            {
                return await DALTATOException.GetException(exception);
            }
        }

        [HttpDelete("{id}")]
        [DALTATOAuthorizationAction]
        public async Task<IActionResult> Delete(int id)
        {
            try
            {
                _appService.LogData = DAL.Workflow.HeaderData.CreateLogData(IPAddress, ActionBy, MenuCode, WinUserName, IsAuditingDataEnabled);
                _appService.Remove(id);
                // The response body is the HttpStatusCode.OK value, not the deleted record.
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception exception)
            {
                return await DALTATOException.GetException(exception);
            }
        }

        #endregion Persistance

        #endregion Method

        #region Generic

        /// <summary>
        /// Search posts a QuickSearchDto that goes unchanged to GetAllSearch and sits behind the
        /// same authorization filter as the writes.
        /// </summary>
        [DALTATOAuthorizationAction]
        [HttpPost("GetLetterAuthoritySearch")]
        public async Task<IActionResult> GetLetterAuthoritySearch(QuickSearchDto search)
        {
            try
            {
                var letterAuthority = _appService.GetAllSearch(search);
                return GetOk(letterAuthority);
            }
            catch (Exception exception)
            {
                return await DALTATOException.GetException(exception);
            }
        }

        #endregion Generic
    }
}

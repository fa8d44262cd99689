/*
 * Provides list, lookup, create, update, delete and search endpoints for letter types, each
 * delegating to ILetterTypeAppService and returning through GetOk. Put and Post overwrite the
 * letterTypeDto's Audit property with a CreateModifyDto built from ActionBy and ActionDate, before
 * entering the try block. Put, Post and Delete then set the service's LogData and call Save or
 * Remove. Any exception raised inside a try becomes the response returned by
 * DALTATOException.GetException.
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
    public class LetterTypeController : DALTATOControllerBaseController
    {
        /// <summary>
        /// This single injected service is shared by all actions. Write actions assign its LogData
        /// immediately before using it.
        /// </summary>
        private readonly ILetterTypeAppService _appService;

        public LetterTypeController(ILetterTypeAppService appService, IConfiguration configuration, IIntegrationManagerForCore integrationManager)
            : base(configuration, integrationManager)
        {
            _appService = appService;
        }

        #region LetterType services

        #region Retrieval

        /// <summary>
        /// GetAll is exposed on the base route without the authorization filter that guards the
        /// other id-based and write actions.
        /// </summary>
        [HttpGet]
        public async Task<IActionResult> GetLetterType()
        {
            try
            {
                var letterType = _appService.GetAll();
                return GetOk(letterType);
            }
            catch (Exception exception)
            {
                return await DALTATOException.GetException(exception);
            }
        }

        /// <summary>
        /// Any int from the route reaches GetById.
        /// </summary>
        [HttpGet("{id}")]
        [DALTATOAuthorizationAction]
        public async Task<IActionResult> Get(int id)
        {
            try
            {
                var letterType = _appService.GetById(id);
                return GetOk(letterType);
            }
            catch (Exception exception)
            {
                return await DALTATOException.GetException(exception);
            }
        }


        #endregion Retrieval

        #region Persistance

        [HttpPut("{id}")]
        [DALTATOAuthorizationAction]
        public async Task<IActionResult> Put(int id, letterTypeDto value)
        {
            // ModificationProperties selects the edit-side audit fields. The assignment discards
            // any Audit value sent by the client.
            value.Audit = CreateModifyDto.CreateFactory(ActionBy, ActionDate,
                FillOptions.ModificationProperties);
            try
            {
                // LogData comes after the audit stamp and before Save, so both are in place when
                // Save runs.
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
        public async Task<IActionResult> Post([FromBody] letterTypeDto value)
        {
            // CreationProperties fills the creation-side fields instead, from the same ActionBy
            // and ActionDate.
            value.Audit = CreateModifyDto.CreateFactory(ActionBy, ActionDate,
                FillOptions.CreationProperties);
            try
            {
                _appService.LogData = DAL.Workflow.HeaderData.CreateLogData(IPAddress, ActionBy, MenuCode, WinUserName, IsAuditingDataEnabled);
                // Save is called with 0 as the id, while Put supplies the route id.
                _appService.Save(value, 0);
                return GetOk(value);
            }
            catch (Exception exception)
            {
                return await DALTATOException.GetException(exception);
            }
        }
        /// <summary>
        /// Delete sets no audit object, only LogData, before calling Remove with the route id.
        /// </summary>
        [HttpDelete("{id}")]
        [DALTATOAuthorizationAction]
        public async Task<IActionResult> Delete(int id)
        {
            try
            {
                _appService.LogData = DAL.Workflow.HeaderData.CreateLogData(IPAddress, ActionBy, MenuCode, WinUserName, IsAuditingDataEnabled);
                _appService.Remove(id);
                // The body carries the HttpStatusCode.OK value rather than the deleted record.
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
        /// Search sends the QuickSearchDto to GetAllSearch under the authorization filter.
        /// </summary>
        [DALTATOAuthorizationAction]
        [HttpPost("GetLetterTypeSearch")]
        public async Task<IActionResult> GetLetterTypeSearch(QuickSearchDto search)
        {
            try
            {
                var letterType = _appService.GetAllSearch(search);
                return GetOk(letterType);
            }
            catch (Exception exception)
            {
                return await DALTATOException.GetException(exception);
            }
        }
        #endregion Generic
    }
}

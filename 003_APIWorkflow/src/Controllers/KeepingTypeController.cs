/*
 * Exposes keeping types through CRUD and search endpoints that delegate to IKeepingTypeService and
 * return GetOk results. Any exception is turned into a response via DALTATOException.GetException.
 * Put and Post stamp audit properties on the incoming DTO from ActionBy and ActionDate before the
 * try block, then set LogData on the service and call Save. Delete only sets LogData and calls
 * Remove. Retrieval and search do neither stamping nor logging setup.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;
using BLL.Workflow._IAppServices;
using BLL.Workflow._IAppServices.BasicData;
using DAL.Workflow;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Hosting;
using Models.Workflow;
using Models.Workflow.BasicData.Dto;
using SharedKernel.Global.Dto;
using SharedKernel.Global.Exceptions;
using SharedKernel.Global.Filters;
using DALTATO.Integration;
using SharedKernel.Global;

namespace API.Workflow.Controllers
{
    /// <summary>
    /// The controller derives from WorkflowBaseController. ActionBy, ActionDate, IPAddress,
    /// MenuCode, WinUserName and IsAuditingDataEnabled are not declared here, so they come from
    /// that base chain.
    /// </summary>
    public class KeepingTypeController : WorkflowBaseController
    {
        private readonly IKeepingTypeService _appService;

        public KeepingTypeController(IKeepingTypeService appService,IConfiguration configuration, IIntegrationManagerForCore integrationManager):base(configuration,integrationManager)
        {
            _appService = appService;
        }

        #region KeepingType Services

        #region Retrieval
        /// <summary>
        /// The list sits under the explicit GetKeepingType route segment and carries no
        /// authorization filter.
        /// </summary>
        [HttpGet("GetKeepingType")]
        public async Task<IActionResult> GetKeepingType()
        {
            try
            {
                var keepingType = _appService.GetAll();
                return GetOk(keepingType);
            }
            catch (Exception exception)
            {
                return await DALTATOException.GetException(exception);
            }
        }

         /// <summary>
         /// The id is an int here, so any int route value reaches GetById.
         /// </summary>
         [HttpGet("{id}")]
        [DALTATOAuthorizationAction]
        public async Task<IActionResult> Get(int id)
        {
            try
            {
                var keepingType = _appService.GetById(id);
                return GetOk(keepingType);
            }
            catch (Exception exception)
            {
                return await DALTATOException.GetException(exception);
            }
        }
        #endregion Retrievals
        #region Persistance
        [HttpPut("{id}")]
        [DALTATOAuthorizationAction]
        public async Task<IActionResult> Put(int id, KeepingTypeDto  value)
        {
            // CreateFactory is given ModificationProperties so the edit-side audit fields are
            // filled. This runs before the try, so an exception thrown while stamping escapes the
            // DALTATOException handling below.
            value.SetEditAuditProperties(CreateModifyDto.CreateFactory(ActionBy, ActionDate,
                FillOptions.ModificationProperties));
            try
            {
                // LogData is set after stamping and before Save, so Save is called with both the
                // stamped DTO and this request's caller details.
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
        public async Task<IActionResult> Post([FromBody] KeepingTypeDto  value)
        {
            // CreationProperties selects the creation-side audit fields through
            // SetAuditProperties, filled from the same ActionBy and ActionDate values that Put
            // uses.
            value.SetAuditProperties(CreateModifyDto.CreateFactory(ActionBy, ActionDate,
                FillOptions.CreationProperties));
            try
            {
                _appService.LogData = DAL.Workflow.HeaderData.CreateLogData(IPAddress, ActionBy, MenuCode, WinUserName, IsAuditingDataEnabled);
                // Save gets 0 in the id position, where Put passes the route id.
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
                // The body carries the HttpStatusCode.OK value, not the removed entity.
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception exception)
            {
                return await DALTATOException.GetException(exception);
            }
        }
        #endregion
        #region Generic
        /// <summary>
        /// Search posts a QuickSearchDto to GetAllSearch and is guarded by the same authorization
        /// filter as the write actions.
        /// </summary>
        [DALTATOAuthorizationAction]
        [HttpPost("GetKeepingTypeSearch")]
        public async Task<IActionResult> GetKeepingTypeSearch(QuickSearchDto search)
        {
            try
            {
                var keepingType = _appService.GetAllSearch(search);
                return GetOk(keepingType);
             }
            catch (Exception exception)
            {
                return await DALTATOException.GetException(exception);
            }
        }

        #endregion Generic
        #endregion
    }
}

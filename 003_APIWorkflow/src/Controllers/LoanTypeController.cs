/*
 * Exposes loan types through CRUD and search endpoints plus three extra lookups. Each forwards to
 * ILoanTypeAppService and returns GetOk output, and any exception inside a try is turned into the
 * response from DALTATOException.GetException. Writes stamp audit data through
 * SetEditAuditProperties or SetAuditProperties before the try, then set LogData on the service and
 * call Save or Remove. The ApiController attribute changes binding: complex parameters such as
 * LoanTypeDto and QuickSearchDto are read from the body, and an invalid model state is answered
 * with 400 before the action runs.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;
using BLL.Workflow._IAppServices.BasicData;
using DAL.Workflow;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Hosting;
using Models.Workflow;
using Models.Workflow.BasicData.Dto;
using SharedKernel.Global.Dto;
using SharedKernel.Global.Exceptions;
using SharedKernel.Global.Filters;
using DALTATO.ApiCoreBase;
using DALTATO.ExtensionMethods;
using DALTATO.Integration;
using SharedKernel.Global;

namespace API.Workflow.Controllers
{
    /// <summary>
    /// With this attribute, a route id that fails int binding produces an automatic 400 response
    /// instead of running the action with a default value.
    /// </summary>
    [ApiController]
    public class LoanTypeController : WorkflowBaseController
    {

        /// <summary>
        /// Every action uses this one service, and write actions set its LogData first.
        /// </summary>
        private readonly ILoanTypeAppService _appService;

        public LoanTypeController(ILoanTypeAppService appService,IConfiguration configuration, IIntegrationManagerForCore integrationManager):base(configuration,integrationManager)
        {
            _appService = appService;
        }

        #region LoanType services

        #region Retrieval
        /// <summary>
        /// The list lives under the GetLoanType route segment and carries no authorization filter.
        /// </summary>
        [HttpGet("GetLoanType")]
        public async Task<IActionResult> GetLoanType()
        {
            try
            {
                var loanType = _appService.GetAll();
                return GetOk(loanType);
            }
            catch (Exception exception)
            {
                return await DALTATOException.GetException(exception);
            }
        }
        /// <summary>
        /// The int route id goes straight to GetById behind the authorization filter.
        /// </summary>
        [HttpGet("{id}")]
        [DALTATOAuthorizationAction]
        public async Task<IActionResult> Get(int id)
        {
            try
            {
                var loanType = _appService.GetById(id);
                return GetOk(loanType);
            }
            catch (Exception exception)
            {
                return await DALTATOException.GetException(exception);
            }
        }
        #endregion .Retrieval
        #region Persistance

        [HttpPut("{id}")]
        [DALTATOAuthorizationAction]
        public async Task<IActionResult> Put(int id, LoanTypeDto  value)
        {
            // SetEditAuditProperties receives a factory result filled with modification fields.
            // This runs outside the try, so an exception thrown here is not converted by
            // DALTATOException.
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
        public async Task<IActionResult> Post([FromBody] LoanTypeDto  value)
        {
            // SetAuditProperties with CreationProperties fills creation fields, from the same
            // ActionBy and ActionDate as Put.
            value.SetAuditProperties( CreateModifyDto.CreateFactory(ActionBy, ActionDate,
                FillOptions.CreationProperties));
            try
            {
                _appService.LogData = DAL.Workflow.HeaderData.CreateLogData(IPAddress, ActionBy, MenuCode, WinUserName, IsAuditingDataEnabled);
                // Save receives 0 as the id for this POST, while Put passes the route id.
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
                // The response body is the HttpStatusCode.OK value, not the removed loan type.
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception exception)
            {
                return await DALTATOException.GetException(exception);
            }
        }

        #endregion Persistance
        #endregion

        #region Generic

        /// <summary>
        /// Search posts a QuickSearchDto to GetAllSearch behind the authorization filter.
        /// </summary>
        [DALTATOAuthorizationAction]
        [HttpPost("GetLoanTypeSearch")]
        public async Task<IActionResult> GetLoanTypeSearch(QuickSearchDto search)
        {
            try
            {
                var loanType = _appService.GetAllSearch(search);
                return GetOk(loanType);
            }
            catch (Exception exception)
            {
                return await DALTATOException.GetException(exception);
            }
        }
        /// <summary>
        ///  فراخوانی جزئیات نوع استفاده تسهیلات 
        /// </summary>
        [HttpGet("GetLoanTypeDetail/{loanTypeCode}")]
        public async Task<IActionResult> GetLoanTypeDetail(int loanTypeCode)
        {
            try
            {
                // loanTypeCode comes from its route segment and goes to GetLoanTypeDetail, which
                // is a separate service call from GetByLoanTypeById below even though both take
                // the same int code.
                var loanType = _appService.GetLoanTypeDetail(loanTypeCode);
                return GetOk(loanType);
            }
            catch (Exception exception)
            {
                return await DALTATOException.GetException(exception);
            }
        }

        /// <summary>
        /// Unlike Get, this lookup reads the code from its own named route and has no authorization
        /// filter.
        /// </summary>
        [HttpGet("GetByLoanTypeById/{loanTypeCode}")]
        public async Task<IActionResult> GetByLoanTypeById(int loanTypeCode)
        {
            try
            {
                // The result of GetByLoanTypeById is returned as given, wrapped only by GetOk.
                var loanType = _appService.GetByLoanTypeById(loanTypeCode);
                return GetOk(loanType);
            }
            catch (Exception exception)
            {
                return await DALTATOException.GetException(exception);
            }
        }
        /// <summary>
        ///   فراخوانی مجموع نوع استفاده تسهیلات 
        /// </summary>
        [HttpGet("GetLoanTypes")]
        public async Task<IActionResult> GetLoanTypes()
        {
            try
            {
                // GetLoanTypes takes no arguments and is a separate call from the GetAll behind
                // GetLoanType. Neither endpoint has the authorization filter.
                var loanType = _appService.GetLoanTypes();
                return GetOk(loanType);
            }
            catch (Exception exception)
            {
                return await DALTATOException.GetException(exception);
            }
        }

        #endregion Generic
    }
}

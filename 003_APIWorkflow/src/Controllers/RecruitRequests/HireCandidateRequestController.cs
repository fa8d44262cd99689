/*
 * Exposes HTTP endpoints for hire-candidate requests and hands each one to the injected
 * IHireCandidateRequestAppService, wrapping the result with GetOk. Before calling the service,
 * write and lookup actions copy per-request values inherited from WorkflowBaseController
 * (IPAddress, ActionBy, MenuCode, WinUserName, IsAuditingDataEnabled, IsSendMail,
 * IsGeneralPassword) into the service's LogData and SendMailData properties. These assignments
 * must come before the service call that reads them. Any exception thrown inside a try block
 * becomes the HTTP response through DALTATOException.GetException instead of propagating.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;
using BLL.Workflow;
using BLL.Workflow._IAppServices;
using BLL.Workflow._IAppServices.RecruitRequests;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Models.Workflow;
using Models.Workflow.RecruitRequests.Dto;
using SharedKernel.Global.Exceptions;
using SharedKernel.Global.Filters;
using DALTATO.ExtensionMethods.Paging;
using DALTATO.Integration;
using static SharedKernel.Global.Dto.CreateModifyDto;
using DAL.Workflow;
using SharedKernel.Global;
using SharedKernel.Global.Dto;

namespace API.Workflow.Controllers.RecruitRequests
{
    public class HireCandidateRequestController : WorkflowBaseController
    {
        /// <summary>
        /// LogData and SendMailData are properties on this one service object, so each action sets
        /// them itself before calling the method that depends on them.
        /// </summary>
        private readonly IHireCandidateRequestAppService _appService;
        public HireCandidateRequestController(IHireCandidateRequestAppService appService, IConfiguration configuration,
            IIntegrationManagerForCore integrationManager)
            : base(configuration, integrationManager)
        {
            _appService = appService;
        }


        [DALTATOAuthorizationAction]
        [HttpPost]
        [Route("SearchHireCandidateRequest")]
        public async Task<IActionResult> SearchHireCandidateRequest([FromBody] RequestSearchDto search)
        {
            try
            {
                // GetAll runs synchronously and returns one page of grid rows for the criteria in
                // search; the action is async only so the catch block can await GetException.
                PagingResult<HireCandidateRequestOutPutGridDto> response = _appService.GetAll(search);
                return GetOk(response);
            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpGet]
        [Route("GetDetails/{id}")]
        public async Task<IActionResult> GetDetails(int id)
        {
            try
            {
                // GetDetails is awaited and returns the full output DTO for the request identified
                // by id.
                WfHireCandidateRequestOutPutDto request = await _appService.GetDetails(id);
                return GetOk(request);
            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }
        /// <summary>
        /// Unlike the actions around it, this lookup has no DALTATOAuthorizationAction attribute.
        /// </summary>
        [HttpGet]
        [Route("GetWithOutSigById/{id}")]
        public async Task<IActionResult> GetWithOutSigById(int id)
        {
            try
            {
                // GetWithOutSigById is synchronous, so the only awaited call in this action is the
                // one in the catch block.
                WfHireCandidateRequestOutPutDto request = _appService.GetWithOutSigById(id);
                return GetOk(request);
            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }
        [DALTATOAuthorizationAction]
        [HttpGet("{id}")]
        public async Task<IActionResult> Get(int id)
        {
            try
            {
                WfHireCandidateRequestOutPutDto request = await _appService.GetById(id);
                return GetOk(request);
            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpPut("{id}")]
        public async Task<IActionResult> Put(int id, WfMasterRequestDto value)
        {
            // Stamps the modification audit fields from ActionBy and ActionDate;
            // FillOptions.ModificationProperties selects the edit fields rather than the creation
            // ones.
            value.SetEditAuditProperties(CreateFactory(ActionBy, ActionDate, FillOptions.ModificationProperties));

            try
            {
               // Builds the audit-log header from the caller's context, using the inherited
               // MenuCode.
               _appService.LogData = DAL.Workflow.HeaderData.CreateLogData(IPAddress, ActionBy, this.MenuCode, WinUserName, IsAuditingDataEnabled);
               // Mail behaviour for the edit comes from the IsSendMail and IsGeneralPassword
               // flags.
               _appService.SendMailData = DAL.Workflow.HeaderData.SendMailData(IsSendMail, IsGeneralPassword);

               // The route id replaces any MasterRequestCode sent in the body, so the record that
               // gets edited is always the one named in the URL.
               value.MasterRequestCode = id;
               await _appService.Edit(value);
                // The payload is the status code value itself, not the edited record.
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpPost]
        public async Task<IActionResult> Post([FromBody] WfMasterRequestDto value)
        {

            // Stamps the creation audit fields from ActionBy and ActionDate before the service
            // receives the DTO.
            value.SetAuditProperties(CreateFactory(ActionBy, ActionDate, FillOptions.CreationProperties), false);
            try
            {
               _appService.LogData = DAL.Workflow.HeaderData.CreateLogData(IPAddress, ActionBy, MenuCode, WinUserName, IsAuditingDataEnabled);
          
                _appService.SendMailData = DAL.Workflow.HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                
                // Add reads the LogData and SendMailData values that were just assigned.
                await _appService.Add(value);
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }


        [DALTATOAuthorizationAction]
        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete(int id)
        {
            try
            {
                // Only LogData is set here, and Remove also receives ActionBy directly as the
                // acting user.
                _appService.LogData = DAL.Workflow.HeaderData.CreateLogData(IPAddress, ActionBy, this.MenuCode, WinUserName, IsAuditingDataEnabled);
               
                await _appService.Remove(id, ActionBy);
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }
        [HttpGet]
        [Route("GetSectionCodeByNewEmployeesRequestCode/{newEmployeesRequestCode}")]
        public async Task<IActionResult> GetSectionCodeByNewEmployeesRequestCode(int newEmployeesRequestCode)
        {
            try
            {
                // A read-only lookup still sets LogData, so any logging inside the service uses
                // the current caller's values.
                _appService.LogData = DAL.Workflow.HeaderData.CreateLogData(IPAddress, ActionBy, this.MenuCode, WinUserName, IsAuditingDataEnabled);
            
                string response = await _appService.GetSectionCodeByNewEmployeesRequestCode(newEmployeesRequestCode);
                return GetOk(response);
            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }

        [HttpGet]
        [Route("GetForeignerUsersCodeHaveApprovalReq")]
        public async Task<IActionResult> GetForeignerUsersCodeHaveApprovalReq(List<string> recruitJobPositionCodeList)
        {
            try
            {
                _appService.LogData = DAL.Workflow.HeaderData.CreateLogData(IPAddress, ActionBy, this.MenuCode, WinUserName, IsAuditingDataEnabled);
                
                // This call is synchronous and returns integer user codes that match the given
                // recruit job position codes.
                List<int> response = _appService.GetForeignerUsersCodeHaveApprovalReq(recruitJobPositionCodeList);
                return GetOk(response);
            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }

    }
}

/*
 * An ASP.NET Core controller that exposes job offer request operations over HTTP and hands each
 * one to an injected app service. Before the save and edit calls it puts LogData and SendMailData
 * on the shared service instance, built from header values held by the base controller.
 * UpdateDepartmentApproval and GetJobOffer set only LogData, and the remaining reads set neither.
 * Every action catches any exception and turns it into a response through
 * DALTATOException.GetException, while results are wrapped with GetOk.
 */
using System;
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
    public class JobOfferRequestController : WorkflowBaseController
    {
        /// <summary>
        /// LogData and SendMailData assigned to this service stay on the instance, so actions that
        /// do not assign them leave whatever values it already holds.
        /// </summary>
        private readonly IJobOfferRequestAppService _appService;
        public JobOfferRequestController(IJobOfferRequestAppService appService, IConfiguration configuration,
            IIntegrationManagerForCore integrationManager)
            : base(configuration, integrationManager)
        {
            _appService = appService;
        }

        [HttpPost]
        public async Task<IActionResult> Post([FromBody] WfMasterRequestDto request)
        {
            // Stamps creation audit values (ActionBy, ActionDate) onto the DTO before it is saved.
            // This runs outside the try block, so an exception here does not pass through
            // GetException.
            request.SetAuditProperties(CreateFactory(ActionBy, ActionDate, FillOptions.CreationProperties), false);

            try
            {
                _appService.LogData = DAL.Workflow.HeaderData.CreateLogData(IPAddress, ActionBy, MenuCode, WinUserName, IsAuditingDataEnabled);
                _appService.SendMailData = DAL.Workflow.HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                
                // The save is awaited before GetOk, so OK is returned only after the service call
                // completes without throwing.
                await _appService.SaveJobOfferRequest(request, 0);
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }

        [HttpGet]
        [Route("EditJobOfferRequest")]
        public async Task<IActionResult> EditJobOfferRequest(int masterRequestCode, int trackCode, string sectionCode)
        {
            try
            {
                _appService.LogData = DAL.Workflow.HeaderData.CreateLogData(IPAddress, ActionBy, MenuCode, WinUserName, IsAuditingDataEnabled);
                _appService.SendMailData = DAL.Workflow.HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                
                // The current UTC time goes through the base controller's GetClientDateTime, and
                // the result is passed to the service together with the three request keys.
                var clientDateTime = GetClientDateTime(DateTime.UtcNow);
                // SendMailData set above goes with this edit, so mail behaviour follows the
                // IsSendMail and IsGeneralPassword header values.
                await _appService.EditJobOfferRequest(masterRequestCode, trackCode, sectionCode, clientDateTime);
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }

        [HttpGet]
        [Route("UpdateDepartmentApproval")]
        public async Task<IActionResult> UpdateDepartmentApproval(int JobOfferCode)
        {
            try
            {
                _appService.LogData = DAL.Workflow.HeaderData.CreateLogData(IPAddress, ActionBy, MenuCode, WinUserName, IsAuditingDataEnabled);
                // This is a synchronous call. Its integer result is returned as the response body
                // unchanged.
                int response = _appService.UpdateDepartmentApprovalByJobOfferCode(JobOfferCode);
                return GetOk(response);

            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }

        [HttpGet]
        [Route("GetRequestByJobOfferCode")]
        public async Task<IActionResult> GetJobOffer(int JobOfferCode)
        {
            try
            {
                _appService.LogData = DAL.Workflow.HeaderData.CreateLogData(IPAddress, ActionBy, MenuCode, WinUserName, IsAuditingDataEnabled);
                // This is also synchronous, like the remaining reads, so in these async actions
                // the only await sits in the catch block.
                var response = _appService.GetJobOffer(JobOfferCode);
                return GetOk(response);

            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }
        [HttpGet]
        [Route("CheckValidToCancel")]
        public async Task<IActionResult> CheckValidToCancel(int JobOfferCode)
        {
            try
            {
                // No LogData is set before this check, so it runs with whatever log data the
                // service already holds.
                bool response = _appService.CheckValidToCancel(JobOfferCode);
                return GetOk(response);
            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }

        [HttpGet]
        [Route("CheckDepartmentApproval")]
        public async Task<IActionResult> CheckDepartmentApproval(int JobOfferCode)
        {
            try
            {
                // The boolean from the service is passed straight through to GetOk.
                bool response = _appService.CheckDepartmentApproval(JobOfferCode);
                return GetOk(response);
            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get(int id)
        {
            try
            {
                // Looks up by the request's own id, taken from the route segment.
                var request = _appService.GetById(id);
                return GetOk(request);

            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }

        [Route("GetByMasterCode/{id}")]
        [HttpGet]
        public async Task<IActionResult> GetByMasterCode(int id)
        {
            try
            {
                // Looks up by master request id rather than by the record's own id, both taken
                // from the route.
                var request = _appService.GetByMasterRequestId(id);
                return GetOk(request);
            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }

        [HttpGet]
        [Route("GetJobofferRequestId")]
        public async Task<IActionResult> GetJobofferRequestId(int JobOfferCode)
        {
            try
            {
                // Maps a job offer code to its request id through the service and returns it
                // as-is.
                var response = _appService.GetJobOfferRequestId(JobOfferCode);
                return GetOk(response);

            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }


    }
}

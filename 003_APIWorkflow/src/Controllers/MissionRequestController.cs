/*
 * Serves HTTP endpoints for mission requests. Searching and reading go through the mission app
 * service. A posted mission is not saved through that service: it is handed to either the
 * combined-vacation or the permission-request service, chosen by its request type. The caller's
 * identity, the action time, header-derived settings and the GetOk helper come from
 * WorkflowBaseController. Each action catches any exception and converts it into a response
 * through DALTATOException.GetException, except for the audit stamping in Post, which runs before
 * its try block.
 */
using BLL.Workflow._IAppServices.AttendanceRequests;
using DAL.Workflow;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using SharedKernel.Global.Exceptions;
using SharedKernel.Global.Filters;
using DALTATO.ExtensionMethods.Paging;
using DALTATO.Integration;
using Models.Workflow;
using Models.Workflow.AttendanceRequests.Dto;
using System;
using System.Net;
using System.Threading.Tasks;
using SharedKernel.Global;
using SharedKernel.Global.Dto;

namespace API.Workflow.Controllers
{
    [ApiController]
    public class MissionRequestController : WorkflowBaseController
    {
        /// <summary>
        /// Used only by the read endpoints; Post never calls it.
        /// </summary>
        private readonly IMissionRequestAppService _appService;
        /// <summary>
        /// Used only by Post, when a mission is saved as a vacation request.
        /// </summary>
        private readonly ICombinedVacationRequestAppService _appServiceVacation;
        /// <summary>
        /// Used only by Post, for every request type that is not routed to the vacation service.
        /// </summary>
        private readonly IPermissionRequestAppService _appServicePermission;

        public MissionRequestController(IMissionRequestAppService appService,
             IConfiguration configuration, IIntegrationManagerForCore integrationManager
             , ICombinedVacationRequestAppService appServiceVacation, IPermissionRequestAppService appServicePermission)
            : base(configuration, integrationManager)
        {
            _appService = appService;
            _appServiceVacation = appServiceVacation;
            _appServicePermission = appServicePermission;
        }

        [HttpGet]
        public IActionResult GetMissionRequest()
        {
            // Returns the constant 1 for a plain GET on the controller route, separate from the
            // routed GetMissionRequest overload below.
            return GetOk(1);
        }

        /// <summary>
        /// SearchMissionRequest
        /// </summary>
        /// <param name="search"></param>
        /// <returns></returns>
        [DALTATOPermissionAction(new int[] { 15569 })]
        [HttpPost, Route("SearchMissionRequest")]
        public async Task<IActionResult> SearchMissionRequest([FromBody] RequestSearchDto search)
        {
            try
            {
                // Replaces any SrchUserId sent in the body with the authenticated caller, so a
                // client cannot search under another user's id.
                search.SrchUserId = ActionBy;
                PagingResult<MissionRequestGridDto> val = await _appService.GetAll(search);

                return GetOk(val);
            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }

        /// <summary>
        /// GetMissionRequest
        /// </summary>
        /// <returns></returns>
        [DALTATOPermissionAction(new int[] { 15571 })]
        [HttpGet, Route("GetMissionRequest")]
        public async Task<IActionResult> GetMissionRequest(long missionRequestId, int requestTypeId)
        {
            try
            {
                // This is a synchronous call; the method is async only so the catch block can
                // await the exception handler.
                MissionRequestOutPutDto val = _appService.GetMissionRequest(missionRequestId, requestTypeId);

                return GetOk(val);
            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }

        [DALTATOPermissionAction(new int[] { 15575 })]
        [HttpPost]
        public async Task<IActionResult> Post([FromBody] MissionRequestDto value)
        {
            // A null MissionRequestId is treated as a new record and gets creation audit fields;
            // any other value, including 0, is treated as an edit.
            if (value.MissionRequestId != null)
            {
                value.SetAuditProperties(CreateModifyDto.CreateFactory(ActionBy, ActionDate, FillOptions.ModificationProperties));
            }
            else
            {
                value.SetAuditProperties(CreateModifyDto.CreateFactory(ActionBy, ActionDate, FillOptions.CreationProperties));
            }

            try
            {
                // for change to vacation 
                if (value.RequestTypeId == 11)
                {
                    // Log data and mail settings are assigned on the shared service instance
                    // before the save call, so they are already set when the save runs.
                    _appServiceVacation.LogData = HeaderData.CreateLogData(IPAddress, ActionBy,
                        720,
                        WinUserName, IsAuditingDataEnabled); ;
                    _appServiceVacation.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);

                    await _appServiceVacation.SaveVacationRequestFromMission(value);
                }
                
                else
                {
                    // Any RequestTypeId other than 11 is saved as a permission request, with the
                    // same log and mail setup as the vacation branch.
                    _appServicePermission.LogData = HeaderData.CreateLogData(IPAddress, ActionBy,
                        720,
                       WinUserName, IsAuditingDataEnabled); ;
                    _appServicePermission.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                    await _appServicePermission.SavePermissionRequestFromMission(value);
                }

                // The payload is the HttpStatusCode.OK value itself, not any data from the save.
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }

    }

}

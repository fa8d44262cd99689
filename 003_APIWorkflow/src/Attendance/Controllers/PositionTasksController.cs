/*
 * Serves position-task records over HTTP: a criteria search, the full list, a single record,
 * create, update, delete, a lookup by position code, and a bulk save of a list from an uploaded
 * file. Each action hands its input to the injected IPositionTaskAppService and wraps the
 * service's result with GetOk from WorkflowBaseController. Any exception is caught and turned into
 * a response by DALTATOException.GetException rather than being rethrown. The controller keeps no
 * state of its own beyond the service reference.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using BLL.Workflow._IAppServices.AttendanceRequests;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Models.Workflow;
using Models.Workflow.AttendanceRequests.Dto;
using SharedKernel.Global.Exceptions;
using SharedKernel.Global.Filters;
using DALTATO.Integration;
using DALTATO.ExtensionMethods.Paging;
using API.Workflow.Controllers;

namespace API.Workflow.Attendance.Controllers
{
    public class PositionTasksController: WorkflowBaseController {

        /// <summary>
        /// Does all reads and writes for this controller; assigned once in the constructor and not
        /// replaced.
        /// </summary>
        private readonly IPositionTaskAppService _appService;
        /// <summary>
        /// Configuration and the integration manager go only to the base controller; this class
        /// keeps just the service.
        /// </summary>
        public PositionTasksController(IPositionTaskAppService userAppService, IConfiguration configuration, IIntegrationManagerForCore integrationManager) : base(configuration, integrationManager)
        {
            _appService = userAppService;
        }

        /// <summary>
        /// Criteria arrive as a JSON body on a POST; filtering and the shape of the result are
        /// decided by the service's GetAll.
        /// </summary>
        [HttpPost]
        [Route("SearchPositionTasks")]
        [DALTATOAuthorizationActionAttribute()]
        public async Task<IActionResult> SearchPositionTasks([FromBody] PositionTaskSerchDto searchModel)
        {
            try {
                var ret = await _appService.GetAll(searchModel);
                return GetOk(ret);
            } catch (Exception e) {
                return await DALTATOException.GetException(e);
            }

        }


        /// <summary>
        /// Takes no criteria and returns whatever GetAllList yields.
        /// </summary>
        [HttpGet]
        [Route("GetPositionTasksList")]
        [DALTATOAuthorizationActionAttribute()]
        public async Task<IActionResult> GetPositionTasksList()
        {
            try {
                var ret = await _appService.GetAllList();
                return GetOk(ret);
            } catch (Exception e) {
                return await DALTATOException.GetException(e);
            }
        }


        /// <summary>
        /// The id comes from the route segment and goes unchanged to GetById.
        /// </summary>
        [HttpGet("{id}")]
        [DALTATOAuthorizationActionAttribute()]
        public async Task<IActionResult> Get(int id)
        {
            try {
                var ret = await _appService.GetById(id);
                return GetOk(ret);
            } catch (Exception e) {
                return await DALTATOException.GetException(e);
            }
        }

        /// <summary>
        /// Edit receives both the body DTO and the route id, and the response carries whatever Edit
        /// returns.
        /// </summary>
        [HttpPut("{id}")]
        [DALTATOAuthorizationActionAttribute()]
        public async Task<IActionResult> Put(int id, PositionTasksDto value)
        {
            try {
                var ret =await _appService.Edit(value, id);
                return GetOk(ret);
            } catch (Exception e) {
                return await DALTATOException.GetException(e);
            }
        }

        /// <summary>
        /// The response carries Add's return value, not the posted DTO.
        /// </summary>
        [HttpPost]
        [DALTATOAuthorizationActionAttribute()]
        public async Task<IActionResult> Post([FromBody] PositionTasksDto value)
        {
            try {
                var ret = await _appService.Add(value);
                return GetOk(ret);
            } catch (Exception e) {
                return await DALTATOException.GetException(e);
            }

        }

        /// <summary>
        /// The body of a successful response is the HttpStatusCode.OK enum value, not the removed
        /// record.
        /// </summary>
        [HttpDelete("{id}")]
        [DALTATOAuthorizationActionAttribute()]
        public async Task<IActionResult> Delete(int id)
        {
            try {
                await _appService.Remove(id);
                return GetOk(System.Net.HttpStatusCode.OK);
            } catch (Exception e) {
                return await DALTATOException.GetException(e);
            }
        }


        /// <summary>
        /// positionCode is taken from the route as a raw string and passed through unchanged.
        /// </summary>
        [HttpGet]
        [Route("GetAllByPosition/{positionCode}")]
        public async Task<IActionResult> GetAllByPosition(string positionCode)
        {
            try {
                var ret = await _appService.GetAllByPosition(positionCode);
                return GetOk(ret);
            } catch (Exception e) {
                return await DALTATOException.GetException(e);
            }
        }

        /// <summary>
        /// The whole uploaded list arrives in one request and goes to the service as received,
        /// empty or not.
        /// </summary>
        [HttpPost]
        [DALTATOAuthorizationActionAttribute()]
        [Route("SaveListDataFromUploadFile")]
        public async Task<IActionResult> SaveListDataFromUploadFile([FromBody] List<PositionTasksDto> value)
        {                        
            try {
                // The value returned by the service call goes straight into GetOk.
                var ret = _appService.SaveListDataFromUploadFile(value);                
                return GetOk(ret);
            } catch (Exception e) {
                return await DALTATOException.GetException(e);
            }
        }


    }

}

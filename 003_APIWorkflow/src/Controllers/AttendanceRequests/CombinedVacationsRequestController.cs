/*
 * Exposes the combined vacation request workflow over HTTP by handing each call to one
 * ICombinedVacationRequestAppService and wrapping its result with GetOk. Values from the base
 * controller, such as ActionBy, ActionDate and the header-derived logging and mail flags, are
 * written into the inputs or onto the service before it runs. The write actions (save, remove,
 * cancel) set LogData and SendMailData on the service first, because the service call that follows
 * uses them. Every action catches any exception and returns the response built by
 * DALTATOException.GetException instead of letting it propagate.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;
using BLL.Workflow._IAppServices.AttendanceRequests;
using DAL.Workflow;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Models.Workflow;
using Models.Workflow.AttendanceRequests.Dto;
using SharedKernel.Global.Exceptions;
using SharedKernel.Global.Filters;
using DALTATO.Integration;
using SharedKernel.Global;
using SharedKernel.Global.Dto;

namespace API.Workflow.Controllers.AttendanceRequests
{
    /// <summary>
    /// With the ApiController attribute, simple parameters such as long ids bind from the route or
    /// query, complex DTOs bind from the body, and an invalid model gets an automatic 400 before
    /// the action runs.
    /// </summary>
    [ApiController]
    public class CombinedVacationsRequestController : WorkflowBaseController
    {
        /// <summary>
        /// The one service holding all the business logic. LogData and SendMailData are properties
        /// on this instance, and the write actions assign them just before they call it.
        /// </summary>
        private readonly ICombinedVacationRequestAppService _appService;

        public CombinedVacationsRequestController(ICombinedVacationRequestAppService appService,
            IConfiguration configuration,
            IIntegrationManagerForCore integrationManager) : base(configuration, integrationManager)
        {
            _appService = appService;
        }

        [DALTATOAuthorizationAction]
        [HttpPost]
        [Route("SearchCombinedVacationRequest")]
        public async Task<IActionResult> SearchCombinedVacationRequest([FromBody] RequestSearchDto search)
        {
            try
            {
                // Replaces whatever SrchUserId the client sent with ActionBy, so the search always
                // runs as the calling user. A null body throws here, and the catch turns that into
                // an error response.
                search.SrchUserId = ActionBy;
                var vacationRequest = await _appService.GetAll(search);
                return GetOk(vacationRequest);
            }
            catch (Exception e)
            {
                return await DALTATOException.GetException(e);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpGet("GetDetails/{id}")]
        public async Task<IActionResult> GetDetails(long id)
        {
            try
            {
                // Passes ActionBy along with the id. Get below looks up by unit number alone and
                // does not pass the caller.
                var vacation =await  _appService.GetDetails(id, ActionBy);
                return GetOk(vacation);
            }
            catch (Exception e)
            {
                return await DALTATOException.GetException(e);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpGet("{unitNumber}")]
        public async Task<IActionResult> Get(long unitNumber)
        {
            try
            {
                var vacation = await _appService.GetById(unitNumber);
                return GetOk(vacation);
            }
            catch (Exception e)
            {
                return await DALTATOException.GetException(e);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpPut("{unitNumber}")]
        public async Task<IActionResult> Put(long unitNumber, CombinedVacationRequestDto value)
        {
            // Fills the modification audit fields from ActionBy and ActionDate. This runs before
            // the try, so an exception here, such as one from a null body, is not converted by
            // DALTATOException and falls to the framework's own handling.
            value.SetEditAuditProperties(CreateModifyDto.CreateFactory(ActionBy, ActionDate, FillOptions.ModificationProperties));
            try
            {
                // The service reads LogData and SendMailData during the save, so both are assigned
                // first. Post, Delete and CancelRequest build them from the same arguments.
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy,
                    91, WinUserName, IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                // The route's unitNumber overwrites any UnitNumber in the body. For example, a PUT
                // to /5 whose body says 7 saves unit 5.
                value.UnitNumber = unitNumber;
                await _appService.SaveVacationRequest(value);
                // The response body is the HttpStatusCode.OK value, not the saved entity.
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception e)
            {
                return await DALTATOException.GetException(e);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpPost]
        public async Task<IActionResult> Post([FromBody] CombinedVacationRequestDto value)
        {
            // Calls the same SaveVacationRequest as Put, but fills the creation audit fields
            // instead of the modification ones and keeps whatever UnitNumber the body carries.
            value.SetAuditProperties(CreateModifyDto.CreateFactory(ActionBy, ActionDate, FillOptions.CreationProperties));
            try
            {
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy,
                    91, WinUserName, IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                await _appService.SaveVacationRequest(value);
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception e)
            {
                return await DALTATOException.GetException(e);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpDelete("{unitNumber}")]
        public async Task<IActionResult> Delete(long unitNumber)
        {
            try
            {
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy,
                    91, WinUserName, IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                // Passes ActionBy with the unit number. ActionDate is not passed here, unlike in
                // CancelRequest.
                await _appService.Remove(unitNumber, ActionBy);
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception e)
            {
                return await DALTATOException.GetException(e);
            }
        }

        /// <summary>
        /// The route has no placeholder for id, so ApiController inference binds it from the query
        /// string, as in POST CancelRequest?id=42.
        /// </summary>
        [DALTATOAuthorizationAction]
        [HttpPost]
        [Route("CancelRequest")]
        public async Task<IActionResult> CancelRequest(long id)
        {
            try
            {
                _appService.LogData = HeaderData.CreateLogData(IPAddress, ActionBy,
                    91, WinUserName, IsAuditingDataEnabled);
                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                // Passes the service both ActionBy and ActionDate along with the request id.
                await _appService.CancelRequest(id, ActionBy, ActionDate);
                return GetOk(HttpStatusCode.OK);
            }
            catch (Exception e)
            {
                return await DALTATOException.GetException(e);
            }
        }

        /// <summary>
        /// This action and all those after it have no DALTATOAuthorizationAction attribute and call
        /// the service synchronously. They are async only so the catch can await
        /// DALTATOException.GetException.
        /// </summary>
        [HttpGet("PrepareVacationRequest")]
        public async Task<IActionResult> PrepareVacationRequest(long? unitNumber, bool showVacationTime, bool addEmployees, bool fromSig)
        {
            try
            {
                // The three client flags and the nullable unitNumber are forwarded as received,
                // with ActionBy added as the last argument.
                PrepareVacationRequestDto prepareDto = _appService.PrepareVacationRequest(unitNumber, showVacationTime, addEmployees, fromSig, ActionBy);
                return GetOk(prepareDto);
            }
            catch (Exception e)
            {
                return await DALTATOException.GetException(e);
            }
        }

        [HttpGet("GetVacationConsumption")]
        public async Task<IActionResult> GetVacationConsumption(int employeeId, int? year)
        {
            try
            {
                // year is nullable and passed on unchanged, so a missing query value arrives at
                // the service as null.
                VacationConsumptionDto vacationConsumption = _appService.GetVacationConsumption(employeeId, year);
                return GetOk(vacationConsumption);
            }
            catch (Exception e)
            {
                return await DALTATOException.GetException(e);
            }
        }

        [HttpGet("GetVacationDayOffAndHoliday")]
        public async Task<IActionResult> GetVacationDayOffAndHoliday(int employeeId, DateTime fromDate, DateTime toDate)
        {
            try
            {
                // Returns a bare integer from the service for the employee and date range. Nothing
                // here checks that fromDate precedes toDate.
                int vacationDayOff = _appService.GetVacationDayOffAndHoliday(employeeId, fromDate, toDate);
                return GetOk(vacationDayOff);
            }
            catch (Exception e)
            {
                return await DALTATOException.GetException(e);
            }
        }


        [HttpGet("GetEmployeeVacationBalanceByType")]
        public async Task<IActionResult> GetEmployeeVacationBalanceByType(int employeeCode, DateTime requestDate, DateTime minFromDate, DateTime maxToDate, int vacationCode)
        {
            try
            {
                // Differs from GetEmployeeVacationBalance only by the extra vacationCode argument
                // and the DTO type it returns.
                EmployeeVacationBalanceByTypeDto employeeVacationBalanceByType =
                    _appService.GetEmployeeVacationBalanceByType(employeeCode, requestDate, minFromDate, maxToDate, vacationCode);
                return GetOk(employeeVacationBalanceByType);
            }
            catch (Exception e)
            {
                return await DALTATOException.GetException(e);
            }
        }

        [HttpGet("GetEmployeeVacationBalance")]
        public async Task<IActionResult> GetEmployeeVacationBalance(int employeeCode, DateTime requestDate, DateTime minFromDate, DateTime maxToDate)
        {
            try
            {
                EmployeeInfoAndVacationBalanceDto employeeVacationBalance =
                    _appService.GetEmployeeVacationBalance(employeeCode, requestDate, minFromDate, maxToDate);
                return GetOk(employeeVacationBalance);
            }
            catch (Exception e)
            {
                return await DALTATOException.GetException(e);
            }
        }

        [HttpGet("GetVacationCollectCode")]
        public async Task<IActionResult> GetVacationCollectCode(byte vacationCode)
        {
            try
            {
                // vacationCode binds as a byte, so a query value outside 0 to 255 fails model
                // binding and ApiController answers 400 before this line runs.
                byte collectCode = _appService.GetVacationCollectCode(vacationCode);
                return GetOk(collectCode);
            }
            catch (Exception e)
            {
                return await DALTATOException.GetException(e);
            }
        }

        [HttpGet("GetVacationToDateIfHaveMaxDaysPerMonth")]
        public async Task<IActionResult> GetVacationToDateIfHaveMaxDaysPerMonth(byte vacationTypeId, string fromDateStr)
        {
            try
            {
                // fromDateStr is passed as a raw string with no parsing here, so this action
                // itself does not reject a malformed date.
                CombinedVacationMaxDaysPerMonthDto maxDaysPerMonth = _appService.GetVacationToDateIfHaveMaxDaysPerMonth(vacationTypeId, fromDateStr);
                return GetOk(maxDaysPerMonth);
            }
            catch (Exception e)
            {
                return await DALTATOException.GetException(e);
            }
        }

        [HttpPost("CheckEmpHaveFingerprint")]
        public async Task<IActionResult> CheckEmpHaveFingerprint([FromBody] CombinedVacationRequestDto value)
        {
            try
            {
                // Accepts a full request DTO in the body but only returns the boolean the service
                // computes. No audit fields are set and no LogData or SendMailData is assigned.
                bool isValid = _appService.CheckEmpHaveFingerprint(value);
                return GetOk(isValid);
            }
            catch (Exception e)
            {
                return await DALTATOException.GetException(e);
            }
        }

        [HttpGet("GetEmployeeDetailsAndVacationBalance")]
        public async Task<IActionResult> GetEmployeeDetailsAndVacationBalance(int employeeCode, DateTime requestDate, DateTime minFromDate, DateTime maxToDate, double? unitNumber)
        {
            try
            {
                // unitNumber is a nullable double here, whereas the other actions use long. It is
                // forwarded unchanged together with ActionBy and the employee and date arguments.
                var result =
                    _appService.GetEmployeeDetailsAndVacationBalance(ActionBy, employeeCode, requestDate, minFromDate, maxToDate, unitNumber);
                return GetOk(result);
            }
            catch (Exception e)
            {
                return await DALTATOException.GetException(e);
            }
        }

        [HttpGet("GetCombinedVacationRequestForAirTicketRequired")]
        public async Task<IActionResult> GetCombinedVacationRequestForAirTicketRequired(int SrchEmployeeId)
        {
            try
            {
                // Builds a fixed search instead of accepting one. Only the employee id comes from
                // the query; main type is 0, DeptAccepted and HRAccepted are true,
                // SrchAirTicketRequired is 1, SrchUserId is forced to ActionBy, and a fresh
                // default PagingRequest is used. The same GetAll as SearchCombinedVacationRequest
                // then runs it.
                RequestSearchDto requestSearchDto = new RequestSearchDto
                {
                    SrchEmployeeId = SrchEmployeeId,
                    SrchMainType = 0,
                    DeptAccepted = true,
                    HRAccepted = true,
                    SrchUserId = ActionBy,
                    SrchAirTicketRequired = Convert.ToByte(1),
                    PagingRequest = new DALTATO.ExtensionMethods.Paging.PagingRequest()
                };
                var vacationRequest = await _appService.GetAll(requestSearchDto);
                return GetOk(vacationRequest);
            }
            catch (Exception e)
            {
                return await DALTATOException.GetException(e);
            }
        }

        [HttpGet("GetCombinedVacationRequestConfigParameter")]
        public async Task<IActionResult> GetCombinedVacationRequestConfigParameter()
        {
            try
            {
                // Takes no input and returns the service's configuration parameter object as is.
                VacationRequestConfigParameter result = _appService.GetCombinedVacationRequestConfigParameter();
                return GetOk(result);
            }
            catch (Exception e)
            {
                return await DALTATOException.GetException(e);
            }
        }
    }
}

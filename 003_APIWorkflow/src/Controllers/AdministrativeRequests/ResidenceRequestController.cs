/*
 * Exposes HTTP endpoints for residence requests, passing each call on to the injected
 * IResidenceRequestAppService and wrapping its result with GetOk from the base controller. Every
 * action has the same shape: a try block that calls the service and a catch that hands any
 * exception to DALTATOException.GetException, which builds the error response. The write actions
 * (Put, Post and Delete) first set LogData and SendMailData on the shared service instance from
 * request header values and only then call Edit, Add or Remove. The lookup endpoints and the
 * employee search carry no DALTATOAuthorizationAction attribute.
 */
using System;
using System.Threading.Tasks;
using BLL.Workflow._IAppServices.AdministrativeRequests;
using Microsoft.AspNetCore.Mvc;
using Models.Workflow;
using Models.Workflow.AdministrativeRequests.Dto;
using SharedKernel.Global.Exceptions;
using SharedKernel.Global.Filters;
using DALTATO.Integration;
using Microsoft.Extensions.Configuration;
using DAL.Workflow;
using SharedKernel.Global;
using SharedKernel.Global.Dto;

namespace API.Workflow.Controllers.AdministrativeRequests
{
    /// <summary>
    /// Request context such as ActionBy, ActionDate, IPAddress, WinUserName and IsFromMobile comes
    /// from WorkflowBaseController, which this controller never sets.
    /// </summary>
    public class ResidenceRequestController : WorkflowBaseController
    {
        /// <summary>
        /// Service for all residence request operations; the write actions assign LogData and
        /// SendMailData on it before each call.
        /// </summary>
        private readonly IResidenceRequestAppService _appService;

        /// <summary>
        /// Configuration and the integration manager go only to the base constructor; this class
        /// keeps only the app service.
        /// </summary>
        public ResidenceRequestController(
            IResidenceRequestAppService appService
          , IConfiguration configuration
          , IIntegrationManagerForCore integrationManager)
            : base(configuration, integrationManager)
        {
            _appService = appService;
        }

        [DALTATOAuthorizationAction]
        [HttpPost, Route("SearchResidenceRequest")]
        public async Task<IActionResult> SearchResidenceRequest([FromBody] RequestSearchDto search)
        {
            try
            {
                // GetAll is called without await and its result goes to GetOk unchanged.
                var response = _appService.GetAll(search);

                return GetOk(response);
            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpGet, Route("GetDetails/{id}")]
        public async Task<IActionResult> GetDetails(int id)
        {
            try
            {
                // Mobile callers get the plain details, while other callers get the result of
                // GetDetailsWithNavigation; both return the same DTO type.
                if (IsFromMobile)
                {
                    WfResidenceRequestOutPutDto response = await _appService.GetDetails(id);

                    return GetOk(response);
                }
                else
                {
                    WfResidenceRequestOutPutDto response = await _appService.GetDetailsWithNavigation(id);

                    return GetOk(response);
                }
            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpGet, Route("GetWithOutSigById/{id}")]
        public async Task<IActionResult> GetWithOutSigById(int id)
        {
            try
            {
                // The service result is passed straight to GetOk without await, like the search
                // endpoint.
                return GetOk(_appService.GetWithOutSigById(id));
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
                // Uses GetById, which is a different service method from GetDetails and
                // GetWithOutSigById.
                WfResidenceRequestOutPutDto response = await _appService.GetById(id);

                return GetOk(response);
            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }

        [HttpPut("{id}")]
        [DALTATOAuthorizationAction]
        public async Task<IActionResult> Put(int id, WfResidenceRequestSaveDto value)
        {
            // Fills the modification audit fields from the caller and request time before the
            // service sees the DTO.
            value.SetEditAuditProperties(CreateModifyDto.CreateFactory(ActionBy, ActionDate, FillOptions.ModificationProperties));
            try
            {
                // The log data must be set before Edit so the service has it for this request;
                // Post and Delete pass the same constant 392.
                _appService.LogData = HeaderData.CreateLogData(IPAddress,
                                                               ActionBy,
                                                               392,
                                                               WinUserName,
                                                               IsAuditingDataEnabled);

                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                // The route id always overwrites MasterRequestCode, so any value for it in the
                // body is ignored.
                value.MasterRequestCode = id;
                // Forwards the mobile flag on the DTO so the service can branch on the client type
                // during Edit.
                value.IsFromMobile = IsFromMobile;

                await _appService.Edit(value);

                // Returns a status code value as the payload, not the edited entity.
                return GetOk(System.Net.HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }

        [DALTATOAuthorizationAction]
        [HttpPost]
        public async Task<IActionResult> Post([FromBody] WfResidenceRequestSaveDto value)
        {
            // Unlike Put, this fills the creation audit fields.
            value.SetAuditProperties(CreateModifyDto.CreateFactory(ActionBy, ActionDate, FillOptions.CreationProperties));
            try
            {
                _appService.LogData = HeaderData.CreateLogData(IPAddress,
                                                               ActionBy,
                                                               392,
                                                               WinUserName,
                                                               IsAuditingDataEnabled);

                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                // The DTO gets no id from the route here; Add receives it as posted apart from the
                // audit fields and the mobile flag.
                value.IsFromMobile = IsFromMobile;

                await _appService.Add(value);

                return GetOk(System.Net.HttpStatusCode.OK);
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
                _appService.LogData = HeaderData.CreateLogData(IPAddress,
                                                               ActionBy,
                                                               392,
                                                               WinUserName,
                                                               IsAuditingDataEnabled);

                _appService.SendMailData = HeaderData.SendMailData(IsSendMail, IsGeneralPassword);
                // ActionBy is passed with the id, so the service knows who removed the request,
                // along with the log data set just before.
                await _appService.Remove(id, ActionBy);

                return GetOk(System.Net.HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }

        [HttpPost, Route("GetEmployeeByDivisionAndResidenceType")]
        public async Task<IActionResult> GetEmployeeByDivisionAndResidenceType([FromBody] SearchEmployeeResidenceDto search)
        {
            try
            {
                // The current ActionBy is passed in with the search filter, so the result can
                // depend on who is calling.
                var response = _appService.GetEmployeeByDivisionAndResidenceType(ActionBy, search);

                return GetOk(response);
            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }

        [HttpGet, Route("GetResidenceType")]
        public async Task<IActionResult> GetResidenceType()
        {
            try
            {
                // Returns the list of residence types; takes no input and needs no authorization
                // attribute.
                var response = _appService.GetResidenceType();

                return GetOk(response);
            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }


        [HttpGet, Route("GetTypeResidencyFees")]
        public async Task<IActionResult> GetTypeResidencyFees()
        {
            try
            {
                // The route says Fees, but the service method it calls is the singular
                // GetTypeResidencyFee.
                var response = _appService.GetTypeResidencyFee();

                return GetOk(response);
            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }
                

        /// <summary>
        /// The route name GetTrackResidenceType differs from the method name, and both int
        /// parameters are bound from the query string.
        /// </summary>
        [HttpGet, Route("GetTrackResidenceType")]
        public async Task<IActionResult> GetTrackForResidenceType(int employeeCode, int residenceTypeCode)
        {
            try
            {
                var response = _appService.GetTrackForResidenceType(employeeCode,residenceTypeCode);

                return GetOk(response);
            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }
        }

        [HttpGet, Route("GetResidenceTypeAndRequestPrints")]
        public async Task<IActionResult> GetResidenceTypeAndRequestPrints(int requestId)
        {
            try
            {
                // The only lookup here that is awaited; it returns residence types and request
                // prints together for one request.
                ResidenceTypesAndRequestPrintDto  response = await _appService.GetResidenceTypeAndRequestPrint(requestId);
          
                return GetOk(response);
            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }

        }

        [HttpGet, Route("ResidencyFeesNationalitiesEstablishment")]
        public async Task<IActionResult> ResidencyFeesNationalitiesEstablishment()
        {
            try
            {                
                // Takes no parameters and returns the service result unchanged.
                var response = _appService.ResidencyFeesNationalitiesEstablishment();
                return GetOk(response);
            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }

        }

        /// <summary>
        /// A GET that changes data: requestId and paymentNo come from the query string and are
        /// passed to the service.
        /// </summary>
        [DALTATOAuthorizationAction]
        [HttpGet, Route("ChangeResidenceRequestPaymentNo")]
        public async Task<IActionResult> ChangeResidenceRequestPaymentNo(int requestId, string paymentNo)
        {
            try
            {
                // The bool from the service is returned as the payload, so callers must read it to
                // know the outcome.
                bool response = await _appService.ChangeResidenceRequestPaymentNo(requestId, paymentNo);

                return GetOk(response);
            }
            catch (Exception ex)
            {
                return await DALTATOException.GetException(ex);
            }

        }

    }

}

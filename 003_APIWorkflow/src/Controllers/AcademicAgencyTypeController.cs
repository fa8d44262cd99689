/*
 * Exposes read, create, update and delete operations on academic agency types through
 * IAcademicAgencyTypeAppService. Read actions forward to GetAll or GetById and wrap the result
 * with GetOk. For writes, the DTO first gets an audit object from ActionBy and ActionDate, and the
 * service's LogData is then filled from request headers before Save or Remove runs. Save covers
 * both insert and update, distinguished only by receiving 0 or the route id. Exceptions raised
 * inside each try block are converted by DALTATOException.GetException.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using BLL.Workflow._IAppServices.Academic;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Models.Workflow;
using SharedKernel.Global.Exceptions;
using DALTATO.ApiCoreBase;
using DALTATO.Integration;
using SharedKernel.Global;
using SharedKernel.Global.Dto;

namespace API.Workflow.Controllers
{
    public class AcademicAgencyTypeController : DALTATOControllerBaseController
    {
        /// <summary>
        /// Its LogData property is overwritten by each write action before the service is called.
        /// </summary>
        private readonly IAcademicAgencyTypeAppService _appService;
        public AcademicAgencyTypeController(IAcademicAgencyTypeAppService appService, IConfiguration configuration, IIntegrationManagerForCore integrationManager) : base(configuration, integrationManager)
        {
            _appService = appService;
        }
        [HttpGet]
        public async Task<IActionResult> GetAcademicAgencyType()
        {
            try {
                // Returns the full set from GetAll, unpaged.
                IList<AcademicAgencyTypeDto> ret = _appService.GetAll();
                return GetOk(ret);
            } catch (System.Exception e) {
                return await DALTATOException.GetException(e);
            }
        }


        [HttpGet("{id}")]
        public async Task<IActionResult> Get(int id)
        {
            try {
                AcademicAgencyTypeDto ret = _appService.GetById(id);
                return GetOk(ret);
            } catch (System.Exception e) {
                return await DALTATOException.GetException(e);
            }
        }

        /// <summary>
        /// The audit is built with FillOptions.AllProperties here, whereas Post uses
        /// CreationProperties.
        /// </summary>
        [HttpPut("{id}")]
        public async Task<IActionResult> Put(int id, AcademicAgencyTypeDto value)
        {
            // Because this line precedes the try block, a failure here, such as a null body, is
            // not turned into an error response by DALTATOException.
            value.Audit = CreateModifyDto.CreateFactory(ActionBy, ActionDate, FillOptions.AllProperties);
            try {
                // Must run before Save so that the write carries this request's IP address, user
                // and menu code.
                _appService.LogData = DAL.Workflow.HeaderData.CreateLogData(IPAddress, ActionBy, MenuCode, WinUserName, IsAuditingDataEnabled);
                _appService.Save(value, id);
                // Echoes the DTO as sent plus its new audit; Save's effects are not read back.
                return GetOk(value);
            } catch (System.Exception e) {
                return await DALTATOException.GetException(e);
            }
        }

        [HttpPost]
        public async Task<IActionResult> Post([FromBody] AcademicAgencyTypeDto value)
        {
            value.Audit = CreateModifyDto.CreateFactory(ActionBy, ActionDate, FillOptions.CreationProperties);
            try {
                _appService.LogData = DAL.Workflow.HeaderData.CreateLogData(IPAddress, ActionBy, MenuCode, WinUserName, IsAuditingDataEnabled);
                // Passes 0 in place of an id, unlike Put, which passes the route id.
                _appService.Save(value, 0);
                return GetOk(value);
            } catch (System.Exception e) {
                return await DALTATOException.GetException(e);
            }

        }

        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete(int id)
        {
            try {
                _appService.LogData = DAL.Workflow.HeaderData.CreateLogData(IPAddress, ActionBy, MenuCode, WinUserName, IsAuditingDataEnabled);
                _appService.Remove(id);
                // The success body is the HttpStatusCode.OK enum value, not the deleted record.
                return GetOk(System.Net.HttpStatusCode.OK);
            } catch (System.Exception e) {
                return await DALTATOException.GetException(e);
            }
        }

    }
}

using DALTATO.ApiCoreBase;
using DALTATO.Integration;
using Microsoft.Extensions.Configuration;
using SharedKernel.Global.Helper;
using System;

namespace API.Workflow.Controllers
{
    /// <summary>
    /// Base of the workflow controllers: adds the caller's country and client time.
    /// </summary>
    public class WorkflowBaseController : DALTATOControllerBaseController
    {
        public WorkflowBaseController(IConfiguration configuration, IIntegrationManagerForCore integrationManager)
            : base(configuration, integrationManager)
        {
        }

        protected string CountryCode => Header("countryCode");

        protected DateTime GetClientDateTime(DateTime date) => DateUtilities.GetClientDateTime(date, null);
    }
}

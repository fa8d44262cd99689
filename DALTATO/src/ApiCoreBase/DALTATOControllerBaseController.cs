/*
 * Gives every API controller its configuration, its integration manager and typed views of the
 * request headers. Each property reads its header again on every access. A missing or blank
 * header, or no HttpContext at all, becomes 0, false or null. A header whose text will not convert
 * makes the property throw FormatException.
 */
using DALTATO.Integration;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using System;

namespace DALTATO.ApiCoreBase
{
    /// <summary>
    /// Base of every API controller: routes under api/[controller] and reads the caller's data
    /// (user, menu, audit and mail switches) from the request headers.
    /// </summary>
    [ApiController]
    [Route("api/[controller]")]
    public class DALTATOControllerBaseController : ControllerBase
    {
        protected readonly IConfiguration Configuration;
        protected readonly IIntegrationManagerForCore IntegrationManager;

        public DALTATOControllerBaseController(IConfiguration configuration, IIntegrationManagerForCore integrationManager)
        {
            Configuration = configuration;
            IntegrationManager = integrationManager;
        }

        protected int ActionBy => Convert.ToInt32(Header("actionBy") ?? "0");
        /// <summary>
        /// Read again on every access, in the server's local time, so two reads in one request can
        /// differ; keep one value when several records must share a stamp.
        /// </summary>
        protected DateTime ActionDate => DateTime.Now;
        protected string IPAddress => HttpContext?.Connection.RemoteIpAddress?.ToString();
        protected int MenuCode => Convert.ToInt32(Header("menuCode") ?? "0");
        protected string WinUserName => Header("winUserName");
        protected bool IsAuditingDataEnabled => Flag("isAuditingDataEnabled");
        protected bool IsSendMail => Flag("isSendMail");
        protected bool IsGeneralPassword => Flag("isGeneralPassword");
        protected bool IsFromMobile => Flag("isFromMobile");

        protected IActionResult GetOk(object value) => Ok(value);

        protected string Header(string name)
        {
            var value = HttpContext?.Request.Headers[name].ToString();
            return string.IsNullOrWhiteSpace(value) ? null : value;
        }

        /// <summary>
        /// Convert.ToBoolean accepts "true" or "false" in any case, so "TRUE" gives true, while "1"
        /// throws.
        /// </summary>
        private bool Flag(string name) => Convert.ToBoolean(Header(name) ?? "false");
    }
}

using DAL.Workflow;
using DAL.Workflow.ApplicationContext;
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace BLL.Workflow.Helper
{
    /// <summary>The state a push tells the app a request is in.</summary>

    /// <summary>Mail template types (EmailTemplates.EmailTemplateTypeCode).</summary>

    /// <summary>What a mail template appends to its subject.</summary>

    /// <summary>Request attachments on the server's disk, under ErpPhysicalPath.</summary>
    public class LocalStorageManagement
    {
        /// <summary>The folder of a request's attachments: WorkFlow/type (3 digits)/request id (7 digits).</summary>
        public string GetWorkFlowPathAttachment(long requestId, RequestType requestType)
            => Path.Combine(Path.GetFullPath(AppConfiguration.ErpPhysicalPath ?? "", AppContext.BaseDirectory), "WorkFlow", ((int)requestType).ToString("000"), requestId.ToString("0000000"));

        public void SaveFile(string physicalPath, string base64, string fileName)
        {
            Directory.CreateDirectory(physicalPath);
            File.WriteAllBytes(Path.Combine(physicalPath, fileName), Convert.FromBase64String(base64));
        }
    }


}

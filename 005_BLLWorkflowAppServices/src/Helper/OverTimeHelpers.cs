using DAL.Workflow;
using DAL.Workflow.ApplicationContext;
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace BLL.Workflow.Helper
{
    /// <summary>The state a push tells the app a request is in.</summary>
    public enum RequestStatus
    {
        New = 1
    }

    /// <summary>Mail template types (EmailTemplates.EmailTemplateTypeCode).</summary>
    public enum EmailTemplateCodes
    {
        NewRequest = 1
    }

    /// <summary>What a mail template appends to its subject.</summary>
    public enum SubjectAppendItems
    {
        EmployeeArabicName = 1,
        EmployeeEngilshName = 2
    }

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

    public static class RazorTemplateEngine
    {
        /// <summary>Writes the model's values in place of the template's @Model.Property markers.</summary>
        public static string RazorParse(this string template, object model)
            => template == null ? null : Regex.Replace(template, @"@Model\.(\w+)", m => Convert.ToString(model.GetType().GetProperty(m.Groups[1].Value)?.GetValue(model)));
    }

    public static class ExtentionMethods
    {
        /// <summary>The text of an HTML fragment: tags removed, entities decoded.</summary>
        public static string HTMLStripper(this string html) => html == null ? null : System.Net.WebUtility.HtmlDecode(Regex.Replace(html, "<[^>]*>", string.Empty));
    }
}

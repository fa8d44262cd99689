using System;
using System.Net;
using System.Text.RegularExpressions;

namespace BLL.Workflow.Helper
{
    /// <summary>Kinds of request mail (EmailTemplates.EmailTemplateTypeCode).</summary>
    public enum EmailTemplateCodes
    {
        NewRequest = 1,
        CancelRequest = 2
    }

    /// <summary>What a template's SubjectAppendCode adds to the subject.</summary>
    public enum SubjectAppendItems
    {
        Employee_Name_Arabic = 1,
        Employee_Name_English = 2,
        Vacation_Type_Name_Arabic = 3,
        Vacation_Type_Name_English = 4,
        EmployeeArabicName = Employee_Name_Arabic,
        EmployeeEngilshName = Employee_Name_English
    }

    /// <summary>Renders a mail template: each @Model.Name is replaced by that property of the model (HTML-encoded).</summary>
    public static class RazorTemplateEngine
    {
        public static string RazorParse<T>(this string template, T model)
            => template == null ? null : Regex.Replace(template, @"@Model\.(\w+)", m =>
                WebUtility.HtmlEncode(Convert.ToString(typeof(T).GetProperty(m.Groups[1].Value)?.GetValue(model))));
    }

    public static class ExtentionMethods
    {
        /// <summary>The text of HTML: tags removed, entities decoded.</summary>
        public static string HTMLStripper(this string html) => WebUtility.HtmlDecode(Regex.Replace(html, "<[^>]*>", string.Empty));
    }

    /// <summary>A report the report server renders: its file, area and record selection.</summary>
    public class ReportQueryString
    {
        public string ReportName { get; set; }
        public string ReportArea { get; set; }
        public string SelectionFormula { get; set; }
    }

    /// <summary>What is posted to the report server (CrystalReportUrl): who asks, in which language, and the report.</summary>
    public class CrystalReportRequest
    {
        public int UserCode { get; set; }
        public int EmployeeCode { get; set; }
        public string Language { get; set; }
        public string ExportFormat { get; set; }
        public ReportQueryString QueryString { get; set; }
    }
}

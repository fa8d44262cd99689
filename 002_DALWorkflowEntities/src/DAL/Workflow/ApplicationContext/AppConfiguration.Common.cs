using SharedKernel.Global;
using System;
using System.Globalization;
using System.IO;

namespace DAL.Workflow.ApplicationContext
{
    public static partial class AppConfiguration
    {
        /// <summary>The request's UI language (the Culture header Startup applies): Arabic for "ar", else English.</summary>
        public static Languages CurrentLanguage => CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "ar" ? Languages.Arabic : Languages.English;
        public static bool IsHijri;
        public static string CountryCode => ConnectionManager.CountryCode;

        /// <summary>The folder of the branch's files (archive, circulars), and the workflow folder in blob storage.</summary>
        public static string BranchFolder = Path.Combine(AppContext.BaseDirectory, "Files");
        public static string WorkFlowFolder = "Workflow";
    }
}

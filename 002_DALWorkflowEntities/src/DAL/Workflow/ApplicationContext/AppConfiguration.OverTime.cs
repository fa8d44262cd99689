using SharedKernel.Global;
using System.Globalization;

namespace DAL.Workflow.ApplicationContext
{
    public static partial class AppConfiguration
    {
        /// <summary>The language of the current request's culture.</summary>
        public static Languages CurrentLanguage => CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "ar" ? Languages.Arabic : Languages.English;

        /// <summary>The blob folder of workflow attachments.</summary>
        public static string WorkFlowFolder;
    }
}

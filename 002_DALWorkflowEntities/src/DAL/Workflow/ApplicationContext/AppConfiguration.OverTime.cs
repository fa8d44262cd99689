using SharedKernel.Global;
using System.Globalization;

namespace DAL.Workflow.ApplicationContext
{
    public static partial class AppConfiguration
    {
        /// <summary>The language of the current request's culture (Languages).</summary>
        public static int CurrentLanguage => CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "ar" ? (int)Languages.Arabic : (int)Languages.English;
    }
}

using SharedKernel.Global;
using System.Globalization;

namespace DAL.Workflow.ApplicationContext
{
    public static partial class AppConfiguration
    {
        /// <summary>The language of the request's culture (the Culture header).</summary>
        public static Languages CurrentLanguage => CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "ar" ? Languages.Arabic : Languages.English;
    }
}

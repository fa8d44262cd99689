using System.Globalization;

namespace DAL.Workflow.ApplicationContext
{
    public static partial class AppConfiguration
    {
        /// <summary>The language of the request being served ("ar", "en", ...), from its culture.</summary>
        public static string CurrentLanguage => CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
    }
}

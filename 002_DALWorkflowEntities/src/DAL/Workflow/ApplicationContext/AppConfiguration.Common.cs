using SharedKernel.Global;

namespace DAL.Workflow.ApplicationContext
{
    public static partial class AppConfiguration
    {
        public static Languages CurrentLanguage;
        public static bool IsHijri;
        public static string CountryCode => ConnectionManager.CountryCode;
    }
}

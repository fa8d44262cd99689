using DAL.Workflow.ApplicationContext;
using Models.Workflow;
using SharedKernel.Global;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace BLL.Workflow.Helper
{
    /// <summary>Fixed lists the forms offer, labelled in the current language.</summary>
    public static class LookupResources
    {
        private static CultureInfo Culture => CultureInfo.GetCultureInfo(AppConfiguration.CurrentLanguage == Languages.Arabic ? "ar-EG" : "en-US");

        /// <summary>The twelve months, code 1 to 12.</summary>
        public static List<LookupDto> GetMonths()
            => Enumerable.Range(1, 12).Select(m => new LookupDto { LookupCode = m, LookupName = Culture.DateTimeFormat.GetMonthName(m) }).ToList();

        /// <summary>The punch directions (FingerAreaDirectionType).</summary>
        public static List<LookupDto> GetDirectionTypes()
            => new List<LookupDto>
            {
                new LookupDto { LookupCode = (int)FingerAreaDirectionType.In, LookupName = AppConfiguration.CurrentLanguage == Languages.Arabic ? "دخول" : "In" },
                new LookupDto { LookupCode = (int)FingerAreaDirectionType.Out, LookupName = AppConfiguration.CurrentLanguage == Languages.Arabic ? "خروج" : "Out" }
            };
    }
}

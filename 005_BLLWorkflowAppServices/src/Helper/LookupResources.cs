using DAL.Workflow.ApplicationContext;
using Models.Workflow.BasicData.Dto;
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
            => Lookup(((int)FingerAreaDirectionType.In, "In", "دخول"), ((int)FingerAreaDirectionType.Out, "Out", "خروج"));

        /// <summary>How a salary band acts on pay.</summary>
        public static List<LookupDto> GetBandSystemEffect() => Lookup((1, "Addition", "استحقاق"), (2, "Deduction", "استقطاع"));

        /// <summary>Who a financial payment type serves: HR or finance.</summary>
        public static List<LookupDto> GetFinancialPaymentTypeRelatedLookup() => Lookup((1, "HR", "الموارد البشرية"), (2, "Finance", "المالية"));

        /// <summary>Whose cost centre a payment is charged to.</summary>
        public static List<LookupDto> GetCostCenterRelated() => Lookup((1, "Employee cost center", "مركز تكلفة الموظف"), (2, "Other cost center", "مركز تكلفة آخر"));

        /// <summary>The request a promotion reason belongs to (RelatedRequestId).</summary>
        public static List<LookupDto> GetRelatedRequest() => Lookup((1, "Transfer", "نقل"), (2, "Promotion", "ترقية"));

        /// <summary>The period a request count limit (MaxRequestCountType) is counted over.</summary>
        public static List<LookupDto> GetMaxRequestCountType() => Lookup((1, "Per year", "سنويا"), (2, "Per month", "شهريا"), (3, "During service", "طوال الخدمة"));

        /// <summary>Who a scholarship is for.</summary>
        public static List<LookupDto> GetScholarshipFor() => Lookup((1, "Employee", "الموظف"), (2, "Employee's child", "أبناء الموظف"));

        private static List<LookupDto> Lookup(params (int Code, string Name, string ArabicName)[] items)
            => items.Select(i => new LookupDto { LookupCode = i.Code, LookupName = AppConfiguration.CurrentLanguage == Languages.Arabic ? i.ArabicName : i.Name }).ToList();
    }
}

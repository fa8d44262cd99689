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
        public static List<LookupDto> GetOnboardingStatuses() => Lookup((1, "New", "جديد"), (2, "In progress", "قيد التنفيذ"), (3, "Completed", "مكتمل"));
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

        /// <summary>The request types the common lists name.</summary>
        public static List<LookupDto> GetRequestType() => Lookup((1, "Vacation", "إجازة"), (2, "Permission", "إذن"), (3, "Overtime", "عمل إضافي"), (4, "Mission", "مأمورية"));

        /// <summary>The states of a recruitment job.</summary>
        public static List<LookupDto> GetRecJobStatus() => Lookup((1, "Open", "مفتوحة"), (2, "Closed", "مغلقة"));

        /// <summary>What an overtime amount is reckoned from.</summary>
        public static List<LookupDto> GetOvertimeDependOnType() => Lookup((1, "Basic salary", "الراتب الأساسي"), (2, "Total salary", "إجمالي الراتب"));

        /// <summary>How a loan is paid back.</summary>
        public static List<LookupDto> GetInstallmentTypes() => Lookup((1, "Monthly", "شهري"), (2, "Yearly", "سنوي"));

        /// <summary>How a user is named on screens.</summary>
        public static List<LookupDto> GetDisplayUserNameType() => Lookup((1, "User name", "اسم المستخدم"), (2, "Employee name", "اسم الموظف"));

        /// <summary>The languages a business card is printed in.</summary>
        public static List<LookupDto> GetCardLanguage() => Lookup((1, "Arabic", "عربي"), (2, "English", "إنجليزي"), (3, "Arabic and English", "عربي وإنجليزي"));

        /// <summary>The payroll calculations of a month, 1 to the closing transaction number.</summary>
        public static List<LookupDto> GetCalculationNumber(int closingTransactionNumber)
            => Enumerable.Range(1, System.Math.Max(closingTransactionNumber, 0)).Select(i => new LookupDto { LookupCode = i, LookupName = i.ToString(CultureInfo.InvariantCulture) }).ToList();

        /// <summary>How an allowance is paid: as money or as balance.</summary>
        public static List<LookupDto> GetAllowanceType() => Lookup((1, "Amount", "مبلغ"), (2, "Balance", "رصيد"));

        private static List<LookupDto> Lookup(params (int Code, string Name, string ArabicName)[] items)
            => items.Select(i => new LookupDto { LookupCode = i.Code, LookupName = AppConfiguration.CurrentLanguage == Languages.Arabic ? i.ArabicName : i.Name }).ToList();
    }
}

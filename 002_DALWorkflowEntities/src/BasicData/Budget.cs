/*
 * Budget row keyed by an auto serial. It holds year, period, section and position codes, account
 * and center strings, and budget and actual figures, including local and foreign splits. It has no
 * navigations.
 */
namespace DAL.Workflow.Entities.BasicData
{
    public class Budget
    {
        public int SerialAuto { get; set; }

        public int? PYear { get; set; }

        public byte? Period { get; set; }

        public string SectionCode { get; set; }

        public string PositionCode { get; set; }

        /// <summary>
        /// Called Budget1 because a C# member cannot share the name of its enclosing class Budget.
        /// </summary>
        public int? Budget1 { get; set; }

        public string Acc { get; set; }

        public string Center { get; set; }

        public string ACCHours { get; set; }

        public int? Actual { get; set; }

        public int? Cagual_Actual { get; set; }

        public double? BudgetLocal { get; set; }

        public double? BudgetForeigner { get; set; }

        public double? ActualLocal { get; set; }

        public double? ActualForeigner { get; set; }
    }
}

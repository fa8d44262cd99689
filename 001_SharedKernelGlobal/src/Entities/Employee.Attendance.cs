using System;

namespace SharedKernel.Global.Entities
{
    public partial class Employee
    {
        /// <summary>The employee's weekly days off, as DayOfWeek numbers separated by commas (e.g. "5,6").</summary>
        public string DayOffs { get; set; }
        /// <summary>The employee's vacation lines are not split by month.</summary>
        public bool OutAutoWeekendDay { get; set; }
    }
}

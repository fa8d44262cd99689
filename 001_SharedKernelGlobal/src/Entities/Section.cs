/*
 * Describes one section within a department. It holds names, a DepartmentCode string with its
 * Department navigation, a cost center, and budget and actual counts, both overall and split into
 * manager/normal and local/foreign. It also holds manager codes and the employees in the section.
 */
using System;
using System.Collections.Generic;

namespace SharedKernel.Global.Entities
{
    public class Section
    {
        public string SectionCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        /// <summary>
        /// DepartmentCode stores the key while Department holds the linked object, and nothing in
        /// this class keeps the two consistent.
        /// </summary>
        public string DepartmentCode { get; set; }
        public string CostCenter { get; set; }
        public Nullable<int> Budget { get; set; }
        public Nullable<int> Actual { get; set; }
        public Nullable<int> Cagual_Actual { get; set; }
        public Nullable<bool> Closed { get; set; }
        public Nullable<int> ActualManager { get; set; }
        public Nullable<int> ActualNormal { get; set; }
        public string TempSort { get; set; }
        public Nullable<int> MandatoryLocation { get; set; }
        public Nullable<int> BudgetManager { get; set; }
        public Nullable<int> BudgetNormal { get; set; }
        public Nullable<int> ManagerCode { get; set; }
        public Nullable<System.DateTime> LastTimeCheckDate { get; set; }
        public Nullable<bool> AllowedCreditHours { get; set; }
        public Nullable<int> OccupancyTypeCode { get; set; }
        /// <summary>
        /// Local and foreign budget and actual figures are doubles, while the other budget and
        /// actual counts are integers.
        /// </summary>
        public Nullable<double> BudgetLocal { get; set; }
        public Nullable<double> BudgetForeigner { get; set; }
        public Nullable<double> ActualLocal { get; set; }
        public Nullable<double> ActualForeigner { get; set; }
        public Nullable<int> FPCode { get; set; }
        public string WDName { get; set; }
        public Nullable<int> ManagerCode2 { get; set; }

        public virtual Department Department { get; set; }
        /// <summary>
        /// It has no initializer, so Employees stays null until something assigns or loads it.
        /// </summary>
        public virtual ICollection<Employee> Employees { get; set; }

    }
}

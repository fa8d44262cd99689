/*
 * Describes one job position. It holds names, level and grade codes, budget and actual headcounts,
 * salary bounds and a raise amount, certificate and licence requirements, chart display flags, and
 * budget and actual figures split into local and foreign. UpperPosition is a string, the same type
 * as PositionCode.
 */
using System;

namespace SharedKernel.Global.Entities
{
    public class Position
    {
        public string PositionCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        /// <summary>
        /// A nullable byte, the same type as Level.LevelCode.
        /// </summary>
        public Nullable<byte> LevelCode { get; set; }
        public Nullable<double> AverageSalary { get; set; }
        public Nullable<bool> HealthCertificate { get; set; }
        public Nullable<byte> GuestCode { get; set; }
        /// <summary>
        /// Budget and Actual are short counts, while their local and foreign splits below are
        /// doubles. Nothing here checks that the split adds up to the total.
        /// </summary>
        public Nullable<short> Budget { get; set; }
        public Nullable<short> Actual { get; set; }
        public Nullable<short> GradeCode { get; set; }
        public Nullable<bool> Closed { get; set; }
        /// <summary>
        /// MaximumSalary and MinimumSalary are independent nullable doubles, and no check keeps the
        /// minimum at or below the maximum.
        /// </summary>
        public Nullable<double> MaximumSalary { get; set; }
        public Nullable<double> MinimumSalary { get; set; }
        public Nullable<int> Extra { get; set; }
        public Nullable<bool> CertificateOfMeasuringtheLevelOfSkillRequired { get; set; }
        public Nullable<double> AutomaticRaiseAmount { get; set; }
        public Nullable<bool> IsFirstPosition { get; set; }
        public string UpperPosition { get; set; }
        public Nullable<bool> InFirstSlide { get; set; }
        public Nullable<bool> IsDifferent { get; set; }
        public Nullable<bool> HiddenInChart { get; set; }
        public Nullable<bool> HideEmployees { get; set; }
        public Nullable<bool> SubPosition { get; set; }
        public Nullable<int> Shape { get; set; }
        public Nullable<bool> DrivingLicenceRequired { get; set; }
        public Nullable<bool> MarineCertificateRequired { get; set; }
        public Nullable<bool> RescueCertificateRequired { get; set; }
        public Nullable<int> ShowEmployeeMax { get; set; }
        public Nullable<double> BudgetLocal { get; set; }
        public Nullable<double> BudgetForeigner { get; set; }
        public Nullable<double> ActualLocal { get; set; }
        public Nullable<double> ActualForeigner { get; set; }
        public Nullable<int> EnglishLanguageGradeCode { get; set; }
        public string WDName { get; set; }
        public string PerformanceFormType { get; set; }
        public Nullable<double> AutomaticRaiseTotalLessThan { get; set; }
        public Nullable<int> JobCategoryCode { get; set; }
    }
}

/*
 * Carries one position's code and names with its level, salary range, headcount figures,
 * certificate and chart display flags, and job category. Nearly every field is nullable, so unset
 * values read as null.
 */
namespace SharedKernel.Global.Dto
{
    public class PositionDto
    {
        public string PositionCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        /// <summary>
        /// Same byte type as LevelDto.LevelCode, but nullable here.
        /// </summary>
        public byte? LevelCode { get; set; }
        public double? AverageSalary { get; set; }
        public bool? HealthCertificate { get; set; }
        public byte? GuestCode { get; set; }
        /// <summary>
        /// Budget, Actual and GradeCode are short?, holding -32768 to 32767, while the Local and
        /// Foreigner figures further down are double?.
        /// </summary>
        public short? Budget { get; set; }
        public short? Actual { get; set; }
        public short? GradeCode { get; set; }
        public bool? Closed { get; set; }
        /// <summary>
        /// Nothing in this class checks that MinimumSalary does not exceed MaximumSalary.
        /// </summary>
        public double? MaximumSalary { get; set; }
        public double? MinimumSalary { get; set; }
        public int? Extra { get; set; }
        public bool? CertificateOfMeasuringtheLevelOfSkillRequired { get; set; }
        public double? AutomaticRaiseAmount { get; set; }
        public bool? IsFirstPosition { get; set; }
        public string UpperPosition { get; set; }
        public bool? InFirstSlide { get; set; }
        public bool? IsDifferent { get; set; }
        public bool? HiddenInChart { get; set; }
        public bool? HideEmployees { get; set; }
        public bool? SubPosition { get; set; }
        public int? Shape { get; set; }
        public bool? DrivingLicenceRequired { get; set; }
        public bool? MarineCertificateRequired { get; set; }
        public bool? RescueCertificateRequired { get; set; }
        public int? ShowEmployeeMax { get; set; }
        public double? BudgetLocal { get; set; }
        public double? BudgetForeigner { get; set; }
        public double? ActualLocal { get; set; }
        public double? ActualForeigner { get; set; }
        public int? EnglishLanguageGradeCode { get; set; }
        public string WDName { get; set; }
        public string PerformanceFormType { get; set; }
        public double? AutomaticRaiseTotalLessThan { get; set; }
        /// <summary>
        /// JobCategoryName travels with the code; nothing here keeps the two consistent.
        /// </summary>
        public int? JobCategoryCode { get; set; }
        public string JobCategoryName { get; set; }
    }
}

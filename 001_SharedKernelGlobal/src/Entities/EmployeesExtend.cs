/*
 * Holds extra per-employee fields that sit beside a main Employee record. They cover identity,
 * residence, passport and entry documents, housing, salary wording and previous salary values,
 * attendance and time-machine flags, and insurance and manager codes. Many dates appear twice, as
 * a DateTime and as a string ending in Hijri. Nothing in this class keeps each pair in step, so
 * code that changes one of the pair has to change the other as well. Almost every member is
 * nullable, and null stands for an absent value.
 */
using System;

namespace SharedKernel.Global.Entities
{
    public class EmployeesExtend
    {
        public int EmployeeExtendCode { get; set; }
        public short? TrainingCategoryCode { get; set; }
        public int? LifeInsurance1 { get; set; }
        public int? LifeInsurance2 { get; set; }
        public string SalaryWords { get; set; }
        public string SalaryWordsArabic { get; set; }
        public string BankAcc2 { get; set; }
        public string HousingRoom { get; set; }
        /// <summary>
        /// The LastIncrease fields and LastOldPosition keep the previous date, basic salary, total
        /// salary and position as separate nullable values, and nothing here ties them together.
        /// </summary>
        public DateTime? LastIncreaseDate { get; set; }
        public double? LastIncreaseOldBasicSalary { get; set; }
        public double? LastIncreaseOldTotalSalary { get; set; }
        public string LastOldPosition { get; set; }
        public string CardNumber { get; set; }
        public string IssuePlace { get; set; }
        public DateTime? IssueDate { get; set; }
        public DateTime? ExpireDate { get; set; }
        public DateTime? ReCheckDate { get; set; }
        public bool? OutofBusSystem { get; set; }
        public int? TimeScheduleTypeCode { get; set; }
        public bool? TempBit { get; set; }
        public double? HafthaNumber { get; set; }
        /// <summary>
        /// The Haftha issue and expire dates each have a Hijri string twin declared right after
        /// them.
        /// </summary>
        public DateTime? HafthaIssueDate { get; set; }
        public string HafthaIssueDateHijri { get; set; }
        public DateTime? HafthaExpireDate { get; set; }
        public string HafthaExpireDateHijri { get; set; }
        public string HafthaSource { get; set; }
        public string ResidenceNumber { get; set; }
        public string ResidenceSource { get; set; }
        /// <summary>
        /// Residence, passport and entry dates follow the same DateTime-plus-Hijri-string pattern,
        /// though the residence issue date and its Hijri twin are declared far apart.
        /// </summary>
        public DateTime? ResidenceExpireDate { get; set; }
        public string ResidenceExpireDateHijri { get; set; }
        public string ResidenceJob { get; set; }
        public string PassportNumber { get; set; }
        public DateTime? PassportIssueDate { get; set; }
        public string PassportIssueDateHijri { get; set; }
        public DateTime? PassportExpireDate { get; set; }
        public string PassportExpireDateHijri { get; set; }
        public string PassportSource { get; set; }
        public string ResponsibleName { get; set; }
        public int? ResponsibleCode { get; set; }
        /// <summary>
        /// These are four numbered name fields in each of two languages, paired by their number.
        /// </summary>
        public string Name1 { get; set; }
        public string Name2 { get; set; }
        public string Name3 { get; set; }
        public string Name4 { get; set; }
        public string Arabic_Name1 { get; set; }
        public string Arabic_Name2 { get; set; }
        public string Arabic_Name3 { get; set; }
        public string Arabic_Name4 { get; set; }
        public string LaborOfficeCard { get; set; }
        /// <summary>
        /// ProbationAlarm1 to ProbationAlarm3 are three independent nullable flags, and the third
        /// is declared before the first two.
        /// </summary>
        public bool? ProbationAlarm3 { get; set; }
        public string UserID { get; set; }
        public string LearnerID { get; set; }
        public bool? ProbationAlarm1 { get; set; }
        public bool? ProbationAlarm2 { get; set; }
        public string Comment { get; set; }
        public bool? CostAllocationByDays { get; set; }
        public int? CompanyPercent { get; set; }
        public int? CompanyPercent2 { get; set; }
        public string SpecialBankData { get; set; }
        /// <summary>
        /// StandardNet, StandardTaxes and StandardNetWithAllowances are separate nullable doubles,
        /// and none of them is computed from the others here.
        /// </summary>
        public double? StandardNet { get; set; }
        public int? ManagerCode { get; set; }
        public string HandicappedNumber { get; set; }
        public string HandicappedDescription { get; set; }
        public double? PreviousFlexibleMinutes { get; set; }
        public string SalaryWordsBasicOnly { get; set; }
        public string SalaryWordsArabicBasicOnly { get; set; }
        public DateTime? ResidenceIssueDate { get; set; }
        public double? StandardTaxes { get; set; }
        public string DefaultShiftCode { get; set; }
        public string HousingBuilding { get; set; }
        public double? HousingAmount { get; set; }
        public DateTime? HousingDate { get; set; }
        public DateTime? ExpireBankCard { get; set; }
        public DateTime? TimeStartDate { get; set; }
        public int? OleExtraCode { get; set; }
        public string ResidenceIssueDateHijri { get; set; }
        public int? ResidenceCode { get; set; }
        public int? SponsorCode { get; set; }
        public string IdIssueDateHijri { get; set; }
        public string IdExpireDateHijri { get; set; }
        public string NextWageReviewDateHijri { get; set; }
        public string ChainDateHijri { get; set; }
        public double? AirTicketCount { get; set; }
        public string HealthInsuranceTypeCode { get; set; }
        public double? AccruedBonus { get; set; }
        public double? AccruedAirTicketsPerMonth { get; set; }
        /// <summary>
        /// Nullable&lt;bool&gt; is the same type as bool?, and both spellings appear in this class.
        /// </summary>
        public Nullable<bool> AllowManualWorkingAndExtraHours { get; set; }

    
        public bool? NotSubjectToChangeTheLackOfTimeToabsence { get; set; }
        public bool? OutOfAttendanceSystem { get; set; }
        public bool? OutOfHeadCount { get; set; }
        /// <summary>
        /// NumberInTimeMachine and TimeMachinesGroupCode are separate nullable integers, with no
        /// link between them enforced here.
        /// </summary>
        public int? NumberInTimeMachine { get; set; }
        public string ExtensionNumber { get; set; }
        public string EMail2 { get; set; }
        public int? AcceptResignationDate { get; set; }
        public bool? FireTeam { get; set; }
        public bool? NotApplicableToTerminalAward { get; set; }
        public string EntryNumber { get; set; }
        public string EntryPort { get; set; }
        public DateTime? EntryDate { get; set; }
        public string EntryDateHijri { get; set; }
        public string IssueDateHijri { get; set; }
        public string ExpireDateHijri { get; set; }
        public DateTime? StartDateOfIndemnity { get; set; }
        public string StartDateOfIndemnityHijri { get; set; }
        public DateTime? LastStartDate { get; set; }
        public string LastStartDateHijri { get; set; }
        public int? BankAccountTypeCode { get; set; }
        public bool? HoldAsCash { get; set; }
        public string POBox { get; set; }
        public string PostalCode { get; set; }
        public string VisaNumber { get; set; }
        public double? SpecialLateMinutes { get; set; }
        public int? SalaryPayWayCode { get; set; }
        public DateTime? EmployeeAddDate { get; set; }
        public string HousingDateHijri { get; set; }
        public string PassportPlace { get; set; }
        public string PassportSourceArabic { get; set; }
        public int? TimeRecordTypeCode { get; set; }
        public int? PassportPlaceCode { get; set; }
        public double? StandardNetWithAllowances { get; set; }
        public int? TimeMachinesGroupCode { get; set; }
        public bool? NotApplicableToMinimumIncome { get; set; }
        public double? SpecifiedTransportationAmount { get; set; }
        public int? ManagerCode2 { get; set; }
        /// <summary>
        /// Navigation to the Employee this extra data belongs to. It has no initializer, so it
        /// stays null until something assigns or loads it.
        /// </summary>
        public virtual Employee EmployeeExtend { get; set; }

    }
}

/*
 * Defines two shapes of an employee: a three-field list form and a wide record. The wide
 * EmployeeDto holds personal, identity, contract, payroll, tax and organization fields, nearly all
 * nullable, so an unset value is null instead of 0 or false. String codes tie it to DivisionDto,
 * DepartmentDto, SectionDto and PositionDto, the byte LevelCode ties it to LevelDto, and the
 * Section navigation gives the parent section, whose Employees collection points back. Nothing in
 * these classes validates or cross-checks the fields.
 */
using System;
namespace SharedKernel.Global.Dto
{
    /// <summary>
    /// Carries just code and names; SecurityUserDto uses this form for its employee link, so a user
    /// carries only these three fields of its employee.
    /// </summary>
    public class EmployeeListDto
    {
        public int EmployeeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
    public partial class EmployeeDto
    {
        /// <summary>
        /// Non-nullable, so it reads 0 when unset, like UserId below.
        /// </summary>
        public int EmployeeCode { get; set; }
        /// <summary>
        /// The employee's security user, when the employee is a signer of a request.
        /// </summary>
        public int UserId { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        /// <summary>
        /// Sex is bool?, so it holds two values plus unset.
        /// </summary>
        public bool? Sex { get; set; }
        /// <summary>
        /// Many dates come as a DateTime? plus a separate Hijri string, as here; the two are
        /// independent properties, so setting one does not update the other.
        /// </summary>
        public DateTime? BirthDate { get; set; }
        public string BirthDateHijri { get; set; }
        public int? BirthCityCode { get; set; }
        public string BirthDestination { get; set; }
        public string BirthDestinationArabic { get; set; }
        /// <summary>
        /// Several codes here are byte?, limited to 0 to 255, while others are int?; a value
        /// outside a byte's range cannot be stored in these.
        /// </summary>
        public byte? LocationCode { get; set; }
        /// <summary>
        /// These string codes line up with the codes in DivisionDto, DepartmentDto, SectionDto and
        /// PositionDto; nothing checks that they agree with each other or with Section.
        /// </summary>
        public string DivisionCode { get; set; }
        public string DepartmentCode { get; set; }
        public string SectionCode { get; set; }
        public string PositionCode { get; set; }
        /// <summary>
        /// Same byte type as LevelDto.LevelCode, but nullable here.
        /// </summary>
        public byte? LevelCode { get; set; }
        public double? LokerNumber { get; set; }
        public byte? IDTypeCode { get; set; }
        public string IdIssueFrom { get; set; }
        public string IdIssueFromArabic { get; set; }
        public string IdNumber { get; set; }
        public string IDpolice_station { get; set; }
        public int? IdCityCode { get; set; }
        public DateTime? IdIssueDate { get; set; }
        public DateTime? IdExpireDate { get; set; }
        public string Blood { get; set; }
        public byte? Children_Number { get; set; }
        public byte? ContractCode { get; set; }
        public DateTime? HiringDate { get; set; }
        public string HiringDateHijri { get; set; }
        public DateTime? ContractDate { get; set; }
        public string ContractDateHijri { get; set; }
        public DateTime? ContractExpireDate { get; set; }
        public string ContractExpireDateHijri { get; set; }
        public DateTime? ProbationDate { get; set; }
        public string ProbationDateHijri { get; set; }
        public DateTime? ExperienceDate { get; set; }
        public string ExperienceDateHijri { get; set; }
        /// <summary>
        /// NextWageReviewDate and ChainDate have no Hijri string partner.
        /// </summary>
        public DateTime? NextWageReviewDate { get; set; }
        public DateTime? LastWage { get; set; }
        public string LastWageHijri { get; set; }
        public DateTime? ChainDate { get; set; }
        public byte? InsuranceCode { get; set; }
        public double? InsuranceNumber { get; set; }
        /// <summary>
        /// A Hijri string with no DateTime? partner.
        /// </summary>
        public string InsureDateHijri { get; set; }
        public byte? ReligionCode { get; set; }
        public byte? NationalityCode { get; set; }
        /// <summary>
        /// Amounts such as TotalSalary, BasicSalary and DayRate are double?, not decimal.
        /// </summary>
        public double? TotalSalary { get; set; }
        public byte? MaritalCode { get; set; }
        public byte? RestaurantCode { get; set; }
        public byte? GeneralTypeCode { get; set; }
        public byte? CurrencyCode { get; set; }
        public double? TempValue { get; set; }
        public bool? New { get; set; }
        public byte? ResignationCode { get; set; }
        public DateTime? ResignationDate { get; set; }
        public string ResignationDateHijri { get; set; }
        public bool? Hirable { get; set; }
        public string ResignationComment { get; set; }
        public byte? BankCode { get; set; }
        public string BankAccountNumber { get; set; }
        public string MedicalId { get; set; }
        /// <summary>
        /// Active is a byte?, not a bool, so it can hold more than two states.
        /// </summary>
        public byte? Active { get; set; }
        public byte? GuestCode { get; set; }
        public int? CityCode { get; set; }
        public string EngFullAddress { get; set; }
        public string ArabicFullAddress { get; set; }
        public string OldFullAddress { get; set; }
        public string Area { get; set; }
        public string Police_Station { get; set; }
        public string EngArea { get; set; }
        public string EngPolice_Station { get; set; }
        public double? Minimum12 { get; set; }
        public double? FixedServeCharge { get; set; }
        public string MotherName { get; set; }
        public string Telephone { get; set; }
        public string Mobile { get; set; }
        public string EMail { get; set; }
        public double? CurrPercent { get; set; }
        public bool? Hidden { get; set; }
        public bool? Transfer { get; set; }
        public byte? VacationCalcCode { get; set; }
        public double? DayRate { get; set; }
        public string AccountCode { get; set; }
        public string CostCenter { get; set; }
        public string AccountHours { get; set; }
        public double? OldSalary { get; set; }
        public string RoomNumber { get; set; }
        public bool? RetestMedical { get; set; }
        public double? Liveinsurance { get; set; }
        public double? BasicSalary { get; set; }
        public double? AutoGrossUpTo { get; set; }
        public double? ServiceFixedFactor { get; set; }
        public double? Cola { get; set; }
        public double? Otherallowance { get; set; }
        public bool? StopPayment { get; set; }
        public bool? NotApplicableToHolidayAllowance { get; set; }
        public bool? TaskForce { get; set; }
        public double? ExSalary { get; set; }
        public byte? Security { get; set; }
        public bool? ColleagueBox { get; set; }
        public string StopSalaryReason { get; set; }
        public bool? NotApplicableToTransportationAllowance { get; set; }
        public bool? StopSalary { get; set; }
        public DateTime? ResignationPostingDate { get; set; }
        public string ResignationPostingDateHijri { get; set; }
        public bool? NoTaxAbsolution { get; set; }
        public bool? NoTaxes { get; set; }
        public bool? OutofattendanceMachine { get; set; }
        public bool? NoGrossForTaxes { get; set; }
        public bool? StopServiceCharge { get; set; }
        public bool? NoGrossForinsurance { get; set; }
        public bool? TaxsForNotResident { get; set; }
        public int? PensionCode { get; set; }
        public byte? GrossUpCode { get; set; }
        public bool? StopPaymentThisMonthOnly { get; set; }
        public string SpecialID { get; set; }
        public int? TimeRuleCode { get; set; }
        public byte? EmployeeType { get; set; }
        public double? WorkHoures { get; set; }
        public double? SickOld { get; set; }
        public int? TaxTypeCode { get; set; }
        public int? HRStatusCode { get; set; }
        public int? PayStatusCode { get; set; }
        public bool? KeepHimActiveForOneMonth { get; set; }
        public DateTime? PostingRecordDate { get; set; }
        public double? LastMyoffsetBoll { get; set; }
        public int? EmployeeGradeCode { get; set; }
        public int? ProjectCode { get; set; }
        public int? OrganizationStructureCode { get; set; }
        /// <summary>
        /// Org4Code to Org9Code are plain strings with no navigation properties behind them.
        /// </summary>
        public string Org4Code { get; set; }
        public string Org5Code { get; set; }
        public string Org6Code { get; set; }
        public string Org7Code { get; set; }
        public string Org8Code { get; set; }
        public string Org9Code { get; set; }
        /// <summary>
        /// One of the few non-nullable flags; it reads false when unset.
        /// </summary>
        public bool IsInternalTrainer { get; set; }

        /// <summary>
        /// The parent SectionDto, whose Employees collection can contain this same object, so a
        /// graph holding both references forms a cycle.
        /// </summary>
        public virtual SectionDto Section { get; set; }
    }
}

/*
 * Lookup DTOs for the basic data: most are a code with an English and an Arabic name, and some add
 * flags or figures that the request forms read. The types that implement INamedDto can go through
 * NamedDtoValidator. EmployeeLookupDto carries an employee's organisation, contract and contact
 * data, BudgetDto a position's budget in a section, and LoanTypeWithCustomDetialsDto joins loan
 * type settings with split parts from the financial request DTOs. The same namespace is opened
 * three times, and the blocks share it.
 */
using System;
using System.Collections.Generic;

namespace Models.Workflow.BasicData.Dto
{
    /// <summary>A code and its label.</summary>
    public class LookupDto
    {
        /// <summary>
        /// Has a single label, unlike LookupDataDto, which keeps both languages.
        /// </summary>
        public int LookupCode { get; set; }
        public string LookupName { get; set; }
    }

    public class AcademicTrackTypeDto
    {
        public int TrackTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }

    public class SubContractGroupDto
    {
        public int SubContractGroupCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }

    public class AssignmentDto
    {
        public int Serial { get; set; }
        public string AssignmentName { get; set; }
        public string AssignmentName_Arabic { get; set; }
    }

    public class TimePermissionsKindDto
    {
        public int TimePermissionKindCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }

    public class TimePermissionsTypeDto
    {
        public int TimePermissionCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        /// <summary>
        /// These four members configure the type itself; the other members of the class are its
        /// code and names.
        /// </summary>
        public bool IncludeWorkingHour { get; set; }
        public bool ShowMissionPlace { get; set; }
        /// <summary>
        /// Nullable, so a type can carry no monthly figure at all, which is different from 0.
        /// </summary>
        public int? MaxMinutesPerMonth { get; set; }
        public bool EffectInAppraisal { get; set; }
    }

    public class InsteadOFTimeSignDto
    {
        public int InsteadTimeSignCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }

    /// <summary>A row of any lookup: its code and both names.</summary>
    public class LookupDataDto
    {
        /// <summary>
        /// Int code; LookupDataStrDto is the same row for codes held as text.
        /// </summary>
        public int LookUpCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }

    public class PartShiftDto
    {
        public int PartShiftCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }

    public class MissionPlaceDto
    {
        public int MissionPlaceCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        /// <summary>The request type the place is offered on.</summary>
        public int? RequestTypeCode { get; set; }
    }

    public class GeneralTypeDto
    {
        /// <summary>
        /// Byte, so codes range from 0 to 255.
        /// </summary>
        public byte GeneralTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }

    public class VacationTypeDto
    {
        public int VacationCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }

    /// <summary>
    /// Implementing INamedDto lets NamedDtoValidator check its names.
    /// </summary>
    public class FingerPrintTypeDto : INamedDto
    {
        public int FingerPrintTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }

    public class BonusTypeDto : INamedDto
    {
        public int BonusTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        /// <summary>
        /// A double, unlike the decimal LoanAmount used elsewhere in the workflow DTOs.
        /// </summary>
        public double Amount { get; set; }
    }

    /// <summary>An employee as the pick lists show it: "code - name", with its position, section and hiring.</summary>
    public class EmployeeLookupDto
    {
        public int EmployeeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public string PositionCode { get; set; }
        public string SectionCode { get; set; }
        /// <summary>
        /// The hiring date is held twice: as a nullable DateTime and as Hijri text in
        /// HiringDateHijri.
        /// </summary>
        public DateTime? HiringDate { get; set; }
        public string HiringDateHijri { get; set; }
        public string CostCenterCode { get; set; }
        /// <summary>
        /// Byte, the same width as LocationDto.LocationCode, so the two can be matched without a
        /// cast.
        /// </summary>
        public byte LocationCode { get; set; }
        public byte? LevelCode { get; set; }
        public string Email { get; set; }
        public string Mobile { get; set; }
        public string DepartmentCode { get; set; }
        /// <summary>
        /// Byte? here, while ContractDto.ContractCode is int, so comparing the two needs a
        /// conversion.
        /// </summary>
        public byte? ContractCode { get; set; }
        public DateTime? ContractDate { get; set; }
        public DateTime? ContractExpireDate { get; set; }
        public string ContractName { get; set; }
        public string PositionName { get; set; }
        public string SectionName { get; set; }
        public string DepartmentName { get; set; }
        public string LevelName { get; set; }
        public string DivisionName { get; set; }
        public string CostCenterName { get; set; }
        public string NationalityName { get; set; }
        public string FoundationName { get; set; }
        public string ResidenceNumber { get; set; }
        /// <summary>The user handles the employee fully, its finances included.</summary>
        public bool isFinancial { get; set; }
    }
}

namespace Models.Workflow.BasicData.Dto
{
    /// <summary>A row of a lookup keyed by text.</summary>
    public class LookupDataStrDto
    {
        /// <summary>
        /// Text key, for lookups whose codes are strings, such as section codes.
        /// </summary>
        public string LookUpCodeStr { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }

    /// <summary>A position's budgeted and actual head count in a section, and the vacancies between them.</summary>
    public class BudgetDto
    {
        /// <summary>
        /// Budget1, Actual and VacanciesCount are nullable, so a missing count stays null rather
        /// than 0.
        /// </summary>
        public int? Budget1 { get; set; }
        public int? Actual { get; set; }
        public int? VacanciesCount { get; set; }
        /// <summary>
        /// Non-nullable, unlike the other numbers, so it is always present.
        /// </summary>
        public int SerialAuto { get; set; }
        /// <summary>
        /// A year and a byte period name the budget's time slot.
        /// </summary>
        public int? PYear { get; set; }
        public byte? Period { get; set; }
        public string SectionCode { get; set; }
        public string PositionCode { get; set; }
        /// <summary>
        /// Budget and actual figures are also split into local and foreign parts, held as nullable
        /// doubles.
        /// </summary>
        public double? BudgetLocal { get; set; }
        public double? BudgetForeigner { get; set; }
        public double? ActualLocal { get; set; }
        public double? ActualForeigner { get; set; }
    }
}

namespace Models.Workflow.BasicData.Dto
{
    public class OverTimeTypeDto
    {
        public int OverTimeTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public double Factor { get; set; }
        /// <summary>
        /// Byte, like the other small codes here.
        /// </summary>
        public byte DayKind { get; set; }
        public bool CanEditCostCenter { get; set; }
    }

    /// <summary>A loan type's first detail row, and its split parts when it is split.</summary>
    public class LoanTypeWithCustomDetialsDto
    {
        public int LoanTypeCategoryCode { get; set; }
        public bool CanEditLoanDate { get; set; }
        public bool DisplayMonthToStartLoanDeduct { get; set; }
        public bool HasGuarantor { get; set; }
        public bool IsSplitLoan { get; set; }
        /// <summary>
        /// Uses the split-detail type from the financial request DTOs, which adds an instalment
        /// count, year and period to the split settings.
        /// </summary>
        public List<Models.Workflow.FinancialRequests.Dto.LoanRequestSplitDetailDto> LoanTypeSplit { get; set; }
    }

    public class FactorTypeDto
    {
        public int FactorTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }

    public class FactorTypeAndBandSalaryDto
    {
        /// <summary>
        /// Two lookups sent together, so a form gets both lists in one object.
        /// </summary>
        public List<FactorTypeDto> FactorType { get; set; }
        public List<BasisDto> BandSalary { get; set; }
    }

    /// <summary>A salary band (item).</summary>
    public class BasisDto
    {
        public int BandCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }

    public class PromotionReasonDto
    {
        public int PromotionReasonCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        /// <summary>The request the reason belongs to (LookupResources.GetRelatedRequest).</summary>
        public int? RelatedRequestId { get; set; }
    }

    public class LocationDto
    {
        /// <summary>
        /// Byte, as in EmployeeLookupDto.LocationCode and LocationCommonDto.LocationCode.
        /// </summary>
        public byte LocationCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }

    public class PenaltiesListDto
    {
        public int PenaltyCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }

    public class RelativeTypeDto
    {
        public int RelativeTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }

    public class HRStatusDto
    {
        public int HRStatusCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }

    public class EmployeeGradesDto
    {
        public int EmployeeGradeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }

    public class AirlineDto
    {
        public int AirlineCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }

    public class SecurityPrivilegeDto
    {
        /// <summary>
        /// Int code with both names, the same shape as most lookups here.
        /// </summary>
        public int PrivilegeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}

using System;

namespace DAL.Workflow.Entities.BasicData
{
    /// <summary>The plain lookups the request forms offer (tables of the same names).</summary>
    public partial class TimePermissionsKind
    {
        public int TimePermissionKindCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }


    public class InsteadTimeSign
    {
        public int InsteadTimeSignCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }

    public class PartShift
    {
        public int PartShiftCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }


    public class GeneralType
    {
        public byte GeneralTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }


    public class FingerPrintType
    {
        public int FingerPrintTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }

    /// <summary>A group of sub-contracts; RequestTypeId null means every request type.</summary>
    public class SubContractGroup
    {
        public int SubContractGroupCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public int? RequestTypeId { get; set; }
    }

    /// <summary>An employee's assignment (numbered by Serial) to a section under a sub-contract group, from FromDate to ToDate.</summary>
    public class EmployeeAssignment
    {
        public int EmployeeAssignmentId { get; set; }
        public int EmployeeCode { get; set; }
        public int SubContractGroupCode { get; set; }
        public int Serial { get; set; }
        public string SectionCode { get; set; }
        public DateTime FromDate { get; set; }
        public DateTime? ToDate { get; set; }
    }

    /// <summary>The academic track type an employee's requests of a type follow.</summary>
    public class AcademicEmployeeTrackType
    {
        public int EmployeeCode { get; set; }
        public int RequestTypeId { get; set; }
        public int TrackTypeCode { get; set; }
    }

    /// <summary>A closed payroll month.</summary>
    public class ClosingMonth
    {
        public int Year { get; set; }
        public int Month { get; set; }
    }

    /// <summary>A further location an employee works at.</summary>
    public class EmployeeLocation
    {
        public int EmployeeCode { get; set; }
        public byte LocationCode { get; set; }
    }

    /// <summary>Organisation units (the payroll's Divisions, Departments, Sections and Positions tables).</summary>
    public class Division
    {
        public string DivisionCode { get; set; }
        public string Name { get; set; }
        public string ArabicName { get; set; }
        public int? MandatoryLocation { get; set; }
    }

    public class Department
    {
        public string DepartmentCode { get; set; }
        public string Name { get; set; }
        public string ArabicName { get; set; }
        public string DivisionCode { get; set; }
        public bool? Closed { get; set; }
        public int? ManagerCode { get; set; }
    }

    public class Section
    {
        public string SectionCode { get; set; }
        public string Name { get; set; }
        public string ArabicName { get; set; }
        public string DepartmentCode { get; set; }
        public bool? Closed { get; set; }
        /// <summary>The employee who manages the section.</summary>
        public int? ManagerCode { get; set; }
        public virtual Department DepartmentCodeNavigation { get; set; }
    }

    public class Position
    {
        public string PositionCode { get; set; }
        public string Name { get; set; }
        public string ArabicName { get; set; }
        public string SectionCode { get; set; }
    }
}

namespace DAL.Workflow.Entities.BasicData
{
    /// <summary>A condition an air ticket request may be made under.</summary>
    public class AirTicketCondition
    {
        public int AirTicketConditionCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}

namespace DAL.Workflow.Entities.BasicData
{
    public class Nationality
    {
        public byte NationalityCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }

    /// <summary>A foundation (company) the establishments (labour office files) belong to.</summary>
    public class Foundation
    {
        public int FoundationCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }

    public class Establishment
    {
        public int EstablishmentCode { get; set; }
        public int? FoundationCode { get; set; }
    }

    /// <summary>The establishment an employee is registered under at the labour office.</summary>
    public class EmployeeLaborOffice
    {
        public int EmployeeCode { get; set; }
        public int EstablishmentCode { get; set; }
    }

    /// <summary>A cost centre of the workflow (WF_CostCenter); CostCenter1 is its code.</summary>
    public class WfCostCenter
    {
        public string CostCenter1 { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}

namespace DAL.Workflow.Entities.BasicData
{
    /// <summary>A salary band of the basis configuration.</summary>
    public class BasisConfiguration
    {
        public int BandCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}

namespace DAL.Workflow.Entities.BasicData
{
    public class Bank
    {
        public byte BankCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }

    public class MaritalStatus
    {
        public byte MaritalCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }

    /// <summary>A promotion or transfer reason; RelatedRequestId names the request it is for.</summary>
    public class PromotionReason
    {
        public int PromotionReasonCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public int? RelatedRequestId { get; set; }
    }

    /// <summary>A work location (the payroll's Locations table).</summary>
    public class Location
    {
        public byte LocationCode { get; set; }
        public string Name { get; set; }
        public string ArabicName { get; set; }
    }

    /// <summary>A salary band (item): SystemEffect 1 adds to pay, 2 deducts; OutofTotal ones stay out of the total salary.</summary>
    public class Basis
    {
        public int BandCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public int? SystemEffect { get; set; }
        public bool? OutofTotal { get; set; }
    }

    /// <summary>A salary item amount of an employee.</summary>
    public class EmployeeSalaryItem
    {
        public int EmployeeCode { get; set; }
        public int BandCode { get; set; }
        public double Amount { get; set; }
    }

    /// <summary>A penalty type and its category.</summary>
    public class PenaltyType
    {
        public int PenaltyCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public int? PenaltyCategoryCode { get; set; }
    }

    /// <summary>A penalty given to an employee on a date.</summary>
    public class EmployeePenalty
    {
        public int EmployeePenaltyId { get; set; }
        public int? EmployeeCode { get; set; }
        public int? PenaltyCode { get; set; }
        public DateTime Date { get; set; }
    }

    public class MaintenanceType
    {
        public int MaintenanceTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }

    public class Direction
    {
        public int DirectionCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }

    public class VehicleType
    {
        public int VehicleTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }

    public class RelativeType
    {
        public int RelativeTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }

    public class Airline
    {
        public int AirlineCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }

    /// <summary>The airline an employee flies with.</summary>
    public class EmployeeAirline
    {
        public int EmployeeCode { get; set; }
        public int AirlineCode { get; set; }
    }

    /// <summary>A privilege (menu or action) of the workflow module.</summary>
    public class SecurityPrivilege
    {
        public int PrivilegeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }

    public class JobType
    {
        public int JobTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }

    public class EmployeeGrade
    {
        public int EmployeeGradeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }

    public class LabelsName
    {
        public int LabelCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }

    /// <summary>
    /// An employee's vacation due for a year: opening balances, the days earned each month and
    /// the days taken so far, for annual leave, days off and holidays.
    /// </summary>
    public class EmployeeVacationDue
    {
        public int EmployeeCode { get; set; }
        public int Year { get; set; }
        public double AnnualOpening { get; set; }
        public double AnnualMonthlyDue { get; set; }
        public double AnnualConsumed { get; set; }
        public double DayoffOpening { get; set; }
        public double DayoffMonthlyDue { get; set; }
        public double DayoffConsumed { get; set; }
        public double HolidayOpening { get; set; }
        public double HolidayMonthlyDue { get; set; }
        public double HolidayConsumed { get; set; }
    }


    /// <summary>The budget range of a position's total salary.</summary>
    public class PositionSalaryBudget
    {
        public string PositionCode { get; set; }
        public double MinimumSalary { get; set; }
        public double MaximumSalary { get; set; }
    }

    /// <summary>A sent (or failed) notification mail.</summary>
    public class EmailNotificationLog
    {
        public int EmailNotificationLogId { get; set; }
        public long TransactionCode { get; set; }
        public string ToUsers { get; set; }
        public string CCUsers { get; set; }
        public bool Status { get; set; }
        public string ErrorMessage { get; set; }
        public int AppModuleCode { get; set; }
        public int RequestTypeId { get; set; }
        public DateTime CreationDate { get; set; }
        public int CreatedBy { get; set; }
    }
}

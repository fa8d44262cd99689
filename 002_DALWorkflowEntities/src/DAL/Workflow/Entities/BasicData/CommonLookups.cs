using System;

namespace DAL.Workflow.Entities.BasicData
{
    /// <summary>The plain lookups the request forms offer (tables of the same names).</summary>
    public class TimePermissionsKind
    {
        public int TimePermissionKindCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }

    /// <summary>A permission type; closed types are not offered, PayrollConfig ones are the payroll's.</summary>
    public class TimePermissionsType
    {
        public int TimePermissionCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public bool IncludeWorkingHour { get; set; }
        public bool Closed { get; set; }
        public bool PayrollConfig { get; set; }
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

    /// <summary>A mission place; LevelCode, when set, limits it to employees of that level.</summary>
    public class MissionPlace
    {
        public int MissionPlaceCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public byte? LevelCode { get; set; }
    }

    public class GeneralType
    {
        public byte GeneralTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }

    /// <summary>A vacation type: RequestSystem ones may be requested, ByTime ones are taken in hours.</summary>
    public class VacationType
    {
        public int VacationCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public bool? RequestSystem { get; set; }
        public bool? Closed { get; set; }
        public bool? ByTime { get; set; }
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

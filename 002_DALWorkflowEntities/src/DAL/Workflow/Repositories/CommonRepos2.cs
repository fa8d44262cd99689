/*
 * Further read queries for the workflow. They cover replacement employees, salary items, an
 * employee's placement details, the employee behind a security user and master requests. They also
 * give lookup lists for financial payments, letters, compensation allowances, promotions, medical
 * insurance, employee data changes and air tickets. Every repository receives the WorkflowContext
 * through its constructor, and the classes not deriving from Repository keep it in their own
 * private field. GetEmployeeInfo can switch to a branch context from WfCommenRepo.BranchContext,
 * which it disposes on return; GetDetailsEmployee calls it with branch 0 so that it queries the
 * injected context. Results are materialized lists, or single rows that are null when nothing
 * matches. The IQueryable methods are the exception and leave execution to the caller.
 */
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.AdministrativeRequests;
using DAL.Workflow.Entities.BasicData;
using DAL.Workflow.Entities.FinancialRequests;
using DAL.Workflow.IRepositories;
using DAL.Workflow.Models;
using Microsoft.EntityFrameworkCore;
using SharedKernel.Global;
using SharedKernel.Global.Entities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DAL.Workflow.IRepositories
{
    public partial interface IEmployeeRepo
    {
        List<Employee> GetEmployeesReplacement(EmployeeSearch search, string countryCode, bool locationMandatory, bool onlyInLocation);
        List<Employee> GetEmployeesByReplacementEmployeeCode(List<int> employeeCodes);
        List<EmployeeSalaryDetail> GetEmployeeSalaryDetails(int employeeCode, Languages language);
        int? GetEmployeeLevelCodeByUserId(int userId);
        string GetEmpInfoByVacReplacement(int? employeeCode, byte replacementType);
        EmployeeInfo GetDetailsEmployee(int employeeCode, Languages language);
        EmployeeInfo GetEmployeeInfo(int employeeCode, Languages language, int branchId);
    }

    public partial interface ISecurityUserRepo
    {
        Employee GetEmployeeByUserCode(int userCode);
    }

    public partial interface ICostCenterRepo
    {
        IQueryable<WfCostCenter> GetAllQueryable();
    }

    public partial interface IMasterRequestRepo<T>
    {
        List<WfMasterRequest> GetMasterRequestNumbersByIdz(List<int> masterRequestCodes);
        List<WfMasterRequest> GetMasterRequestNumbersByRequestType(int requestType);
    }

    public interface IFinancialPaymentRequestRepo
    {
        List<WfCostCenter> GetCostCenterEmployee();
        Foundation GetEmployeeFoundation(int employeeCode);
        List<FinancialPaymentType> GetFinancialPaymentTypeRelated();
        List<FinancialPaymentType> GetFinancialPaymentTypeRelatedForHr();
    }

    public interface IIntroductionletterRequestRepo
    {
        List<LetterType> GetletterTypes();
        List<LetterAuthority> GetLetterAuthorities();
    }

    public interface ICompensationAllowanceTypeRepo : IRepository<CompensationAllowanceType>
    {
        bool CheckHoliday(DateTime date);
        IQueryable<CompensationAllowanceType> CompensationAllowanceTypes(int vacationType, int levelCode, int dayOfWeek);
    }

    public interface IPromotionRequestRepo
    {
        IQueryable<PromotionRequestSalaryDetail> GetEmpSalaryDetails(int promotionRequestCode);
    }

    public interface IMedicalInsuranceRequestRepo
    {
        List<MedicalInsuranceRequestStatus> GetMedicalInsuranceRequestStatus();
    }

    public interface IChangeEmployeeDataRequestRepo
    {
        List<EmployeeDataType> GetEmployeeDataType();
    }

    public interface IAirTicketRequestRepo
    {
        SaveAirTicket GetSaveAirTicketForEmployee(int employeeCode, int year, byte month);
    }
}

namespace DAL.Workflow.Repositories
{
    public partial class EmployeeRepo
    {
        /// <summary>
        /// The employees who may replace search.EmpCode: the others in the search's organisation
        /// codes (each when given), at its location when locations are mandatory or onlyInLocation,
        /// and active ("EG": Active 1; elsewhere an HR status not terminated).
        /// </summary>
        public List<Employee> GetEmployeesReplacement(EmployeeSearch search, string countryCode, bool locationMandatory, bool onlyInLocation)
        {
            // The searched-for employee is excluded; every later filter is ANDed onto this query.
            var query = _context.Employees.Where(p => p.EmployeeCode != search.EmpCode);
            // A null or empty code list skips its filter, because ?.Count > 0 is then false.
            if (search.DivisionCode?.Count > 0)
                query = query.Where(p => search.DivisionCode.Contains(p.DivisionCode));
            if (search.DepartmentCode?.Count > 0)
                query = query.Where(p => search.DepartmentCode.Contains(p.DepartmentCode));
            if (search.SectionCode?.Count > 0)
                query = query.Where(p => search.SectionCode.Contains(p.SectionCode));
            // Each Org4 to Org9 value in search is optional, and a null value makes its clause
            // true for every row. For example, with only Org5 set, only Org5Code is filtered.
            query = query.Where(p => (search.Org4 == null || p.Org4Code == search.Org4) && (search.Org5 == null || p.Org5Code == search.Org5)
                && (search.Org6 == null || p.Org6Code == search.Org6) && (search.Org7 == null || p.Org7Code == search.Org7)
                && (search.Org8 == null || p.Org8Code == search.Org8) && (search.Org9 == null || p.Org9Code == search.Org9));
            // Location is filtered only when one of the flags is set and search.LocationCode is
            // positive; a value of 0 or less keeps all locations.
            if ((locationMandatory || onlyInLocation) && search.LocationCode > 0)
                query = query.Where(p => p.LocationCode == search.LocationCode);
            // Only exactly "EG" uses Active == 1; any other code requires a matching HR status
            // that is not terminated, so an employee without a matching status row is dropped.
            query = countryCode == "EG"
                ? query.Where(p => p.Active == 1)
                : query.Where(p => _context.HRStatuses.Any(s => s.HRStatusCode == p.HrstatusCode && !s.IsTerminated));
            return query.ToList();
        }

        /// <summary>
        /// Contains becomes an IN list, so an empty list returns no employees; duplicate codes do
        /// not duplicate rows.
        /// </summary>
        public List<Employee> GetEmployeesByReplacementEmployeeCode(List<int> employeeCodes) => _context.Employees.Where(p => employeeCodes.Contains(p.EmployeeCode)).ToList();

        /// <summary>The employee's salary items with their band names.</summary>
        public List<EmployeeSalaryDetail> GetEmployeeSalaryDetails(int employeeCode, Languages language)
            => (from item in _context.Set<EmployeeSalaryItem>()
                join band in _context.Set<Basis>() on item.BandCode equals band.BandCode
                where item.EmployeeCode == employeeCode
                select new EmployeeSalaryDetail { BandCode = item.BandCode, ItemValue = item.Amount, NewItemValue = item.Amount, BasisNameAr = band.Arabic_Name, BasisNameEn = band.Name }).ToList();

        /// <summary>
        /// Joins the security user to its employee; the cast to int? makes FirstOrDefault return
        /// null, not 0, when the user or its employee is missing.
        /// </summary>
        public int? GetEmployeeLevelCodeByUserId(int userId)
            => _context.SecurityUsers.Where(u => u.SecurityUserCode == userId).Join(_context.Employees, u => u.EmployeeCode, e => e.EmployeeCode, (u, e) => (int?)e.LevelCode).FirstOrDefault();

        /// <summary>
        /// The employee's code at the level the VacEmployeeReplacement setting names: 30
        /// division, 31 department, 32 section, 92 location, 93 to 98 organisation stages 4 to 9.
        /// </summary>
        public string GetEmpInfoByVacReplacement(int? employeeCode, byte replacementType)
        {
            // The whole employee row is loaded and the field is picked in memory; a missing
            // employee, a null employeeCode included, gives null.
            var e = _context.Employees.FirstOrDefault(p => p.EmployeeCode == employeeCode);
            // For 92 the numeric location becomes text (5 gives "5"), and a null location gives
            // null; any code not listed returns null.
            return e == null ? null : replacementType switch
            {
                30 => e.DivisionCode,
                31 => e.DepartmentCode,
                32 => e.SectionCode,
                92 => e.LocationCode?.ToString(),
                93 => e.Org4Code,
                94 => e.Org5Code,
                95 => e.Org6Code,
                96 => e.Org7Code,
                97 => e.Org8Code,
                98 => e.Org9Code,
                _ => null
            };
        }

        /// <summary>
        /// Branch 0 makes GetEmployeeInfo query the injected context rather than a branch database.
        /// </summary>
        public EmployeeInfo GetDetailsEmployee(int employeeCode, Languages language) => GetEmployeeInfo(employeeCode, language, 0);

        /// <summary>The employee's placement with its names (division, level, location and general type in the asked language), in the branch's database when one is named.</summary>
        public EmployeeInfo GetEmployeeInfo(int employeeCode, Languages language, int branchId)
        {
            // A using declaration accepts null, so for branch 0 nothing is disposed; a branch
            // context is disposed on return, after FirstOrDefault has loaded the result.
            using var branch = branchId == 0 ? null : WfCommenRepo.BranchContext(branchId);
            // The injected context is only borrowed here and never disposed, since only branch is
            // under using.
            var context = branch ?? _context;
            // Selects which name of each pair is returned for division, cost centre, level,
            // location and general type; position, department and section always return both
            // names.
            var arabic = language == Languages.Arabic;
            // Each let finds a related row by code in the same context, so all names come from the
            // employee's own database; the final FirstOrDefault gives null when the employee does
            // not exist.
            return (from e in context.Employees
                    where e.EmployeeCode == employeeCode
                    let position = context.Positions.FirstOrDefault(p => p.PositionCode == e.PositionCode)
                    let department = context.Departments.FirstOrDefault(p => p.DepartmentCode == e.DepartmentCode)
                    let section = context.Sections.FirstOrDefault(p => p.SectionCode == e.SectionCode)
                    let division = context.Divisions.FirstOrDefault(p => p.DivisionCode == e.DivisionCode)
                    let costCenter = context.WfCostCenters.FirstOrDefault(p => p.CostCenter1 == e.CostCenter)
                    let level = context.Levels.FirstOrDefault(p => p.LevelCode == e.LevelCode)
                    let location = context.Set<Entities.BasicData.Location>().FirstOrDefault(p => p.LocationCode == e.LocationCode)
                    let generalType = context.GeneralTypes.FirstOrDefault(p => p.GeneralTypeCode == e.GeneralTypeCode)
                    select new EmployeeInfo
                    {
                        // The code fields come from the employee row, so they are filled even when
                        // a lookup finds no related row.
                        EmployeeCode = e.EmployeeCode, English_Name = e.Name, Arabic_Name = e.ArabicName,
                        PositionCode = e.PositionCode, PositionName = position.Name, PositionNameAr = position.ArabicName,
                        DepartmentCode = e.DepartmentCode, DepartmentName = department.Name, DepartmentNameAr = department.ArabicName,
                        SectionCode = e.SectionCode, SectionName = section.Name, SectionNameAr = section.ArabicName,
                        DivisionCode = e.DivisionCode, DivisionName = arabic ? division.ArabicName : division.Name,
                        CostCenter = e.CostCenter, CostCenterName = arabic ? costCenter.Arabic_Name : costCenter.Name,
                        LevelCode = e.LevelCode, LevelName = arabic ? level.Arabic_Name : level.Name,
                        LocationCode = e.LocationCode, LocationName = arabic ? location.ArabicName : location.Name,
                        GeneralTypeCode = e.GeneralTypeCode, GeneralTypeName = arabic ? generalType.Arabic_Name : generalType.Name
                    }).FirstOrDefault();
        }
    }

    public partial class SecurityUserRepo
    {
        /// <summary>
        /// An inner join: null when the user does not exist or when its EmployeeCode matches no
        /// employee.
        /// </summary>
        public Employee GetEmployeeByUserCode(int userCode)
            => _context.SecurityUsers.Where(u => u.SecurityUserCode == userCode).Join(_context.Employees, u => u.EmployeeCode, e => e.EmployeeCode, (u, e) => e).FirstOrDefault();
    }

    public partial class CostCenterRepo
    {
        /// <summary>
        /// An unexecuted query over all cost centres, for the caller to compose.
        /// </summary>
        public IQueryable<WfCostCenter> GetAllQueryable() => _context.WfCostCenters;
    }

    public partial class MasterRequestRepo
    {
        /// <summary>
        /// Contains becomes an IN list; an empty list gives no rows, and codes without a request
        /// are simply absent.
        /// </summary>
        public List<WfMasterRequest> GetMasterRequestNumbersByIdz(List<int> masterRequestCodes) => _context.WfMasterRequests.Where(p => masterRequestCodes.Contains(p.MasterRequestCode)).ToList();

        /// <summary>
        /// All requests of the type, unordered.
        /// </summary>
        public List<WfMasterRequest> GetMasterRequestNumbersByRequestType(int requestType) => _context.WfMasterRequests.Where(p => p.RequestTypeCode == requestType).ToList();
    }

    /// <summary>
    /// Queries the context directly rather than through Repository&lt;T&gt;. GetCostCenterEmployee
    /// uses Any, so each cost centre appears once however many employees it holds.
    /// GetEmployeeFoundation goes from labor office to establishment to foundation through inner
    /// joins, so a missing link at any step gives null.
    /// </summary>
    public class FinancialPaymentRequestRepo : IFinancialPaymentRequestRepo
    {
        private readonly WorkflowContext _context;

        public FinancialPaymentRequestRepo(WorkflowContext context)
        {
            _context = context;
        }

        /// <summary>The cost centres that employees are in.</summary>
        public List<WfCostCenter> GetCostCenterEmployee() => _context.WfCostCenters.Where(c => _context.Employees.Any(e => e.CostCenter == c.CostCenter1)).ToList();

        /// <summary>The foundation of the establishment the employee is registered under.</summary>
        public Foundation GetEmployeeFoundation(int employeeCode)
            => (from office in _context.EmployeeLaborOffices
                join establishment in _context.Establishments on office.EstablishmentCode equals establishment.EstablishmentCode
                join foundation in _context.Foundations on establishment.FoundationCode equals foundation.FoundationCode
                where office.EmployeeCode == employeeCode
                select foundation).FirstOrDefault();

        /// <summary>The payment types of finance (RelatedTo 2).</summary>
        public List<FinancialPaymentType> GetFinancialPaymentTypeRelated() => _context.Set<FinancialPaymentType>().Where(p => p.RelatedTo == 2).ToList();

        /// <summary>The payment types of HR (RelatedTo 1).</summary>
        public List<FinancialPaymentType> GetFinancialPaymentTypeRelatedForHr() => _context.Set<FinancialPaymentType>().Where(p => p.RelatedTo == 1).ToList();
    }

    public class IntroductionletterRequestRepo : IIntroductionletterRequestRepo
    {
        private readonly WorkflowContext _context;

        public IntroductionletterRequestRepo(WorkflowContext context)
        {
            _context = context;
        }

        /// <summary>
        /// The full letter type table, unordered.
        /// </summary>
        public List<LetterType> GetletterTypes() => _context.Set<LetterType>().ToList();

        /// <summary>
        /// The full letter authority table, unordered.
        /// </summary>
        public List<LetterAuthority> GetLetterAuthorities() => _context.Set<LetterAuthority>().ToList();
    }

    /// <summary>
    /// CompensationAllowanceTypes returns an unexecuted query. A type with DayOfWeek null matches
    /// every weekday, and a type with no level row for levelCode is never returned.
    /// </summary>
    public class CompensationAllowanceTypeRepo : Repository<CompensationAllowanceType>, ICompensationAllowanceTypeRepo
    {
        public CompensationAllowanceTypeRepo(WorkflowContext context) : base(context)
        {
        }

        /// <summary>
        /// Both ends are inclusive and the time of date is dropped: a holiday stored from day 10 to
        /// day 12 at midnight matches a date on day 12 at 15:30.
        /// </summary>
        public bool CheckHoliday(DateTime date) => _context.Holidays.Any(p => p.FromDate <= date.Date && p.ToDate >= date.Date);

        /// <summary>The visible types of the day kind (1 a normal day, 0 a holiday) for the level, on the weekday or on any day.</summary>
        public IQueryable<CompensationAllowanceType> CompensationAllowanceTypes(int vacationType, int levelCode, int dayOfWeek)
            => _context.Set<CompensationAllowanceType>().Where(p => p.IsVisable && p.VacationType == vacationType && (p.DayOfWeek == null || p.DayOfWeek == dayOfWeek)
                && p.CompensationAllowanceLevels.Any(l => l.LevelCode == levelCode));
    }

    public class PromotionRequestRepo : IPromotionRequestRepo
    {
        private readonly WorkflowContext _context;

        public PromotionRequestRepo(WorkflowContext context)
        {
            _context = context;
        }

        /// <summary>
        /// The Include loads each detail's basis row, but the query runs only when the caller
        /// enumerates it, which must happen while the context is alive.
        /// </summary>
        public IQueryable<PromotionRequestSalaryDetail> GetEmpSalaryDetails(int promotionRequestCode)
            => _context.Set<PromotionRequestSalaryDetail>().Include(p => p.BasisCodeNavigation).Where(p => p.PromotionRequestCode == promotionRequestCode);
    }

    public class MedicalInsuranceRequestRepo : IMedicalInsuranceRequestRepo
    {
        private readonly WorkflowContext _context;

        public MedicalInsuranceRequestRepo(WorkflowContext context)
        {
            _context = context;
        }

        /// <summary>
        /// The full status table, unordered.
        /// </summary>
        public List<MedicalInsuranceRequestStatus> GetMedicalInsuranceRequestStatus() => _context.Set<MedicalInsuranceRequestStatus>().ToList();
    }

    public class ChangeEmployeeDataRequestRepo : IChangeEmployeeDataRequestRepo
    {
        private readonly WorkflowContext _context;

        public ChangeEmployeeDataRequestRepo(WorkflowContext context)
        {
            _context = context;
        }

        /// <summary>
        /// The full data-type table, unordered.
        /// </summary>
        public List<EmployeeDataType> GetEmployeeDataType() => _context.Set<EmployeeDataType>().ToList();
    }

    /// <summary>
    /// Its one query keeps the employee's rows of earlier years, plus the rows of the given year
    /// with Period up to month, then takes the newest by year and period. For example, with month
    /// 3, a row of that year's period 2 beats any row of the year before, and a row of period 4 is
    /// ignored.
    /// </summary>
    public class AirTicketRequestRepo : IAirTicketRequestRepo
    {
        private readonly WorkflowContext _context;

        public AirTicketRequestRepo(WorkflowContext context)
        {
            _context = context;
        }

        /// <summary>The employee's latest air-ticket record up to the year and month.</summary>
        public SaveAirTicket GetSaveAirTicketForEmployee(int employeeCode, int year, byte month)
            => _context.Set<SaveAirTicket>().Where(p => p.EmployeeCode == employeeCode && (p.PYear < year || (p.PYear == year && p.Period <= month)))
                .OrderByDescending(p => p.PYear).ThenByDescending(p => p.Period).FirstOrDefault();
    }
}

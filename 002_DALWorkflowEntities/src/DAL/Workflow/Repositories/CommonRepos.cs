/*
 * Employee lookups for guarantors and work locations, plus small repositories for time permission
 * types, fingerprint types, bonus types, bonus cost centres, budgets, basis configuration and
 * mission places. Every query runs through the injected WorkflowContext, except the branch budget
 * lookup. That one gets a context from WfCommenRepo.BranchContext and shares a private query with
 * the home lookup, so both choose a row the same way. The IQueryable methods leave execution to
 * the caller while the context is alive. The rest return materialized lists, or single rows that
 * are null when nothing matches.
 */
using DAL.Workflow.Entities.AttendanceRequests;
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.BasicData;
using DAL.Workflow.Entities.FinancialRequests;
using DAL.Workflow.IRepositories;
using SharedKernel.Global.Entities;
using System.Collections.Generic;
using System.Linq;

namespace DAL.Workflow.IRepositories
{
    public partial interface IEmployeeRepo
    {
        bool? GetEmployeeGender(int employeeCode);
        string GetEmpInfoByWFGuarantor(int? employeeCode, byte guarantorType);
        List<byte> GetEmpLocations(int employeeCode, byte locationCode, bool locationMandatory);
        List<Employee> GetEmployeesGuarantor(EmployeeSearch search, string countryCode, bool isMultiLocation, bool locationMandatory);
    }

    public partial interface ITimePermissionsTypeRepo : IRepository<TimePermissionsType>
    {
        List<TimePermissionsType> GetPermissionsTypes();
        List<TimePermissionsType> GetAllPermissionsTypes();
        List<TimePermissionsType> GetPermissionTypesByPayrollConfig();
    }

    public interface IFingerPrintTypeRepo : IRepository<FingerPrintType>
    {
        IQueryable<FingerPrintType> GetAllQueryable();
    }

    public interface IBonusTypeRepo : IRepository<BonusType>
    {
        List<BonusType> GetBonusTypes();
    }

    public interface IBudgetRepo : IRepository<Budget>
    {
        Budget GetBudgetBySectionAndPosition(string sectionCode, string positionCode);
        Budget GetBranchBudgetBySectionAndPosition(int branchId, string sectionCentralCode, string positionCentralCode);
    }

    public interface IBasisConfigurationRepo : IRepository<BasisConfiguration>
    {
        IQueryable<BasisConfiguration> GetAllAsync();
    }

    public interface IMissionPlaceRepo : IRepository<MissionPlace>
    {
        List<MissionPlace> GetMissionPlaceByLevel(int levelCode);
    }

    public interface IBonusesRequestRepo : IRepository<BonusesRequest>
    {
        string GetEmployeeCostCenter(int employeeCode);
    }
}

namespace DAL.Workflow.Repositories
{
    public partial class EmployeeRepo
    {
        /// <summary>True for a woman.</summary>
        public bool? GetEmployeeGender(int employeeCode)
            => _context.Employees.Where(p => p.EmployeeCode == employeeCode).Select(p => p.Sex).FirstOrDefault();

        /// <summary>The employee's division, department or section code, as the guarantor type asks; null for other types.</summary>
        public string GetEmpInfoByWFGuarantor(int? employeeCode, byte guarantorType)
        {
            // EmployeeCode is compared with a nullable int, so a null employeeCode matches no row;
            // the ?. accesses then yield null for every guarantor type.
            var employee = _context.Employees.FirstOrDefault(p => p.EmployeeCode == employeeCode);
            // The byte is cast to WfGuarantorTypeEnum; any value other than the three handled
            // members falls to the discard arm and returns null.
            return (WfGuarantorTypeEnum)guarantorType switch
            {
                WfGuarantorTypeEnum.Division => employee?.DivisionCode,
                WfGuarantorTypeEnum.Department => employee?.DepartmentCode,
                WfGuarantorTypeEnum.Section => employee?.SectionCode,
                _ => null
            };
        }

        /// <summary>
        /// The locations the employee works at: its further locations and its own; with
        /// locations mandatory, the given location when one is given.
        /// </summary>
        public List<byte> GetEmpLocations(int employeeCode, byte locationCode, bool locationMandatory)
        {
            // A non-zero location wins only when locations are mandatory. For example,
            // locationMandatory true with locationCode 3 returns [3] without touching the
            // database, while locationCode 0 falls through to the employee's rows.
            if (locationMandatory && locationCode != 0)
                return new List<byte> { locationCode };
            // The employee's further locations from EmployeeLocations, possibly none.
            var locations = _context.EmployeeLocations.Where(p => p.EmployeeCode == employeeCode).Select(p => p.LocationCode).ToList();
            // The own location is nullable, and FirstOrDefault also gives null when the employee
            // does not exist; in both cases nothing is appended.
            var own = _context.Employees.Where(p => p.EmployeeCode == employeeCode).Select(p => p.LocationCode).FirstOrDefault();
            // The own location is added only when it is missing: rows [1, 2] with own location 2
            // stay [1, 2], while own location 5 gives [1, 2, 5].
            if (own != null && !locations.Contains(own.Value))
                locations.Add(own.Value);
            return locations;
        }

        /// <summary>
        /// The employees who may stand guarantor for search.EmpCode: the others in the search's
        /// divisions, departments and sections (each when given), at its locations (several, or
        /// the one when locations are mandatory), and active ("EG": Active 1; elsewhere an HR
        /// status that is not terminated).
        /// </summary>
        public List<Employee> GetEmployeesGuarantor(EmployeeSearch search, string countryCode, bool isMultiLocation, bool locationMandatory)
        {
            // Every filter below is added to this query, so all of them must hold; the employee
            // being searched for is never in the result.
            var query = _context.Employees.Where(p => p.EmployeeCode != search.EmpCode);
            // ?.Count > 0 is false for both null and empty lists, so an absent list applies no
            // filter at that level.
            if (search.DivisionCode?.Count > 0)
                query = query.Where(p => search.DivisionCode.Contains(p.DivisionCode));
            if (search.DepartmentCode?.Count > 0)
                query = query.Where(p => search.DepartmentCode.Contains(p.DepartmentCode));
            if (search.SectionCode?.Count > 0)
                query = query.Where(p => search.SectionCode.Contains(p.SectionCode));
            // Multi-location takes precedence, and locationMandatory is then ignored; employees
            // whose LocationCode is null are dropped here.
            if (isMultiLocation)
                query = query.Where(p => p.LocationCode != null && search.LocationCodeList.Contains(p.LocationCode.Value));
            else if (locationMandatory)
                query = query.Where(p => p.LocationCode == search.LocationCode);
            // countryCode is compared in C# before the query runs, ordinal and case-sensitive, so
            // only exactly "EG" uses the Active flag.
            query = countryCode == "EG"
                ? query.Where(p => p.Active == 1)
                : query.Where(p => _context.HRStatuses.Any(s => s.HRStatusCode == p.HrstatusCode && !s.IsTerminated));
            return query.ToList();
        }
    }

    public partial class TimePermissionsTypeRepo : Repository<TimePermissionsType>, ITimePermissionsTypeRepo
    {
        public TimePermissionsTypeRepo(WorkflowContext context) : base(context)
        {
        }

        /// <summary>The types still open.</summary>
        public List<TimePermissionsType> GetPermissionsTypes() => _context.TimePermissionsTypes.Where(p => !p.Closed).ToList();

        /// <summary>
        /// Includes closed types, unlike GetPermissionsTypes.
        /// </summary>
        public List<TimePermissionsType> GetAllPermissionsTypes() => _context.TimePermissionsTypes.ToList();

        /// <summary>
        /// Only types with PayrollConfig set; Closed is not checked here.
        /// </summary>
        public List<TimePermissionsType> GetPermissionTypesByPayrollConfig() => _context.TimePermissionsTypes.Where(p => p.PayrollConfig).ToList();
    }

    public class FingerPrintTypeRepo : Repository<FingerPrintType>, IFingerPrintTypeRepo
    {
        public FingerPrintTypeRepo(WorkflowContext context) : base(context)
        {
        }

        /// <summary>
        /// The DbSet goes back as an unexecuted query; the caller composes it and runs it while
        /// this context is alive.
        /// </summary>
        public IQueryable<FingerPrintType> GetAllQueryable() => _context.FingerPrintTypes;
    }

    public class BonusTypeRepo : Repository<BonusType>, IBonusTypeRepo
    {
        public BonusTypeRepo(WorkflowContext context) : base(context)
        {
        }

        /// <summary>
        /// The full bonus type table, unordered.
        /// </summary>
        public List<BonusType> GetBonusTypes() => _context.BonusTypes.ToList();
    }

    public class BonusesRequestRepo : Repository<BonusesRequest>, IBonusesRequestRepo
    {
        public BonusesRequestRepo(WorkflowContext context) : base(context)
        {
        }

        /// <summary>The cost centre a bonus of the employee is charged to: the employee's own.</summary>
        public string GetEmployeeCostCenter(int employeeCode)
            => _context.Employees.Where(p => p.EmployeeCode == employeeCode).Select(p => p.CostCenter).FirstOrDefault();
    }
}

namespace DAL.Workflow.Repositories
{
    /// <summary>
    /// Both lookups go through the static Latest, so the home database and a branch database choose
    /// a row by the same ordering.
    /// </summary>
    public class BudgetRepo : Repository<Budget>, IBudgetRepo
    {
        public BudgetRepo(WorkflowContext context) : base(context)
        {
        }

        /// <summary>The latest budget row (year, then period) of the position in the section; null when none.</summary>
        public Budget GetBudgetBySectionAndPosition(string sectionCode, string positionCode)
            => Latest(_context, sectionCode, positionCode);

        /// <summary>The same, in the branch's database.</summary>
        public Budget GetBranchBudgetBySectionAndPosition(int branchId, string sectionCentralCode, string positionCentralCode)
        {
            // The branch context is disposed on return; Latest has already run FirstOrDefault, so
            // the Budget is loaded by then.
            using var branch = WfCommenRepo.BranchContext(branchId);
            return Latest(branch, sectionCentralCode, positionCentralCode);
        }

        /// <summary>
        /// The year is compared first: between (PYear 3, Period 12) and (PYear 4, Period 1), the
        /// second is returned.
        /// </summary>
        private static Budget Latest(WorkflowContext context, string sectionCode, string positionCode)
            => context.Budgets.Where(p => p.SectionCode == sectionCode && p.PositionCode == positionCode)
                .OrderByDescending(p => p.PYear).ThenByDescending(p => p.Period).FirstOrDefault();
    }

    public class BasisConfigurationRepo : Repository<BasisConfiguration>, IBasisConfigurationRepo
    {
        public BasisConfigurationRepo(WorkflowContext context) : base(context)
        {
        }

        /// <summary>
        /// Nothing is queried here; the DbSet is returned as IQueryable for the caller to filter
        /// and execute.
        /// </summary>
        public IQueryable<BasisConfiguration> GetAllAsync() => _context.BasisConfigurations;
    }

    public class MissionPlaceRepo : Repository<MissionPlace>, IMissionPlaceRepo
    {
        public MissionPlaceRepo(WorkflowContext context) : base(context)
        {
        }

        /// <summary>The places open to every level or to the given one.</summary>
        public List<MissionPlace> GetMissionPlaceByLevel(int levelCode)
            => _context.MissionPlaces.Where(p => p.LevelCode == null || p.LevelCode == levelCode).ToList();
    }
}

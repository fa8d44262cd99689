/*
 * Read-only look-ups for the workflow request screens: reference lists, employee tracks, closing
 * periods and the employees a user may act for. Most methods query the injected WorkflowContext
 * held in _context and either load a list or hand back an IQueryable that the caller can filter
 * further before it runs. The four branch methods instead open a separate context on that branch's
 * SQL Server database through BranchContext, read from it and dispose it. The user-scoped methods
 * first resolve the user's employee code through GetEmployeeCodeByUserCode, then filter employees
 * or sections by it.
 */
using DAL.Workflow.Entities.AttendanceRequests;
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.Academic;
using DAL.Workflow.Entities.BasicData;
using DAL.Workflow.Models;
using Microsoft.EntityFrameworkCore;
using SharedKernel.Global.Entities;
using System;
using System.Collections.Generic;
using System.Linq;
using Department = DAL.Workflow.Entities.BasicData.Department;
using Position = DAL.Workflow.Entities.BasicData.Position;
using Section = DAL.Workflow.Entities.BasicData.Section;

namespace DAL.Workflow.IRepositories
{
    public partial interface IWfCommenRepo
    {
        /// <summary>
        /// Each member declared here is implemented by the matching method of WfCommenRepo below,
        /// which reads through the shared _context or through a branch context.
        /// </summary>
        List<Academic_TrackType> GetAcademicTrackType(int employeeCode, int requestType);
        List<SubContractGroup> GetSubContractGroupForEmployee(int employeeId, int requestTypeId, DateTime requestDate);
        List<EmployeeAssignment> GetAssignmentForEmployee(int employeeId, int subContractGroupCode);
        Section GetSectionByCode(string sectionCode);
        List<TimePermissionsKind> GetTimePermissionsKind();
        List<InsteadTimeSign> GetInsteadTimeSign();
        List<WfTrack> GetBranchTrack(int branchId, int requestTypeId);
        WfTrack GetEmployeeTrack(int employeeCode, int requestType, bool isOverloadBudget);
        List<Department> GetDepartmentsByBranch(int branchId);
        List<Section> GetSectionsByBranch(int branchId, string departmentCode);
        List<Position> GetPositionsByBranch(int branchId);
        EmployeeTrackModel GetEmpTrackOverLoadBudget(int employeeId, int requestTypeId);
        List<PartShift> GetPartShift();
        List<MissionPlace> GetMissionPlace();
        List<GeneralType> GetGeneralType();
        List<VacationType> GetVacationType();
        List<VacationType> GetVacationTypesByTime();
        VacationType GetVacationTypeInfo(int id);
        int GetClosingYear();
        int GetClosingMonth(int year);
        List<Employee> GetEmployees(int employeeCode);
        List<AirTicketCondition> GetAirTicketCondition();
        List<DAL.Workflow.Entities.OnBoarding.RequiredDocumentType> GetRequiredDocumentType();
    }
}

namespace DAL.Workflow.Repositories
{
    public partial class WfCommenRepo
    {
        /// <summary>
        /// The Any inside Where becomes an EXISTS subquery, so each track type linked to the
        /// employee for the request type comes back once, even when several link rows name it; with
        /// no link rows the list is empty.
        /// </summary>
        public List<Academic_TrackType> GetAcademicTrackType(int employeeCode, int requestType)
            => _context.AcademicTrackTypes.Where(t => _context.AcademicEmployeeTrackTypes.Any(p => p.EmployeeCode == employeeCode && p.RequestTypeId == requestType && p.TrackTypeCode == t.TrackTypeCode)).ToList();

        /// <summary>The groups (of the request type, or of every type) in which the employee holds an assignment on the date.</summary>
        public List<SubContractGroup> GetSubContractGroupForEmployee(int employeeId, int requestTypeId, DateTime requestDate)
            => _context.SubContractGroups.Where(g => (g.RequestTypeId == null || g.RequestTypeId == requestTypeId)
                && _context.EmployeeAssignments.Any(a => a.EmployeeCode == employeeId && a.SubContractGroupCode == g.SubContractGroupCode
                    && a.FromDate <= requestDate && (a.ToDate == null || a.ToDate >= requestDate))).ToList();

        /// <summary>
        /// Lists every assignment of the employee in the group, ordered by Serial, whatever its
        /// dates; unlike GetSubContractGroupForEmployee it does not check a request date.
        /// </summary>
        public List<EmployeeAssignment> GetAssignmentForEmployee(int employeeId, int subContractGroupCode)
            => _context.EmployeeAssignments.Where(a => a.EmployeeCode == employeeId && a.SubContractGroupCode == subContractGroupCode).OrderBy(a => a.Serial).ToList();

        /// <summary>
        /// Returns null when no section has the code.
        /// </summary>
        public Section GetSectionByCode(string sectionCode) => _context.Sections.FirstOrDefault(p => p.SectionCode == sectionCode);

        public List<TimePermissionsKind> GetTimePermissionsKind() => _context.TimePermissionsKinds.ToList();

        public List<InsteadTimeSign> GetInsteadTimeSign() => _context.InsteadTimeSigns.ToList();

        /// <summary>The request type's tracks in the branch's database.</summary>
        public List<WfTrack> GetBranchTrack(int branchId, int requestTypeId)
        {
            // Each call opens its own context on the branch database, and the using declaration
            // disposes it when the method returns.
            using var branch = BranchContext(branchId);
            // ToList runs the query while the branch context is still open; a deferred query
            // returned from here would fail once the context is disposed.
            return branch.WfTracks.Where(p => p.RequestTypeId == requestTypeId).ToList();
        }

        /// <summary>
        /// Follows the Track navigation to compare its IsOverloadBudget flag, so one method serves
        /// both the normal and the overload-budget track; null when no row matches.
        /// GetEmployeeTrackCode uses the same filter but returns only the track id.
        /// </summary>
        public WfTrack GetEmployeeTrack(int employeeCode, int requestType, bool isOverloadBudget)
            => _context.WfEmployeeTracks.Where(p => p.EmployeeCode == employeeCode && p.RequestTypeId == requestType && p.Track.IsOverloadBudget == isOverloadBudget)
                .Select(p => p.Track).FirstOrDefault();

        /// <summary>
        /// Reads the departments stored in the branch database, not those of _context, with the
        /// same open, read and dispose steps as GetBranchTrack.
        /// </summary>
        public List<Department> GetDepartmentsByBranch(int branchId)
        {
            using var branch = BranchContext(branchId);
            return branch.Departments.ToList();
        }

        public List<Section> GetSectionsByBranch(int branchId, string departmentCode)
        {
            using var branch = BranchContext(branchId);
            // Only sections under the given department; a department with no sections gives an
            // empty list.
            return branch.Sections.Where(p => p.DepartmentCode == departmentCode).ToList();
        }

        public List<Position> GetPositionsByBranch(int branchId)
        {
            // Positions of the branch database, loaded before the branch context is disposed.
            using var branch = BranchContext(branchId);
            return branch.Positions.ToList();
        }

        /// <summary>The employee's overload-budget track for the request type, null when none.</summary>
        public EmployeeTrackModel GetEmpTrackOverLoadBudget(int employeeId, int requestTypeId)
            => _context.WfEmployeeTracks.Where(p => p.EmployeeCode == employeeId && p.RequestTypeId == requestTypeId && p.Track.IsOverloadBudget)
                .Select(p => new EmployeeTrackModel { TrackId = p.TrackId, TrackName = p.Track.Name, TrackNameEn = p.Track.NameEn, IsOverloadBudget = p.Track.IsOverloadBudget })
                .FirstOrDefault();

        public List<PartShift> GetPartShift() => _context.PartShifts.ToList();

        public List<MissionPlace> GetMissionPlace() => _context.MissionPlaces.ToList();

        public List<GeneralType> GetGeneralType() => _context.GeneralTypes.ToList();

        public List<VacationType> GetVacationType() => _context.VacationTypes.ToList();

        /// <summary>
        /// Only the vacation types whose ByTime flag is true.
        /// </summary>
        public List<VacationType> GetVacationTypesByTime() => _context.VacationTypes.Where(p => p.ByTime == true).ToList();

        /// <summary>
        /// Looks the type up by VacationCode and returns null when none has that code.
        /// </summary>
        public VacationType GetVacationTypeInfo(int id) => _context.VacationTypes.FirstOrDefault(p => p.VacationCode == id);

        /// <summary>The latest year with a closed month; the current year when none is closed.</summary>
        public int GetClosingYear() => _context.ClosingMonths.Max(p => (int?)p.Year) ?? DateTime.Now.Year;

        /// <summary>The last closed month of the year, 0 when none.</summary>
        public int GetClosingMonth(int year) => _context.ClosingMonths.Where(p => p.Year == year).Max(p => (int?)p.Month) ?? 0;

        /// <summary>Every employee but the given one.</summary>
        public List<Employee> GetEmployees(int employeeCode) => _context.Employees.Where(p => p.EmployeeCode != employeeCode).ToList();

        public List<AirTicketCondition> GetAirTicketCondition() => _context.AirTicketConditions.ToList();

        public List<DAL.Workflow.Entities.OnBoarding.RequiredDocumentType> GetRequiredDocumentType() => _context.RequiredDocumentTypes.ToList();

        /// <summary>
        /// Builds a new context for the branch on each call; the caller owns it and must dispose
        /// it, as each branch method here does with a using declaration.
        /// </summary>
        internal static WorkflowContext BranchContext(int branchId)
        {
            var options = new DbContextOptionsBuilder<WorkflowContext>();
            // The connection string for the branch id comes from ConnectionManager, and the
            // provider is SQL Server.
            options.UseSqlServer(ConnectionManager.GetConnectionStringByBranch(branchId));
            // The context is created here rather than injected, so it shares neither change
            // tracking nor a transaction with _context.
            return new WorkflowContext(options.Options);
        }
    }
}

namespace DAL.Workflow.IRepositories
{
    public partial interface IWfCommenRepo
    {
        byte GetLocationCodeByUserCode(int userCode, out int employeeCode);
        List<string> GetUserSections(int userCode);
        IQueryable<Employee> GetEmployeesByUserSearch(EmployeeSearch search, bool hasFullOption, int userCode);
        IQueryable<EmployeesExtend> GetEmployeesExtend();
        IQueryable<Department> GetAllDepartmentsAsQueryable();
        IQueryable<Section> GetSection();
        IQueryable<Contract> GetContracts();
        IQueryable<Position> GetAllPositionsAsQueryable();
        IQueryable<Division> GetAllDivision();
        IQueryable<WfCostCenter> GetCostCenterQueryable();
        IQueryable<Levels> GetLevelsQueryable();
        List<int> GetHRStatusCodes();
        List<UserTypes> GetUserTypesNotification(int[] userTypeCodes);
        List<Section> GetSectionUsersByCode(string sectionCode);
        IQueryable<Nationality> GetNationality();
        List<Establishment> GetEstablishment();
        List<Foundation> GetFoundations();
        List<EmployeeLaborOffice> GetAllEmployeeLaborOffices();
    }
}

namespace DAL.Workflow.Repositories
{
    public partial class WfCommenRepo
    {
        /// <summary>The location of the user's employee (0 when none), and that employee's code.</summary>
        public byte GetLocationCodeByUserCode(int userCode, out int employeeCode)
        {
            // The employee code comes from the security user row; GetEmployeeCodeByUserCode gives
            // 0 when the user has none.
            employeeCode = GetEmployeeCodeByUserCode(userCode);
            // C# does not let a lambda capture an out parameter, so the code is copied to a local
            // before the query uses it.
            var code = employeeCode;
            // FirstOrDefault yields null both when no employee matches and when its LocationCode
            // is null; either way the method returns 0.
            return _context.Employees.Where(p => p.EmployeeCode == code).Select(p => p.LocationCode).FirstOrDefault() ?? 0;
        }

        /// <summary>The sections the user's employee manages.</summary>
        public List<string> GetUserSections(int userCode)
        {
            // Sections are matched on ManagerCode, so only the sections the user's employee
            // manages count, not the section it works in.
            var employeeCode = GetEmployeeCodeByUserCode(userCode);
            // Only the codes are returned; GetEmployeesByUserCode passes them in as the search's
            // section list.
            return _context.Sections.Where(p => p.ManagerCode == employeeCode).Select(p => p.SectionCode).ToList();
        }

        /// <summary>
        /// The employees the user may act for: with the full option every one; otherwise the
        /// search's own employee, those of its sections and those granted to the user, at its
        /// location when one is given.
        /// </summary>
        public IQueryable<Employee> GetEmployeesByUserSearch(EmployeeSearch search, bool hasFullOption, int userCode)
        {
            // The query is only composed here; nothing runs until the caller enumerates it, so
            // callers may add filters, paging or projections that still translate to SQL.
            var query = _context.Employees.AsQueryable();
            // With the full option, search is never read, so on this path it may be null.
            if (hasFullOption)
                return query;
            // A null section list becomes an empty one so that Contains still translates; then
            // only the search's own employee and the granted employees match.
            var sections = search.SectionCode ?? new List<string>();
            // Three alternatives are ORed: the search's employee, any employee in a listed section
            // (an SQL IN) and any employee linked to the user in SecurityUserEmployees. Example:
            // EmpCode 5, sections S1, and user 9 granted employee 12 give employee 5, everyone in
            // S1 and employee 12.
            query = query.Where(p => p.EmployeeCode == search.EmpCode || sections.Contains(p.SectionCode)
                || _context.SecurityUserEmployees.Any(u => u.SecurityUserCode == userCode && u.EmployeeCode == p.EmployeeCode));
            // The location filter is ANDed after the OR, so it narrows all three groups; a
            // location code that is not above zero skips it.
            if (search.LocationCode > 0)
                query = query.Where(p => p.LocationCode == search.LocationCode);
            return query;
        }

        /// <summary>
        /// The IQueryable sources below hand out the context's sets as they are; they run on
        /// _context when enumerated and carry its change tracking.
        /// </summary>
        public IQueryable<EmployeesExtend> GetEmployeesExtend() => _context.EmployeesExtends;

        public IQueryable<Department> GetAllDepartmentsAsQueryable() => _context.Departments;

        public IQueryable<Section> GetSection() => _context.Sections;

        public IQueryable<Contract> GetContracts() => _context.Set<Contract>();

        public IQueryable<Position> GetAllPositionsAsQueryable() => _context.Positions;

        public IQueryable<Division> GetAllDivision() => _context.Divisions;

        public IQueryable<WfCostCenter> GetCostCenterQueryable() => _context.WfCostCenters;

        public IQueryable<Levels> GetLevelsQueryable() => _context.Levels;

        /// <summary>The HR statuses of employees still in service.</summary>
        public List<int> GetHRStatusCodes() => _context.HRStatuses.Where(p => !p.IsTerminated).Select(p => p.HRStatusCode).ToList();

        /// <summary>
        /// Contains on the array becomes an SQL IN list; an empty array gives an empty list.
        /// </summary>
        public List<UserTypes> GetUserTypesNotification(int[] userTypeCodes) => _context.UserTypes.Where(p => userTypeCodes.Contains(p.UserTypeCode)).ToList();

        /// <summary>The section with its department.</summary>
        public List<Section> GetSectionUsersByCode(string sectionCode) => _context.Sections.Include(p => p.DepartmentCodeNavigation).Where(p => p.SectionCode == sectionCode).ToList();

        public IQueryable<Nationality> GetNationality() => _context.Nationalities;

        public List<Establishment> GetEstablishment() => _context.Establishments.ToList();

        public List<Foundation> GetFoundations() => _context.Foundations.ToList();

        public List<EmployeeLaborOffice> GetAllEmployeeLaborOffices() => _context.EmployeeLaborOffices.ToList();
    }
}

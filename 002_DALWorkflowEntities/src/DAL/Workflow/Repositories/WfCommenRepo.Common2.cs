/*
 * More read-only look-ups for request screens: reference lists, employee and organization data by
 * lists of codes, promotion conditions, vacation balances and the user-scoped employee sets. The
 * methods share the injected _context, and the user-scoped ones build on each other:
 * GetEmployeesByUserCode resolves the user's employee and managed sections, then reuses
 * GetEmployeesByUserSearch from the Common part, and GetUserSectionsByLocation filters that result
 * in memory. A few methods compute rather than read: the three balance methods derive a month's
 * balance from an EmployeeVacationDue row, and CheckPositionIsOverloadBudget compares a salary
 * with the position's budget range.
 */
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.AdministrativeRequests;
using DAL.Workflow.Entities.BasicData;
using DAL.Workflow.Entities.RecruitRequests;
using DAL.Workflow.Models;
using Microsoft.EntityFrameworkCore;
using SharedKernel.Global.Entities;
using System.Collections.Generic;
using System.Linq;
using Department = DAL.Workflow.Entities.BasicData.Department;
using Location = DAL.Workflow.Entities.BasicData.Location;
using Position = DAL.Workflow.Entities.BasicData.Position;
using Section = DAL.Workflow.Entities.BasicData.Section;

namespace DAL.Workflow.IRepositories
{
    public partial interface IWfCommenRepo
    {
        /// <summary>
        /// Declarations for the methods of the partial class below; together with the other partial
        /// blocks they make up IWfCommenRepo.
        /// </summary>
        List<int> GetReplacementEmployeeCode(int employeeCode);
        List<EmployeeOldData> GetEmployeeOldData(List<int> employeeCodes);
        List<Bank> GetBank();
        List<MaritalStatus> GetMaritalStatus();
        List<ConfigParameter> GetConfigParameterByConfigKeyListString(string configKeys);
        List<WfCostCenter> GetCostCenter();
        List<PromotionReason> GetPromotionResons();
        List<Location> GetLocations();
        List<Location> GetLocation(byte? locationCode);
        List<Location> GetLocationByUserCode(List<byte> locationCodes);
        Employee GetEmployeeByUserCode(int userCode);
        List<Employee> GetEmployeesByUserCode(int userCode);
        List<Section> GetUserSectionsByLocation(int userCode, byte locationCode);
        List<Department> GetDepartmentByCodes(List<string> departmentCodes);
        List<Division> GetDivisionByCods(List<string> divisionCodes);
        List<Position> GetPositionByCods(List<string> positionCodes);
        List<Section> GetSectionByCodes(List<string> sectionCodes);
        List<Position> GetPositionsBySection(string sectionCode);
        List<Position> GetAllPositions();
        List<Levels> GetLevels();
        List<Basis> GetAllBands();
        List<Basis> GetAllDeductionsBandSalary();
        List<PromotionRequestCondition> GetPromotionPositionConditionEdit(int? promotionRequestCode);
        List<PositionCondition> GetPromotionPositionConditionAdd(string positionCode, int? promotionRequestCode);
        List<PenaltyCategories> GetPenaltyCategories();
        IQueryable<EmployeePenalty> GetPenalties();
        List<PenaltyType> GetPenalitiesList();
        List<FactorType> GetFactorTypes();
        FactorType GetFactorTypeById(int factorTypeCode);
        MaintenanceType GetMaintenanceTypeById(int? maintenanceTypeCode);
        List<MaintenanceType> GetMaintenanceType();
        List<Direction> GetDirections();
        List<VehicleType> GetVehicleTypes();
        EmployeeVacationDue GetEmployeeVacationDue(int year, int employeeCode);
        double GetAnnualBalanceByMonth(int month, EmployeeVacationDue balance);
        double GetDayoffBalanceByMonth(int month, EmployeeVacationDue balance);
        double GetHolidayBalanceByMonth(int month, EmployeeVacationDue balance);
        List<RelativeType> GetRelativeType();
        RelativeType GetRelativeTypeByCode(int relativeTypeCode);
        List<EmailNotificationLog> GetGetEmailNotificationLog();
        IQueryable<WfRequestType> GetRequestTypes();
        WfRequestType GetRequestType(int requestTypeId);
        int GetRequestTypePrint(int requestTypeId);
        List<Airline> GetAirline();
        int? GetAirlineEmplyee(int employeeCode);
        List<Employee> GetEmployeesNotActice(int userCode, string countryCode, bool atLocation);
        List<HRStatus> GetHRStatus();
        List<SecurityPrivilege> GetWorkFlowPrivilage();
        List<JobType> GetJobTypes();
        List<Currency> GetCurrencies();
        IQueryable<EmployeeGrade> GetEmployeeGrade();
        bool CheckPositionIsOverloadBudget(string positionCode, double totalSalary, out int status);
        IQueryable<Employee> GetAllEmployeesByLocation(EmployeeSearch search, bool locationMandatory);
        List<LabelsName> GetLabelsName();
    }
}

namespace DAL.Workflow.Repositories
{
    public partial class WfCommenRepo
    {
        /// <summary>The employees who may replace the employee: the others of its section.</summary>
        public List<int> GetReplacementEmployeeCode(int employeeCode)
        {
            // First reads the employee's section code, then lists the other employees sharing it;
            // the employee itself is left out of the result.
            var section = _context.Employees.Where(p => p.EmployeeCode == employeeCode).Select(p => p.SectionCode).FirstOrDefault();
            return _context.Employees.Where(p => p.SectionCode == section && p.EmployeeCode != employeeCode).Select(p => p.EmployeeCode).ToList();
        }

        /// <summary>
        /// Projects only the contact, bank and marital fields into EmployeeOldData inside the
        /// query, so only those columns are read; codes with no employee are simply absent from the
        /// result.
        /// </summary>
        public List<EmployeeOldData> GetEmployeeOldData(List<int> employeeCodes)
            => _context.Employees.Where(p => employeeCodes.Contains(p.EmployeeCode)).Select(p => new EmployeeOldData
            {
                EmployeeCode = p.EmployeeCode, Name = p.Name, Arabic_Name = p.ArabicName, BirthDate = p.BirthDate, BankCode = p.BankCode,
                BankAccountNumber = p.BankAccountNumber, ArabicFullAddress = p.ArabicFullAddress, EngFullAddress = p.EngFullAddress,
                EMail = p.Email, Mobile = p.Mobile, MaritalCode = p.MaritalCode, ExtensionNumber = p.ExtensionNumber
            }).ToList();

        /// <summary>
        /// Bank and MaritalStatus are reached through Set&lt;T&gt;(), the generic set for a mapped
        /// entity type.
        /// </summary>
        public List<Bank> GetBank() => _context.Set<Bank>().ToList();

        public List<MaritalStatus> GetMaritalStatus() => _context.Set<MaritalStatus>().ToList();

        /// <summary>The parameters whose keys the list names ('KeyA','KeyB',...).</summary>
        public List<ConfigParameter> GetConfigParameterByConfigKeyListString(string configKeys)
        {
            // Splits on commas, then trims spaces and single quotes from each piece: "'A', 'B'"
            // gives A and B. configKeys must not be null, since Split is called on it directly.
            var keys = configKeys.Split(',').Select(k => k.Trim().Trim('\'')).ToList();
            // Contains becomes an SQL IN; keys with no parameter row are absent from the result.
            return _context.ConfigParameters.Where(p => keys.Contains(p.ConfigKey)).ToList();
        }

        public List<WfCostCenter> GetCostCenter() => _context.WfCostCenters.ToList();

        public List<PromotionReason> GetPromotionResons() => _context.Set<PromotionReason>().ToList();

        public List<Location> GetLocations() => _context.Set<Location>().ToList();

        /// <summary>The location, or every one when none is given.</summary>
        public List<Location> GetLocation(byte? locationCode) => _context.Set<Location>().Where(p => locationCode == null || p.LocationCode == locationCode).ToList();

        /// <summary>
        /// Filters only by the given location codes, with no user involved; an empty list gives an
        /// empty result.
        /// </summary>
        public List<Location> GetLocationByUserCode(List<byte> locationCodes) => _context.Set<Location>().Where(p => locationCodes.Contains(p.LocationCode)).ToList();

        /// <summary>The user's employee, null when it has none.</summary>
        public Employee GetEmployeeByUserCode(int userCode)
        {
            // Two round trips: the user's employee code first, then the employee row, null when
            // none has that code.
            var employeeCode = GetEmployeeCodeByUserCode(userCode);
            return _context.Employees.FirstOrDefault(p => p.EmployeeCode == employeeCode);
        }

        /// <summary>The employees the user acts for: its own, those of the sections it manages and those granted to it.</summary>
        public List<Employee> GetEmployeesByUserCode(int userCode)
        {
            var employeeCode = GetEmployeeCodeByUserCode(userCode);
            // The search carries the user's employee and the sections it manages, with no location
            // set, and hasFullOption false keeps the restriction; ToList runs the query here.
            return GetEmployeesByUserSearch(new EmployeeSearch { EmpCode = employeeCode, SectionCode = GetUserSections(userCode) }, false, userCode).ToList();
        }

        /// <summary>The sections of the user's employees (at the location, when one is given).</summary>
        public List<Section> GetUserSectionsByLocation(int userCode, byte locationCode)
        {
            // The employees are loaded first, then filtered and reduced to distinct section codes
            // in memory; locationCode 0 keeps every location. Example: employees in S1 at location
            // 2 and in S2 at location 3, with locationCode 2, give S1 only.
            var sections = GetEmployeesByUserCode(userCode).Where(p => locationCode == 0 || p.LocationCode == locationCode).Select(p => p.SectionCode).Distinct().ToList();
            // A second query turns the codes into section rows; a code with no section row drops
            // out.
            return _context.Sections.Where(p => sections.Contains(p.SectionCode)).ToList();
        }

        /// <summary>
        /// Each by-codes method below matches one code column with Contains, an SQL IN; unknown
        /// codes are skipped and an empty list gives an empty result.
        /// </summary>
        public List<Department> GetDepartmentByCodes(List<string> departmentCodes) => _context.Departments.Where(p => departmentCodes.Contains(p.DepartmentCode)).ToList();

        public List<Division> GetDivisionByCods(List<string> divisionCodes) => _context.Divisions.Where(p => divisionCodes.Contains(p.DivisionCode)).ToList();

        public List<Position> GetPositionByCods(List<string> positionCodes) => _context.Positions.Where(p => positionCodes.Contains(p.PositionCode)).ToList();

        public List<Section> GetSectionByCodes(List<string> sectionCodes) => _context.Sections.Where(p => sectionCodes.Contains(p.SectionCode)).ToList();

        public List<Position> GetPositionsBySection(string sectionCode) => _context.Positions.Where(p => p.SectionCode == sectionCode).ToList();

        public List<Position> GetAllPositions() => _context.Positions.ToList();

        public List<Levels> GetLevels() => _context.Levels.ToList();

        /// <summary>
        /// Every band; GetAllDeductionsBandSalary narrows this same set to SystemEffect 2.
        /// </summary>
        public List<Basis> GetAllBands() => _context.Set<Basis>().ToList();

        /// <summary>The bands that deduct from pay (SystemEffect 2).</summary>
        public List<Basis> GetAllDeductionsBandSalary() => _context.Set<Basis>().Where(p => p.SystemEffect == 2).ToList();

        /// <summary>The conditions the promotion request holds, with their condition and category.</summary>
        public List<PromotionRequestCondition> GetPromotionPositionConditionEdit(int? promotionRequestCode)
            => _context.Set<PromotionRequestCondition>().Include(p => p.PositionConditionCodeNavgation).ThenInclude(p => p.ConditionCodeNavigation).ThenInclude(p => p.ConditionCategoryCodeNavgation)
                .Where(p => p.PromotionRequestCode == promotionRequestCode).ToList();

        /// <summary>The position's conditions the promotion request does not hold yet.</summary>
        public List<PositionCondition> GetPromotionPositionConditionAdd(string positionCode, int? promotionRequestCode)
            => _context.Set<PositionCondition>().Include(p => p.ConditionCodeNavigation).ThenInclude(p => p.ConditionCategoryCodeNavgation)
                .Where(p => p.PositionCode == positionCode && !_context.Set<PromotionRequestCondition>().Any(c => c.PromotionRequestCode == promotionRequestCode && c.PositionConditionCode == p.PositionConditionCode)).ToList();

        public List<PenaltyCategories> GetPenaltyCategories() => _context.Set<PenaltyCategories>().ToList();

        /// <summary>
        /// Penalties are returned as an IQueryable so callers can filter before any row is read.
        /// </summary>
        public IQueryable<EmployeePenalty> GetPenalties() => _context.Set<EmployeePenalty>();

        public List<PenaltyType> GetPenalitiesList() => _context.Set<PenaltyType>().ToList();

        public List<FactorType> GetFactorTypes() => _context.Set<FactorType>().ToList();

        /// <summary>
        /// Null when no factor type has the code.
        /// </summary>
        public FactorType GetFactorTypeById(int factorTypeCode) => _context.Set<FactorType>().FirstOrDefault(p => p.FactorTypeCode == factorTypeCode);

        public MaintenanceType GetMaintenanceTypeById(int? maintenanceTypeCode) => _context.Set<MaintenanceType>().FirstOrDefault(p => p.MaintenanceTypeCode == maintenanceTypeCode);

        public List<MaintenanceType> GetMaintenanceType() => _context.Set<MaintenanceType>().ToList();

        public List<Direction> GetDirections() => _context.Set<Direction>().ToList();

        public List<VehicleType> GetVehicleTypes() => _context.Set<VehicleType>().ToList();

        /// <summary>
        /// Returns the first row for the year and employee, or null when there is none; the balance
        /// methods below dereference their argument, so they need a non-null row.
        /// </summary>
        public EmployeeVacationDue GetEmployeeVacationDue(int year, int employeeCode)
            => _context.Set<EmployeeVacationDue>().FirstOrDefault(p => p.Year == year && p.EmployeeCode == employeeCode);

        /// <summary>The balance at the end of the month: the opening, plus the days earned in the months so far, less the days taken.</summary>
        public double GetAnnualBalanceByMonth(int month, EmployeeVacationDue balance) => balance.AnnualOpening + balance.AnnualMonthlyDue * month - balance.AnnualConsumed;

        /// <summary>
        /// Same formula as the annual balance, on the day-off fields. Example: opening 5, monthly
        /// due 1.5, month 4 and consumed 2 give 5 + 6 - 2 = 9.
        /// </summary>
        public double GetDayoffBalanceByMonth(int month, EmployeeVacationDue balance) => balance.DayoffOpening + balance.DayoffMonthlyDue * month - balance.DayoffConsumed;

        /// <summary>
        /// Same formula on the holiday fields; month 0 gives the opening less what was consumed,
        /// and a result below zero is returned as it is.
        /// </summary>
        public double GetHolidayBalanceByMonth(int month, EmployeeVacationDue balance) => balance.HolidayOpening + balance.HolidayMonthlyDue * month - balance.HolidayConsumed;

        public List<RelativeType> GetRelativeType() => _context.Set<RelativeType>().ToList();

        /// <summary>
        /// Null when no relative type has the code.
        /// </summary>
        public RelativeType GetRelativeTypeByCode(int relativeTypeCode) => _context.Set<RelativeType>().FirstOrDefault(p => p.RelativeTypeCode == relativeTypeCode);

        public List<EmailNotificationLog> GetGetEmailNotificationLog() => _context.Set<EmailNotificationLog>().ToList();

        public IQueryable<WfRequestType> GetRequestTypes() => _context.WfRequestTypes;

        /// <summary>
        /// Null when no request type has the id.
        /// </summary>
        public WfRequestType GetRequestType(int requestTypeId) => _context.WfRequestTypes.FirstOrDefault(p => p.RequestTypeId == requestTypeId);

        /// <summary>The report the request type prints with, 0 when none.</summary>
        public int GetRequestTypePrint(int requestTypeId) => _context.WfRequestTypes.Where(p => p.RequestTypeId == requestTypeId).Select(p => p.RequestTypePrint).FirstOrDefault() ?? 0;

        public List<Airline> GetAirline() => _context.Set<Airline>().ToList();

        /// <summary>
        /// The cast to int? makes FirstOrDefault return null rather than 0 when the employee has no
        /// airline row, so callers can tell the two apart.
        /// </summary>
        public int? GetAirlineEmplyee(int employeeCode) => _context.Set<EmployeeAirline>().Where(p => p.EmployeeCode == employeeCode).Select(p => (int?)p.AirlineCode).FirstOrDefault();

        /// <summary>
        /// The employees no longer in service ("EG": Active not 1; elsewhere a terminated HR
        /// status), at the user's location when atLocation.
        /// </summary>
        public List<Employee> GetEmployeesNotActice(int userCode, string countryCode, bool atLocation)
        {
            // Only the location is needed, so the employee code out parameter is discarded.
            var location = GetLocationCodeByUserCode(userCode, out _);
            // These are the non-terminated HR status codes; an employee whose status is not among
            // them counts as out of service.
            var active = GetHRStatusCodes();
            // For country code EG the Active flag decides; for any other country the HR status
            // does, with a null status taken as 0. Example: with statuses 1 and 2 not terminated,
            // an employee with status 3 is returned.
            return _context.Employees.Where(p => countryCode == "EG" ? p.Active != 1 : !active.Contains(p.HrstatusCode ?? 0))
                .Where(p => !atLocation || p.LocationCode == location).ToList();
        }

        public List<HRStatus> GetHRStatus() => _context.HRStatuses.ToList();

        public List<SecurityPrivilege> GetWorkFlowPrivilage() => _context.Set<SecurityPrivilege>().ToList();

        public List<JobType> GetJobTypes() => _context.Set<JobType>().ToList();

        public List<Currency> GetCurrencies() => _context.Set<Currency>().ToList();

        /// <summary>
        /// Grades are returned as an IQueryable, left for the caller to filter and run.
        /// </summary>
        public IQueryable<EmployeeGrade> GetEmployeeGrade() => _context.Set<EmployeeGrade>();

        /// <summary>Whether the total salary lies outside the position's budget range; status says on which side.</summary>
        public bool CheckPositionIsOverloadBudget(string positionCode, double totalSalary, out int status)
        {
            // FirstOrDefault takes one budget row for the position; a position with no budget row
            // gives status 0 and false.
            var budget = _context.Set<PositionSalaryBudget>().FirstOrDefault(p => p.PositionCode == positionCode);
            // Status 1 means below MinimumSalary and 2 above MaximumSalary; a salary equal to
            // either bound counts as inside. Example: a range of 3000 to 5000 gives 1 for 2500, 2
            // for 6000 and 0 for 4000.
            status = budget == null ? 0 : totalSalary < budget.MinimumSalary ? 1 : totalSalary > budget.MaximumSalary ? 2 : 0;
            return status != 0;
        }

        /// <summary>
        /// The employees at the search's location when locations are mandatory, every one
        /// otherwise; loaded, so callers may match them with lists in memory.
        /// </summary>
        public IQueryable<Employee> GetAllEmployeesByLocation(EmployeeSearch search, bool locationMandatory)
            => _context.Employees.Where(p => !locationMandatory || p.LocationCode == search.LocationCode).ToList().AsQueryable();

        public List<LabelsName> GetLabelsName() => _context.Set<LabelsName>().ToList();
    }
}

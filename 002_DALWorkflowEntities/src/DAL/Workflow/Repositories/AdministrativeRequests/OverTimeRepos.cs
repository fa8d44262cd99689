/*
 * Repositories over the shared WorkflowContext for overtime requests, their types and their
 * signature chains. Partial additions to the employee and common repositories supply the lookups
 * these requests need: day-off and holiday counts, an employee's section and cost center, budgets,
 * email templates and request types. Each pending-signature count keeps the user's rows where Turn
 * is 0. Nothing in these members saves; each one only reads.
 */
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.AdministrativeRequests;
using DAL.Workflow.Entities.BasicData;
using DAL.Workflow.IRepositories;
using DAL.Workflow.Models;
using Microsoft.EntityFrameworkCore;
using SharedKernel.Global;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DAL.Workflow.Repositories
{
    public class OverTimeRequestRepo : Repository<OverTimeRequest>, IOverTimeRequestRepo
    {
        /// <summary>
        /// Each repository passes the context to the base Repository, which exposes it as _context
        /// for the queries below.
        /// </summary>
        public OverTimeRequestRepo(WorkflowContext context) : base(context) { }
    }

    public class OverTimeTypeRepo : Repository<OverTimeType>, IOverTimeTypeRepo
    {
        public OverTimeTypeRepo(WorkflowContext context) : base(context) { }
    }

    public class OverTimeRequestSignatureRepo : Repository<OverTimeRequestSignature>, IOverTimeRequestSignatureRepo
    {
        public OverTimeRequestSignatureRepo(WorkflowContext context) : base(context) { }

        /// <summary>The first signer's signature of the request, 0 when none.</summary>
        public long GetSignatureIdForNotificationFirstSign(long overTimeRequestId)
            => _context.OverTimeRequestSignatures.Where(p => p.OverTimeRequestId == overTimeRequestId && p.StepNumber == 1).Select(p => p.OverTimeRequestSignatureId).FirstOrDefault();

        /// <summary>How many requests wait for the user's signature.</summary>
        public int GetCountByUser(int userId) => _context.OverTimeRequestSignatures.Count(p => p.UserId == userId && p.Turn == 0);
    }

    public class OverTimeRequestFinalSignatureRepo : Repository<OverTimeRequestFinalSignature>, IOverTimeRequestFinalSignatureRepo
    {
        public OverTimeRequestFinalSignatureRepo(WorkflowContext context) : base(context) { }

        /// <summary>How many final approvals wait for the user's signature.</summary>
        public int GetCountByUser(int userId) => _context.OverTimeRequestFinalSignatures.Count(p => p.UserId == userId && p.Turn == 0);
    }

    /// <summary>
    /// GetById is overridden so the request comes back with Employee and Signatures loaded;
    /// Convert.ToInt64 lets an id passed as int or long match the key.
    /// </summary>
    public class OverTimeSymphonyRequestRepo : Repository<OverTimeSymphonyRequest>, IOverTimeSymphonyRequestRepo
    {
        public OverTimeSymphonyRequestRepo(WorkflowContext context) : base(context) { }

        /// <summary>The request with its employee and signatures.</summary>
        public override OverTimeSymphonyRequest GetById(object id)
            => _context.OverTimeSymphonyRequests.Include(p => p.Employee).Include(p => p.Signatures).FirstOrDefault(p => p.OverTimeRequestId == Convert.ToInt64(id));
    }

    public class OverTimeSymphonyRequestSignatureRepo : Repository<OverTimeSymphonyRequestSignature>, IOverTimeSymphonyRequestSignatureRepo
    {
        public OverTimeSymphonyRequestSignatureRepo(WorkflowContext context) : base(context) { }

        /// <summary>
        /// Like the other counts it keeps Turn 0 rows of the user, and it also drops signatures
        /// whose request, reached through the OverTimeRequest navigation, has IsCancelled set.
        /// </summary>
        public int GetCountByUser(int userId) => _context.OverTimeSymphonyRequestSignatures.Count(p => p.UserId == userId && p.Turn == 0 && !p.OverTimeRequest.IsCancelled);
    }

    public partial class EmployeeRepo
    {
        /// <summary>How many days from fromDate to toDate fall on the employee's weekly days off.</summary>
        public int GetEmpDayOffCount(DateTime fromDate, DateTime toDate, int employeeCode)
        {
            // The day-off numbers are loaded once into memory and the range is walked in C#, so
            // only the employee's DayNumber rows go to the database. DayNumber is compared with
            // DayOfWeek, where Sunday is 0 and Saturday 6. With days off {5, 6}, a
            // Monday-to-Sunday week gives 2.
            var daysOff = _context.EmployeeDayOffs.Where(p => p.EmployeeCode == employeeCode).Select(p => p.DayNumber).ToList();
            int count = 0;
            // Both ends are cut to midnight and both are included; a fromDate later than toDate
            // runs no iteration and returns 0.
            for (var day = fromDate.Date; day <= toDate.Date; day = day.AddDays(1))
                if (daysOff.Contains((int)day.DayOfWeek))
                    count++;
            return count;
        }

        /// <summary>How many holidays overlap the days from fromDate to toDate.</summary>
        public int GetEmpHolidayCount(DateTime fromDate, DateTime toDate, int employeeCode)
            => _context.Holidays.Count(p => p.FromDate <= toDate.Date && p.ToDate >= fromDate.Date);

        /// <summary>
        /// Returns null when no employee has the code; the cost center lookup below behaves the
        /// same way.
        /// </summary>
        public string GetEmployeeSectionCode(int employeeCode) => _context.Employees.Where(p => p.EmployeeCode == employeeCode).Select(p => p.SectionCode).FirstOrDefault();

        public string GetEmployeeCostCenter(int employeeCode) => _context.Employees.Where(p => p.EmployeeCode == employeeCode).Select(p => p.CostCenter).FirstOrDefault();


        /// <summary>
        /// Overload that passes 0 as the third argument of the three-argument GetEmployeeInfo.
        /// </summary>
        public EmployeeInfo GetEmployeeInfo(int employeeCode, Languages language) => GetEmployeeInfo(employeeCode, language, 0);
    }

    public partial class WfCommenRepo
    {

        /// <summary>
        /// Delegates to GetEmployeeTrackCode with the third argument set to true.
        /// </summary>
        public int GetEmployeeTrackOverLoadBudget(int employeeCode, int requestType) => GetEmployeeTrackCode(employeeCode, requestType, true);

        /// <summary>
        /// True when at least one cost center row has exactly this code.
        /// </summary>
        public bool CheckExistCostCenter(string costCenter) => _context.CostCenters.Any(p => p.CostCenterCode == costCenter);

        /// <summary>The section's budget rows, newest period first.</summary>
        public List<Budget> GetBudgetBySection(string sectionCode)
            => _context.Budgets.Where(p => p.SectionCode == sectionCode).OrderByDescending(p => p.PYear).ThenByDescending(p => p.Period).ToList();

        /// <summary>The template of the type for the employee level, else the type's template for any level.</summary>
        public EmailTemplate GetEmailTemplate(int emailTemplateTypeCode, int levelCode)
            => _context.EmailTemplates.Where(p => p.EmailTemplateTypeCode == emailTemplateTypeCode && (p.LevelCode == levelCode || p.LevelCode == null))
                .OrderBy(p => p.LevelCode == null).FirstOrDefault();

        /// <summary>
        /// The byte is widened to int before Find, which compares the value against the key's type.
        /// Find returns an already tracked entity without a query, and null when no row has the id.
        /// </summary>
        public WfRequestType GetRequestType(byte requestTypeId) => _context.WfRequestTypes.Find((int)requestTypeId);
    }
}

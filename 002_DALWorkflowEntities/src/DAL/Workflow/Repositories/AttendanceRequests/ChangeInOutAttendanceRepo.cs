/*
 * Reads employees' recorded punches, joined to the employee row for name and section and narrowed
 * by optional criteria, and writes back corrected times and directions. Reads project straight
 * into TimeCheckPureModel rows. Updates look up each row by TimeCheckId, edit the tracked entity,
 * and save once at the end.
 */
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Models;
using SharedKernel.Global.Entities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DAL.Workflow.Repositories.AttendanceRequests
{
    public interface IChangeInOutAttendanceRepo
    {
        List<TimeCheckPureModel> GetTimeCheckInOutPureData(int actionBy, int? employeeCode, string sectionCode, DateTime? srchFromDate, DateTime? srchToDate);
        bool UpdateTimeCheckInOutPureData(int actionBy, List<TimeCheckPureModel> dto);
    }

    /// <summary>
    /// The punches of employees as recorded, read by employee, section and dates, and corrected.
    /// </summary>
    public class ChangeInOutAttendanceRepo : IChangeInOutAttendanceRepo
    {
        private readonly WorkflowContext _context;

        public ChangeInOutAttendanceRepo(WorkflowContext context)
        {
            _context = context;
        }

        public List<TimeCheckPureModel> GetTimeCheckInOutPureData(int actionBy, int? employeeCode, string sectionCode, DateTime? srchFromDate, DateTime? srchToDate)
        {
            // Inner join: punches whose employee code has no Employee row are not returned.
            var query = from check in _context.TimeCheckPures
                        join emp in _context.Set<Employee>() on check.EmployeeCode equals emp.EmployeeCode
                        select new TimeCheckPureModel
                        {
                            TimeCheckId = check.TimeCheckId,
                            EmployeeCode = check.EmployeeCode,
                            EmployeeName = emp.Name,
                            SectionCode = emp.SectionCode,
                            CheckDateTime = check.CheckDateTime,
                            CheckType = check.CheckType,
                            ModifiedBy = check.ModifiedBy
                        };
            // Each filter is added only when given, so all-null arguments return every punch,
            // ordered by employee and then by time.
            if (employeeCode != null)
                query = query.Where(p => p.EmployeeCode == employeeCode);
            if (!string.IsNullOrEmpty(sectionCode))
                query = query.Where(p => p.SectionCode == sectionCode);
            if (srchFromDate != null)
                query = query.Where(p => p.CheckDateTime >= srchFromDate.Value.Date);
            // The to-date is made exclusive at the next midnight so its whole day counts: a
            // to-date of 15:30 still keeps a punch at 23:59 that day.
            if (srchToDate != null)
                query = query.Where(p => p.CheckDateTime < srchToDate.Value.Date.AddDays(1));
            return query.OrderBy(p => p.EmployeeCode).ThenBy(p => p.CheckDateTime).ToList();
        }

        /// <summary>
        /// Saves the corrected time and direction of each punch, stamped with who corrected it.
        /// </summary>
        public bool UpdateTimeCheckInOutPureData(int actionBy, List<TimeCheckPureModel> dto)
        {
            foreach (var row in dto)
            {
                var check = _context.TimeCheckPures.Find(row.TimeCheckId);
                // A missing id returns false before SaveChanges is reached, so no row of this call
                // is written.
                if (check == null)
                    return false;
                check.CheckDateTime = row.CheckDateTime;
                check.CheckType = row.CheckType;
                check.ModifiedBy = actionBy;
                // ModificationDate always changes, so every found row counts as modified even when
                // its time and type stay the same.
                check.ModificationDate = DateTime.Now;
            }
            // True when at least one row was written; an empty list saves nothing and returns
            // false.
            return _context.SaveChanges() > 0;
        }
    }
}

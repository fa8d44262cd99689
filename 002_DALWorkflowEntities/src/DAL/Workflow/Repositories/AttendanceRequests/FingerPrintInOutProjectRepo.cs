/*
 * Records project check-ins and check-outs as check-point log rows and lists them. A check-in adds
 * an In row and then a FingerAreaLog that ties it to a project and unit. A check-out adds an Out
 * row and then stores its key in the check-in's LogoutId, so a check-in must exist before its
 * check-out. The listing starts from In rows and reaches the area, project, unit and check-out
 * through left joins. Remove deletes the linked rows together.
 */
using DALTATO.ExtensionMethods.Paging;
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities.General;
using DAL.Workflow.IRepositories.AttendanceRequests;
using DAL.Workflow.Models;
using SharedKernel.Global;
using SharedKernel.Global.Entities;
using System.Collections.Generic;
using System.Linq;

namespace DAL.Workflow.Repositories.AttendanceRequests
{
    /// <summary>
    /// Check-ins and check-outs of employees at finger areas and their projects. Each save is
    /// written at once; a refused check-in answers -1 (an earlier check-in still open), -2 (a
    /// check-in at the same time) or -3 (inside an earlier check-in's hours), a refused check-out
    /// -1 (not after its check-in).
    /// </summary>
    public class FingerPrintInOutProjectRepo : IFingerPrintInOutProjectRepo
    {
        /// <summary>
        /// Shared by every call on this instance; the repository never disposes it.
        /// </summary>
        private readonly WorkflowContext _context;

        public FingerPrintInOutProjectRepo(WorkflowContext context)
        {
            _context = context;
        }

        public List<EmployeeFingerAreaPointModel> GetFingerPrintInOutProject(RequestSearchModel search)
        {
            // The employee join is inner, so check-ins without an Employee row drop out. The other
            // joins are left joins, so their fields come back null when absent: an open check-in
            // has no CheckDateOutTime, and project and unit are both null when no FingerAreaLog
            // exists.
            var query = from login in _context.FingerAreaCheckPointLogs
                        where login.DirectionType == (int)FingerAreaDirectionType.In
                        join emp in _context.Set<Employee>() on login.EmployeeCode equals emp.EmployeeCode
                        join area in _context.FingerAreas on login.FingerAreaCode equals area.FingerAreaCode into areas
                        from area in areas.DefaultIfEmpty()
                        join log in _context.FingerAreaLogs on login.FingerAreaCheckPointLogCode equals log.LoginId into logs
                        from log in logs.DefaultIfEmpty()
                        join project in _context.FingerAreaProjects on log.FingerAreaProjectsCode equals project.FingerAreaProjectsCode into projects
                        from project in projects.DefaultIfEmpty()
                        join unit in _context.FingerAreaUnits on log.FingerAreaUnitCode equals unit.FingerAreaUnitCode into units
                        from unit in units.DefaultIfEmpty()
                        join logout in _context.FingerAreaCheckPointLogs on login.LogoutId equals logout.FingerAreaCheckPointLogCode into logouts
                        from logout in logouts.DefaultIfEmpty()
                        select new EmployeeFingerAreaPointModel
                        {
                            FingerAreaCheckPointLogCode = login.FingerAreaCheckPointLogCode,
                            EmployeeCode = login.EmployeeCode,
                            EmployeeNameEn = emp.Name,
                            EmployeeNameAr = emp.ArabicName,
                            SectionCode = emp.SectionCode,
                            CheckDateTime = login.CheckDateTime,
                            CheckDateOutTime = logout.CheckDateTime,
                            LogoutId = login.LogoutId,
                            DirectionType = login.DirectionType,
                            Latitude = login.Latitude,
                            Longitude = login.Longitude,
                            DeviceMacAddress = login.DeviceMacAddress,
                            CheckPointURL = login.CheckPointURL,
                            IsManual = login.IsManual,
                            FingerAreaNameEn = area.Name,
                            FingerAreaNameAr = area.ArabicName,
                            ProjectNameEn = project.Name,
                            ProjectNameAr = project.ArabicName,
                            CostCenter = project.CostCenterCode,
                            UnitNumber = unit.UnitNumber
                        };
            if (search.SrchEmployeeId != null)
                query = query.Where(p => p.EmployeeCode == search.SrchEmployeeId);
            if (!string.IsNullOrEmpty(search.SrchSection))
                query = query.Where(p => p.SectionCode == search.SrchSection);
            // Bounds are compared with their time of day, so a ToCreationDate at midnight excludes
            // check-ins later that same day.
            if (search.FromCreationDate != null)
                query = query.Where(p => p.CheckDateTime >= search.FromCreationDate);
            if (search.ToCreationDate != null)
                query = query.Where(p => p.CheckDateTime <= search.ToCreationDate);

            // Counted before paging so TotalCount covers every filtered row, not only the page;
            // the query runs twice.
            long count = query.Count();
            var rows = query.OrderByDescending(p => p.CheckDateTime).Page(search.PagingRequest).ToList();
            // Each returned row carries the same total; an empty page carries none.
            rows.ForEach(p => p.TotalCount = count);
            return rows;
        }

        public int SaveFingerPrintInProject(int actionBy, FingerPrintInProjectModel model)
        {
            // The employee's check-ins as a query. Each of the three checks below runs it again in
            // the database, in this order, so a same-time clash answers -2 even when an open
            // check-in also exists.
            var logins = _context.FingerAreaCheckPointLogs.Where(p => p.EmployeeCode == model.EmployeeCode && p.DirectionType == (int)FingerAreaDirectionType.In);
            if (logins.Any(p => p.CheckDateTime == model.CheckDateTime))
                return -2;
            if (logins.Any(p => p.LogoutId == null))
                return -1;
            // An earlier check-in whose check-out is at or after the new time contains it. With
            // 08:00 to 12:00 on record, a new check-in at 11:00 or 12:00 gives -3, and one at
            // 13:00 passes.
            if (logins.Any(p => p.CheckDateTime < model.CheckDateTime && _context.FingerAreaCheckPointLogs.Any(o => o.FingerAreaCheckPointLogCode == p.LogoutId && o.CheckDateTime >= model.CheckDateTime)))
                return -3;

            // Saved without a LogoutId, so it counts as open until SaveFingerPrintOutProject
            // closes it.
            var login = new FingerAreaCheckPointLog
            {
                EmployeeCode = model.EmployeeCode,
                FingerAreaCode = model.FingerAreaCode,
                CheckDateTime = model.CheckDateTime,
                DirectionType = (int)FingerAreaDirectionType.In,
                Latitude = model.Latitude,
                Longitude = model.Longitude,
                DeviceMacAddress = model.DeviceMacAddress,
                CheckPointURL = model.CheckPointURL,
                IsManual = model.IsManual,
                CreatedBy = actionBy
            };
            _context.FingerAreaCheckPointLogs.Add(login);
            // Saved first so the key assigned on insert is set on login before the project log
            // refers to it. The two saves are separate, so if the second throws, the check-in
            // stays without its log.
            _context.SaveChanges();
            _context.FingerAreaLogs.Add(new FingerAreaLog { LoginId = login.FingerAreaCheckPointLogCode, FingerAreaProjectsCode = model.FingerAreaProjectsCode, FingerAreaUnitCode = model.FingerAreaUnitCode });
            _context.SaveChanges();
            // A positive key on success, kept apart from the negative refusal codes.
            return login.FingerAreaCheckPointLogCode;
        }

        public int SaveFingerPrintOutProject(int actionBy, FingerPrintOutProjectModel model)
        {
            var login = _context.FingerAreaCheckPointLogs.Find(model.LoginId);
            // Refuses a missing check-in and an out time that is not strictly later; equal times
            // also give -1.
            if (login == null || model.CheckDateTime <= login.CheckDateTime)
                return -1;

            // Employee and area come from the check-in, not from the model; CheckPointURL is not
            // set on the check-out.
            var logout = new FingerAreaCheckPointLog
            {
                EmployeeCode = login.EmployeeCode,
                FingerAreaCode = login.FingerAreaCode,
                CheckDateTime = model.CheckDateTime,
                DirectionType = (int)FingerAreaDirectionType.Out,
                Latitude = model.Latitude,
                Longitude = model.Longitude,
                DeviceMacAddress = model.DeviceMacAddress,
                IsManual = model.IsManual,
                CreatedBy = actionBy
            };
            _context.FingerAreaCheckPointLogs.Add(logout);
            // The check-out is saved before the link so its key exists when the second save stores
            // it in LogoutId.
            _context.SaveChanges();
            login.LogoutId = logout.FingerAreaCheckPointLogCode;
            _context.SaveChanges();
            return logout.FingerAreaCheckPointLogCode;
        }

        public FingerPrintInProjectModel GetById(int id)
        {
            // Left join on the project log, so a row without one still comes back, only without
            // project and unit codes; null when no row has the id.
            return (from login in _context.FingerAreaCheckPointLogs
                    where login.FingerAreaCheckPointLogCode == id
                    join log in _context.FingerAreaLogs on login.FingerAreaCheckPointLogCode equals log.LoginId into logs
                    from log in logs.DefaultIfEmpty()
                    select new FingerPrintInProjectModel
                    {
                        FingerAreaCheckPointLogCode = login.FingerAreaCheckPointLogCode,
                        EmployeeCode = login.EmployeeCode,
                        FingerAreaCode = login.FingerAreaCode,
                        FingerAreaProjectsCode = log.FingerAreaProjectsCode,
                        FingerAreaUnitCode = log.FingerAreaUnitCode,
                        CheckDateTime = login.CheckDateTime,
                        Latitude = login.Latitude,
                        Longitude = login.Longitude,
                        DeviceMacAddress = login.DeviceMacAddress,
                        CheckPointURL = login.CheckPointURL,
                        IsManual = login.IsManual
                    }).FirstOrDefault();
        }

        /// <summary>
        /// Removes a check-in with its check-out and its project log.
        /// </summary>
        public int Remove(int id)
        {
            var login = _context.FingerAreaCheckPointLogs.Find(id);
            if (login == null)
                return 0;
            // Log, check-out and check-in are all marked first and deleted by one SaveChanges,
            // which returns the rows removed. That is 3 for a closed check-in with its log, 2 for
            // an open one, and 0 when the id is unknown.
            _context.FingerAreaLogs.RemoveRange(_context.FingerAreaLogs.Where(p => p.LoginId == id));
            // For an open check-in LogoutId is null and no row matches.
            _context.FingerAreaCheckPointLogs.RemoveRange(_context.FingerAreaCheckPointLogs.Where(p => p.FingerAreaCheckPointLogCode == login.LogoutId));
            _context.FingerAreaCheckPointLogs.Remove(login);
            return _context.SaveChanges();
        }

        public FingerAreaModel GetFingerArea(int fingerAreaCode)
        {
            // Null when the area does not exist. Points are ordered by their code so callers get
            // them in a stable sequence, and an area without points gives an empty list.
            return _context.FingerAreas.Where(p => p.FingerAreaCode == fingerAreaCode)
                .Select(p => new FingerAreaModel
                {
                    FingerAreaCode = p.FingerAreaCode,
                    FingerAreaPoints = p.FingerAreaPoints.OrderBy(f => f.FingerAreaPointCode).Select(f => new FingerAreaPointModel { Latitude = f.Latitude, Longitude = f.Longitude }).ToList()
                }).FirstOrDefault();
        }
    }
}

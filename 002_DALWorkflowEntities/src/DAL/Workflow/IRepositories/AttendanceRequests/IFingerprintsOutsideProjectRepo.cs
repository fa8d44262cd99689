/*
 * Declares two finger-area contracts. One saves project log-ins, reads one back and lists check
 * points outside projects, optionally by employee and date. The other searches check-ins and
 * check-outs, saves or removes them and reads an area's points.
 */
using DAL.Workflow.Models;
using System;
using System.Collections.Generic;

namespace DAL.Workflow.IRepositories.AttendanceRequests
{
    public interface IFingerprintsOutsideProjectRepo
    {
        bool SaveFingerAreaLogInProjects(FingerAreaLogsModel fingerAreaLogs);
        FingerAreaLogsModel GetById(int id);
        List<EmployeeFingerAreaPointgModel> GetEmployeeFingerprintsOutsideProject(int? employeeCode, DateTime? srchDate);
    }

    public interface IFingerPrintInOutProjectRepo
    {
        List<EmployeeFingerAreaPointModel> GetFingerPrintInOutProject(RequestSearchModel search);
        int SaveFingerPrintInProject(int actionBy, FingerPrintInProjectModel model);
        int SaveFingerPrintOutProject(int actionBy, FingerPrintOutProjectModel model);
        FingerPrintInProjectModel GetById(int id);
        int Remove(int id);
        FingerAreaModel GetFingerArea(int fingerAreaCode);
    }
}

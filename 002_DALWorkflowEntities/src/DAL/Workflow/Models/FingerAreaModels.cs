/*
 * Carries finger-area check-point data for the fingerprint repositories: project log-ins with
 * their tasks, check-in and check-out inputs, rows of the two check-point listings, and areas as
 * lists of coordinate points. A check-out input carries only a LoginId with its time, place,
 * device and manual flag. The listing row pairs a check-in with its check-out.
 */
using System;
using System.Collections.Generic;

namespace DAL.Workflow.Models
{
    /// <summary>
    /// Project and unit codes are nullable, so a log may name neither. FingerAreaLogTasks has no
    /// initializer and stays null until set.
    /// </summary>
    public class FingerAreaLogsModel
    {
        public int FingerAreaLogId { get; set; }
        public int LoginId { get; set; }
        public int? FingerAreaProjectsCode { get; set; }
        public int? FingerAreaUnitCode { get; set; }
        public List<FingerAreaLogTasksModel> FingerAreaLogTasks { get; set; }
    }

    public class FingerAreaLogTasksModel
    {
        public int FingerAreaLogId { get; set; }
        public int PositionTasksCode { get; set; }
    }

    /// <summary>
    /// Row of GetEmployeeFingerprintsOutsideProject: one check time per row, with no check-out
    /// fields.
    /// </summary>
    public class EmployeeFingerAreaPointgModel
    {
        public int FingerAreaCode { get; set; }
        public int FingerAreaCheckPointLogCode { get; set; }
        public int EmployeeCode { get; set; }
        public DateTime CheckDateTime { get; set; }
        public string EmployeeNameEn { get; set; }
        public string EmployeeNameAr { get; set; }
        public string PositionCode { get; set; }
    }

    /// <summary>
    /// A check-in with its check-out (if any), its employee, area, project and unit; TotalCount is
    /// the number of rows the search matched.
    /// </summary>
    public class EmployeeFingerAreaPointModel
    {
        public int FingerAreaCheckPointLogCode { get; set; }
        public int EmployeeCode { get; set; }
        public string EmployeeNameEn { get; set; }
        public string EmployeeNameAr { get; set; }
        public string SectionCode { get; set; }
        public DateTime CheckDateTime { get; set; }
        /// <summary>
        /// Null while a check-in has no check-out, and LogoutId is nullable for the same case.
        /// </summary>
        public DateTime? CheckDateOutTime { get; set; }
        public int? LogoutId { get; set; }
        public int DirectionType { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public string DeviceMacAddress { get; set; }
        public string CheckPointURL { get; set; }
        public bool IsManual { get; set; }
        public string FingerAreaNameEn { get; set; }
        public string FingerAreaNameAr { get; set; }
        public string ProjectNameEn { get; set; }
        public string ProjectNameAr { get; set; }
        public string CostCenter { get; set; }
        public string CostCenterNameEn { get; set; }
        public string CostCenterNameAr { get; set; }
        /// <summary>
        /// A string here, while FingerPrintInProjectModel carries the unit as an int? code.
        /// </summary>
        public string UnitNumber { get; set; }
        /// <summary>
        /// The match count sits on each row rather than in a wrapper, so the caller reads it from a
        /// returned row, and an empty result brings no count.
        /// </summary>
        public long? TotalCount { get; set; }
    }

    /// <summary>
    /// Input of SaveFingerPrintInProject and result of IFingerPrintInOutProjectRepo.GetById. Unlike
    /// the check-out input, it names the area, project and unit.
    /// </summary>
    public class FingerPrintInProjectModel
    {
        public int FingerAreaCheckPointLogCode { get; set; }
        public int EmployeeCode { get; set; }
        public int FingerAreaCode { get; set; }
        public int? FingerAreaProjectsCode { get; set; }
        public int? FingerAreaUnitCode { get; set; }
        public DateTime CheckDateTime { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public string DeviceMacAddress { get; set; }
        public string CheckPointURL { get; set; }
        public bool IsManual { get; set; }
    }

    public class FingerPrintOutProjectModel
    {
        public int LoginId { get; set; }
        public DateTime CheckDateTime { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public string DeviceMacAddress { get; set; }
        public bool IsManual { get; set; }
    }

    public class FingerAreaPointModel
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }

    /// <summary>
    /// Result of GetFingerArea. FingerAreaPoints has no initializer, so it is null unless it is
    /// filled.
    /// </summary>
    public class FingerAreaModel
    {
        public int FingerAreaCode { get; set; }
        public List<FingerAreaPointModel> FingerAreaPoints { get; set; }
    }

    /// <summary>
    /// Holds points only, with no area code.
    /// </summary>
    public class FingerAreaRegionModel
    {
        public List<FingerAreaPointModel> FingerAreaRegionPoints { get; set; }
    }

    /// <summary>
    /// Search of finger-area projects: by area, activity and, when IsQuickSearch is set, name or code.
    /// </summary>
    public class FingerAreaProjectsSerchModel
    {
        public int? FingerAreaCode { get; set; }
        public bool? IsActive { get; set; }
        public bool IsQuickSearch { get; set; }
        public string SrchQuickSearch { get; set; }
    }
}

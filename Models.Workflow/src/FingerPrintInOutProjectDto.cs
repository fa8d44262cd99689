/*
 * Carry fingerprint check-point data for project areas in three property-only shapes with no
 * shared state. The first is a logged check listed with the employee's, area's, project's and cost
 * center's English and Arabic names. The second records a check-in. The third records a check-out.
 * They are linked only by fields they share: CheckDateTime, Latitude, Longitude, DeviceMacAddress
 * and IsManual.
 */
using System;

namespace Models.Workflow
{
    public class EmployeeFingerAreaPointDto
    {
        public int FingerAreaCheckPointLogCode { get; set; }
        public int EmployeeCode { get; set; }
        public string EmployeeNameEn { get; set; }
        public string EmployeeNameAr { get; set; }
        public string SectionCode { get; set; }
        public DateTime CheckDateTime { get; set; }
        /// <summary>
        /// The out time and LogoutId are nullable, so a listed row can carry a check time with
        /// neither of them set.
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
        public string UnitNumber { get; set; }
    }

    public class FingerPrintInProjectDto
    {
        public int FingerAreaCheckPointLogCode { get; set; }
        public int EmployeeCode { get; set; }
        /// <summary>
        /// FingerAreaCode is required while the project and unit codes are nullable, so a check-in
        /// can name an area alone.
        /// </summary>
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

    /// <summary>
    /// Unlike the check-in shape, this one has no employee, area or URL fields, and LoginId is the
    /// only key it carries.
    /// </summary>
    public class FingerPrintOutProjectDto
    {
        public int LoginId { get; set; }
        public DateTime CheckDateTime { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public string DeviceMacAddress { get; set; }
        public bool IsManual { get; set; }
    }
}

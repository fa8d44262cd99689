using SharedKernel.Global.Entities;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAL.Workflow.Entities.General
{
    /// <summary>
    /// An area where employees punch in and out, bounded by a polygon of points.
    /// </summary>
    public class FingerArea
    {
        [Key]
        public int FingerAreaCode { get; set; }
        public string Name { get; set; }
        public string ArabicName { get; set; }
        [ForeignKey(nameof(FingerAreaPoint.FingerAreaCode))]
        public virtual ICollection<FingerAreaPoint> FingerAreaPoints { get; set; }
    }

    public class FingerAreaPoint
    {
        [Key]
        public int FingerAreaPointCode { get; set; }
        public int FingerAreaCode { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }

    /// <summary>
    /// A project worked in a finger area, under a cost centre.
    /// </summary>
    public class FingerAreaProject
    {
        [Key]
        public int FingerAreaProjectsCode { get; set; }
        public string Name { get; set; }
        public string ArabicName { get; set; }
        public string ProjectCode { get; set; }
        public string CostCenterCode { get; set; }
        public bool IsActive { get; set; }
        public int? FingerAreaCode { get; set; }
        public CreateModify Audit { get; set; }
    }

    /// <summary>
    /// A unit (e.g. a building) of a project.
    /// </summary>
    public class FingerAreaUnit
    {
        [Key]
        public int FingerAreaUnitCode { get; set; }
        public int FingerAreaProjectCode { get; set; }
        public string UnitCode { get; set; }
        public string UnitNumber { get; set; }
        public CreateModify Audit { get; set; }
    }

    /// <summary>
    /// A punch in a finger area; a check-in row points to its check-out row by LogoutId.
    /// </summary>
    public class FingerAreaCheckPointLog
    {
        [Key]
        public int FingerAreaCheckPointLogCode { get; set; }
        public int FingerAreaCode { get; set; }
        public int EmployeeCode { get; set; }
        public DateTime CheckDateTime { get; set; }
        public int DirectionType { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public string DeviceMacAddress { get; set; }
        public string CheckPointURL { get; set; }
        public bool IsManual { get; set; }
        public int? LogoutId { get; set; }
        public int CreatedBy { get; set; }
    }

    /// <summary>
    /// The project and unit a check-in (LoginId) was made for; both null while it is outside any project.
    /// </summary>
    public class FingerAreaLog
    {
        [Key]
        public int FingerAreaLogId { get; set; }
        public int LoginId { get; set; }
        public int? FingerAreaProjectsCode { get; set; }
        public int? FingerAreaUnitCode { get; set; }
    }
}

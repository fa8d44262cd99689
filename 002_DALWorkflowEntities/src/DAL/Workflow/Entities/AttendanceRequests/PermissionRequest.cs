using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAL.Workflow.Entities.AttendanceRequests
{
    /// <summary>
    /// An employee's time permission (leave of some minutes on a day), or a mission when it names
    /// a mission place. Approvals: 0 waiting, 1 accepted, 2 rejected. MainType 0 is the request,
    /// 1 its cancellation.
    /// </summary>
    [Table("WF_PermissionRequest")]
    public partial class PermissionRequest
    {
        [Key]
        public long PermissionRequestId { get; set; }
        public int EmployeeId { get; set; }
        public int PermissionTypeId { get; set; }
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public int Minutes { get; set; }
        public int TrackCode { get; set; }
        public int? MissionPlaceCode { get; set; }
        public string Notes { get; set; }
        public byte MainType { get; set; }
        public byte DepartmentApproval { get; set; }
        public byte HRApproval { get; set; }
        public bool HRApprovalMailSent { get; set; }
        public int AddBy { get; set; }
        public DateTime AddDate { get; set; }
        public int? ModifiedBy { get; set; }
        public DateTime? ModifiedDate { get; set; }

        public virtual TimePermissionsType PermissionType { get; set; }
        public virtual ICollection<PermissionRequestSignature> PermissionRequestSignatures { get; set; } = new List<PermissionRequestSignature>();
    }

    /// <summary>A step of a permission's signature chain; Turn 0 is the signer's turn, 1 signed, 2 waiting.</summary>
    [Table("WF_PermissionRequestSignature")]
    public partial class PermissionRequestSignature
    {
        [Key]
        public long SignatureId { get; set; }
        public long PermissionRequestId { get; set; }
        public int UserId { get; set; }
        public int UserTypeCode { get; set; }
        public int StepNumber { get; set; }
        public byte Turn { get; set; }
        public byte Approved { get; set; }
        public DateTime? SignatureDate { get; set; }
        public string SignatureComment { get; set; }

        public virtual PermissionRequest PermissionRequest { get; set; }
    }

    /// <summary>A kind of time permission: its monthly budget of minutes and whether it counts in appraisals.</summary>
    [Table("TimePermissionsTypes")]
    public partial class TimePermissionsType
    {
        [Key]
        public int TimePermissionCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public int? MaxMinutesPerMonth { get; set; }
        public bool EffectInAppraisal { get; set; }
        public bool IncludeWorkingHour { get; set; }
        public bool Closed { get; set; }
        public bool PayrollConfig { get; set; }
    }

    [Table("MissionPlaces")]
    public partial class MissionPlace
    {
        [Key]
        public int MissionPlaceCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public byte? LevelCode { get; set; }
        public int? RequestTypeCode { get; set; }
    }
}

/*
 * Adds scalar columns and navigations to request and signature types of the attendance,
 * recruitment and administrative areas, as further parts of partial classes. Each
 * [ForeignKey(nameof(X))] names the key property X of the same class that EF joins on. Because
 * nameof is used, renaming that property also renames the join.
 */
using SharedKernel.Global.Entities;
using System;
using System.ComponentModel.DataAnnotations.Schema;

// The navigations the change-request-signatures listing reads on other areas' requests.
namespace DAL.Workflow.Entities.AttendanceRequests
{
    public partial class PermissionRequest
    {
        /// <summary>Late, early leave, morning permission or absence.</summary>
        public int? TimePermissionKindCode { get; set; }
        /// <summary>
        /// TimePermissionKindCode is nullable, so a permission without a kind loads a null
        /// TimePermissionsKindNavigation.
        /// </summary>
        [ForeignKey(nameof(TimePermissionKindCode))] public virtual BasicData.TimePermissionsKind TimePermissionsKindNavigation { get; set; }
        [ForeignKey(nameof(EmployeeId))] public virtual Employee EmployeeCodeNavigation { get; set; }
        [ForeignKey(nameof(TrackCode))] public virtual WfTrack TrackCodeNavigation { get; set; }
    }

    public partial class PermissionRequestSignature
    {
        [ForeignKey(nameof(UserId))] public virtual SecurityUser UserCodeNavigation { get; set; }
    }
}

namespace DAL.Workflow.Entities.RecruitRequests
{
    public partial class NewHireRequest
    {
        /// <summary>The hire is not an employee yet: the request holds its department and staff category.</summary>
        public string DepartmentCode { get; set; }
        public int? GeneralTypeCode { get; set; }
        [ForeignKey(nameof(TrackCode))] public virtual WfTrack TrackCodeNavigation { get; set; }
    }

    public partial class NewHireRequestSignature
    {
        /// <summary>
        /// This navigation has no ForeignKey attribute, unlike the user navigation below it, so EF
        /// finds its key through its conventions or the model configuration.
        /// </summary>
        public virtual NewHireRequest NewHireRequestCodeNavigation { get; set; }
        [ForeignKey(nameof(UserCode))] public virtual SecurityUser UserCodeNavigation { get; set; }
    }
}

namespace DAL.Workflow.Entities.AdministrativeRequests
{
    public partial class ResignationRequest
    {
        public DateTime? PostingDate { get; set; }
        [ForeignKey(nameof(TrackCode))] public virtual WfTrack TrackCodeNavigation { get; set; }
    }
}

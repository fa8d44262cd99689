using System.Collections.Generic;

namespace DAL.Workflow.Entities
{
    /// <summary>
    /// A signature track of a request type: its ordered steps, and whether a user met again in a
    /// later step is left out (IgnoreDuplicateUser).
    /// </summary>
    public partial class WfTrack
    {
        public int TrackId { get; set; }
        public int RequestTypeId { get; set; }
        public string Name { get; set; }
        public byte? LocationCode { get; set; }
        public int? MonthlyEffectTypeCode { get; set; }
        public bool IsOverloadBudget { get; set; }
        public bool IgnoreDuplicateUser { get; set; }

        public virtual ICollection<WfTrackDetail> WfTrackDetails { get; set; } = new List<WfTrackDetail>();
    }

    /// <summary>
    /// A step of a track. UserId names the user who signs; when it is 0, the user of type
    /// UserTypeId in the request's section signs. A skippable step is dropped when it has no
    /// active user.
    /// </summary>
    public partial class WfTrackDetail
    {
        public int TrackDetailId { get; set; }
        public int TrackId { get; set; }
        public int StepNumber { get; set; }
        public int UserTypeId { get; set; }
        public int UserId { get; set; }
        public bool Skippable { get; set; }
    }

    /// <summary>The track an employee's requests of a type (and sub-type, OtherTypeCode) follow.</summary>
    public partial class WfEmployeeTrack
    {
        public int EmployeeTrackId { get; set; }
        public int EmployeeCode { get; set; }
        public int RequestTypeId { get; set; }
        public int? OtherTypeCode { get; set; }
        public int TrackId { get; set; }

        public virtual WfTrack Track { get; set; }
    }

    /// <summary>
    /// A request type; DaysAfterRequestDate and DaysBeforeRequestDate, when set, bound how long
    /// after and how long before the request date it may be submitted.
    /// </summary>
    public partial class WfRequestType
    {
        public int RequestTypeId { get; set; }
        public string RequestTypeName { get; set; }
        public string RequestTypeNameEn { get; set; }
        public int? DaysAfterRequestDate { get; set; }
        public int? DaysBeforeRequestDate { get; set; }
    }
}

/*
 * DTOs for mission requests: MissionRequestDto carries an entered mission and the audit stamp it
 * inherits from BaseDto, MissionRequestGridDto is the listing row with approval bytes and the
 * place name, and MissionRequestOutPutDto adds track and notes to that row for a single request.
 * MissionRequestValidator checks the input DTO before it is saved.
 */
using FluentValidation;
using Models.Workflow.AttendanceRequests.Resource;
using System;

namespace Models.Workflow.AttendanceRequests.Dto
{
    /// <summary>
    /// A mission, saved as a vacation when RequestTypeId is 11 (TypeId a vacation type; the id a
    /// unit number), else as a permission (TypeId a permission type).
    /// </summary>
    public class MissionRequestDto : BaseDto
    {
        public long? MissionRequestId { get; set; }
        public int RequestTypeId { get; set; }
        public int EmployeeId { get; set; }
        public int TypeId { get; set; }
        public int? MissionPlaceCode { get; set; }
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public int TrackCode { get; set; }
        public string Notes { get; set; }
    }

    public class MissionRequestGridDto
    {
        public long MissionRequestId { get; set; }
        public int RequestTypeId { get; set; }
        public int EmployeeId { get; set; }
        public int TypeId { get; set; }
        public int? MissionPlaceCode { get; set; }
        public string MissionPlaceName { get; set; }
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public byte DepartmentApproval { get; set; }
        public byte HRApproval { get; set; }
    }

    /// <summary>
    /// Extends the grid row rather than the input DTO, so it has the place name and approvals but
    /// no audit stamp.
    /// </summary>
    public class MissionRequestOutPutDto : MissionRequestGridDto
    {
        public int TrackCode { get; set; }
        public string Notes { get; set; }
    }

    public class MissionRequestValidator : AbstractValidator<MissionRequestDto>
    {
        public MissionRequestValidator()
        {
            // GetValueOrDefault maps null to 0, so a missing place and a place code of 0 both fail
            // with the same message.
            RuleFor(p => p.MissionPlaceCode).Must(p => p.GetValueOrDefault() != 0).WithMessage(PermissionRequestRes.MissionPlaceRequired);
            // Compares full DateTime values, so an equal From and To passes, and on the same day
            // the time of day decides.
            RuleFor(p => p.ToDate).GreaterThanOrEqualTo(p => p.FromDate).WithMessage(PermissionRequestRes.MsgToTimeBeforeFromTime);
        }
    }
}

/*
 * Permission request DTOs, built as a chain of subclasses. Each level adds to the one above: the
 * base record (with the BaseDto audit stamp), then the names of the employee and type, then the
 * signature list, then the employee's section and month minutes. PermissionRequestSignatureDto is
 * one signing step, tied to its request by PermissionRequestId. The signature grid row repeats the
 * request's dates and type, so a signer's list needs no second lookup.
 */
using System;
using System.Collections.Generic;

namespace Models.Workflow.AttendanceRequests.Dto
{
    public class PermissionRequestDto : BaseDto
    {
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
        public int AddBy { get; set; }
        public DateTime AddDate { get; set; }
    }

    /// <summary>A permission with the names of its employee and type.</summary>
    public class PermissionRequestDetailsDto : PermissionRequestDto
    {
        public string EmployeeName { get; set; }
        public string PermissionTypeName { get; set; }
        public string PermissionTypeArabicName { get; set; }
    }

    /// <summary>
    /// Adds no members, so a grid row has exactly the details shape under its own type name.
    /// </summary>
    public class PermissionRequestGridDto : PermissionRequestDetailsDto
    {
    }

    /// <summary>A permission with its signature chain.</summary>
    public class PermissionCustomDetailDto : PermissionRequestDetailsDto
    {
        /// <summary>
        /// Has no initializer, so it stays null until the caller fills it.
        /// </summary>
        public List<PermissionRequestSignatureDto> Signatures { get; set; }
    }

    /// <summary>A permission with its signatures and the employee's section and minutes used in the month.</summary>
    public class PermissionReqDetailEmpInfoDto : PermissionCustomDetailDto
    {
        public string SectionCode { get; set; }
        /// <summary>
        /// Sits beside the request's own Minutes, so both the request and the month's total can be
        /// shown together.
        /// </summary>
        public int MonthMinutes { get; set; }
    }

    public class PermissionRequestSignatureDto
    {
        public long SignatureId { get; set; }
        /// <summary>
        /// Matches PermissionRequestDto.PermissionRequestId of the request this step signs.
        /// </summary>
        public long PermissionRequestId { get; set; }
        public int UserId { get; set; }
        public string UserName { get; set; }
        public int StepNumber { get; set; }
        public byte Turn { get; set; }
        public byte Approved { get; set; }
        /// <summary>
        /// Nullable, so a step can exist without a signing date.
        /// </summary>
        public DateTime? SignatureDate { get; set; }
        public string SignatureComment { get; set; }
    }

    /// <summary>A signature with its permission, for a signer's list.</summary>
    public class PermissionRequestSignatureGridDto : PermissionRequestSignatureDto
    {
        public int EmployeeId { get; set; }
        public string PermissionTypeName { get; set; }
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        /// <summary>
        /// Same byte type as PermissionRequestDto.MainType, so the value copies across without a
        /// cast.
        /// </summary>
        public byte MainType { get; set; }
    }

}

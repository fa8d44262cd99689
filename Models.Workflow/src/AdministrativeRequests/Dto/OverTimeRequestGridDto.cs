/*
 * A flat row of the overtime request grid, joined with the employee's contact and department data.
 * Its status fields are typed with the enums nested in OverTimeType, which the static using makes
 * usable without the outer class name. Each row can carry a list of action types and a single
 * recommendation. A small basic-data type for an employee sits in a separate namespace.
 */
using System;
using System.Collections.Generic;
using static Models.Workflow.AdministrativeRequests.OverTimeType;

namespace Models.Workflow.AdministrativeRequests.Dto
{
    /// <summary>A row of the overtime request grid.</summary>
    public class OverTimeRequestGridDto
    {
        /// <summary>
        /// Id, OverTimeRequestID and RequestId are three separate long keys, and nothing here ties
        /// them to one another.
        /// </summary>
        public long Id { get; set; }
        public string UserName { get; set; }
        public long? UserID { get; set; }
        public string RequestNumber { get; set; }
        /// <summary>
        /// The main status is required, while ChangeRequestStatusCode and DetainingReasonId are
        /// nullable. Each code has a display name beside it.
        /// </summary>
        public RequestStatusCodesEnum RequestStatusCode { get; set; }
        public string RequestStatusName { get; set; }
        public ChangeRequestStatusCodesEnum? ChangeRequestStatusCode { get; set; }
        public string ChangeRequestStatusName { get; set; }
        public DateTime CreatedDate { get; set; }
        public DateTime? DayDate { get; set; }
        public DetainingReasonEm? DetainingReasonId { get; set; }
        public long? EmployeeUserInfoID { get; set; }
        public long OverTimeRequestID { get; set; }
        public string EmployeeFullName { get; set; }
        public string Email { get; set; }
        public string DepartmentName { get; set; }
        public string DivsionName { get; set; }
        public string EmpIdentityNumber { get; set; }
        public string Mobile { get; set; }
        /// <summary>
        /// Gender and if_Female are both carried, and nothing in this class derives one from the
        /// other.
        /// </summary>
        public char? Gender { get; set; }
        public bool if_Female { get; set; }
        /// <summary>
        /// Has no initializer, so it stays null until it is assigned.
        /// </summary>
        public List<OverTimeActionTypeDto> ActionTypes { get; set; }
        /// <summary>
        /// A single recommendation, not a list.
        /// </summary>
        public RecomendationDetailsDto RecomendDetailsDto { get; set; }
        public long RequestId { get; set; }
        public int? FromHourId { get; set; }
        public int? ToHourId { get; set; }
        public string RequestDateHijri { get; set; }
        public string FromtimeDescAr { get; set; }
        public string FromtimeDescEn { get; set; }
        public int? FromDatetype { get; set; }
        public string FromtypeName { get; set; }
        public int? FromtypeId { get; set; }
        public DateTime? SubmitDate { get; set; }
        public double? TotalDuration { get; set; }
        public DateTime? FromTimeDate { get; set; }
        public int? ReasonId { get; set; }
        public DateTime? FromDate { get; set; }
        public DateTime? ToDate { get; set; }
        /// <summary>
        /// These times are strings, unlike the TimeSpan times of OverTimeRequestDto.
        /// </summary>
        public string FromTime { get; set; }
        public string ToTime { get; set; }
        public int? OvertimeType { get; set; }
        public int? FrequencyCode { get; set; }
        public string Notes { get; set; }
        /// <summary>
        /// The encrypted and plain forms of the employee code are kept side by side.
        /// </summary>
        public string ForEmpEncryptedCode { get; set; }
        public string ForEmpUnEncryptedCode { get; set; }
        public long? Attach_Id { get; set; }
        public long? CreatedBy { get; set; }
        public long? ModifiedBy { get; set; }
        public DateTime? ModifiedDate { get; set; }
        public int? Flag { get; set; }
        public string EmployeeNo { get; set; }
        public string EmployeeName { get; set; }
        public long? MasterCompany { get; set; }
        public string Position { get; set; }
        public string Department { get; set; }
        public string Nationality { get; set; }
        /// <summary>The scanned documents of the row (the whole-list view only).</summary>
        public List<string> ScannerFiles { get; set; }
    }

    /// <summary>
    /// An id and name pair for an action offered on a grid row.
    /// </summary>
    public class OverTimeActionTypeDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }

    /// <summary>A recommendation written on a grid row.</summary>
    public class RecomendationDetailsDto
    {
        public long Id { get; set; }
        public long ReqGridId { get; set; }
        public string Recomendation { get; set; }
        public bool IsDeleted { get; set; }
        public DateTime CreatedDate { get; set; }
    }
}

namespace Models.BasicData
{
    /// <summary>An employee's basic data as the grid shows it.</summary>
    public class HR_vEmployeeBasicData_v10_Dto
    {
        public string Name_Ar { get; set; }
        /// <summary>
        /// Gender has the same char? type as the grid row's Gender.
        /// </summary>
        public char? Gender { get; set; }
        public string IdentityNumber { get; set; }
        public string Email { get; set; }
        public string Mobile { get; set; }
    }
}

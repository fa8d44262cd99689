/*
 * Defines the shapes used by the administrative overtime search.
 * OverTime_Administrative_Request_Master and its three part classes receive the Dapper-mapped
 * columns of one joined row. The request, sort and filter classes carry a caller's page, sort and
 * filter values. ParameterFilterOverTimeRequest holds the values the repository turns into SQL
 * conditions, plus the selector and sort key it applies in memory.
 */
using Models.Workflow.AdministrativeRequests.Dto;
using System;
using System.Linq.Expressions;

namespace Models.Workflow.AdministrativeRequests.Mscmws
{
    /// <summary>An administrative overtime request (OverTime_Administrative_Request_Master) with its time, type and employee.</summary>
    public class OverTime_Administrative_Request_Master
    {
        /// <summary>
        /// Columns arrive by name from m.*, so a property whose name no longer matches its column
        /// stays at its default.
        /// </summary>
        public long RequestId { get; set; }
        public int? FromHourId { get; set; }
        public int? ToHourId { get; set; }
        public string RequestDateHijri { get; set; }
        public int? FromDayTypeId { get; set; }
        public int? RequestTypeId { get; set; }
        public DateTime? SubmitDate { get; set; }
        public double? TotalDuration { get; set; }
        public DateTime? FromTimeDate { get; set; }
        public int? ReasonId { get; set; }
        public DateTime? FromDate { get; set; }
        public DateTime? ToDate { get; set; }
        public string FromTime { get; set; }
        public string ToTime { get; set; }
        public int? OvertimeType { get; set; }
        public int? FrequencyCode { get; set; }
        public string Notes { get; set; }
        public string ForEmpEncryptedCode { get; set; }
        public string ForEmpUnEncryptedCode { get; set; }
        public long? Attach_Id { get; set; }
        public long? CreatedBy { get; set; }
        public DateTime CreatedDate { get; set; }
        public long? ModifiedBy { get; set; }
        public DateTime? ModifiedDate { get; set; }
        public int? Flag { get; set; }
        /// <summary>
        /// Compared with filter.EmployeeNo and joined to WF_A_Employees as text.
        /// </summary>
        public string EmployeeID { get; set; }
        public long? MasterCompany { get; set; }
        public int? DeptId { get; set; }
        public int? SctId { get; set; }
        public string ManagerId { get; set; }
        public int? ApprovalStage { get; set; }
        public bool? ForConsideration { get; set; }
        public int? RequestStatus { get; set; }
        public int? Status { get; set; }

        /// <summary>
        /// The repository's mapping lambda fills these three and never leaves them null.
        /// </summary>
        public AdministrativeTime Wffrom_Time { get; set; }
        public AdministrativeRequestType Wfrequest_Type { get; set; }
        public AdministrativeEmployee Employee { get; set; }
    }

    public class AdministrativeTime
    {
        /// <summary>
        /// The column where Dapper starts this part of the row; a missing time comes as an object
        /// with TimeId 0 and no descriptions.
        /// </summary>
        public int TimeId { get; set; }
        public string TimeDescAr { get; set; }
        public string TimeDescEn { get; set; }
    }

    public class AdministrativeRequestType
    {
        public int TypeId { get; set; }
        public string TypeName { get; set; }
    }

    public class AdministrativeEmployee
    {
        public string EmployeeID { get; set; }
        public string EmployeeName { get; set; }
        /// <summary>
        /// The repository fills all three from WF_A_Positions, WF_A_Departments and
        /// WF_A_Nationalities, or with empty objects when the join finds nothing.
        /// </summary>
        public AdministrativeDescription Position { get; set; }
        public AdministrativeDescription Department { get; set; }
        public AdministrativeDescription Nationality { get; set; }
    }

    /// <summary>A position, department or nationality: its Arabic description under each name the grid reads.</summary>
    public class AdministrativeDescription
    {
        /// <summary>
        /// Id is the split column for all three joined tables, which lets one class serve them.
        /// </summary>
        public int Id { get; set; }
        public string DescAr { get; set; }
        /// <summary>
        /// All three names return DescAr whatever table the row came from; on a department object,
        /// PositionDescAr gives the department text too.
        /// </summary>
        public string PositionDescAr => DescAr;
        public string DepartmentDescAr => DescAr;
        public string NationalityNameAr => DescAr;
    }

    /// <summary>A page of the administrative overtime requests: filter, sort and size.</summary>
    public class GetAllAdministrative_OverTimeRequest_Request
    {
        public OverTimeRequestFilter Filter { get; set; }
        public SortInput Sort { get; set; }
        public int MaxResultCount { get; set; }
        public int SkipCount { get; set; }
    }

    public class SortInput
    {
        public string Field { get; set; }
        /// <summary>"asc" or "desc".</summary>
        public string Order { get; set; }
    }

    /// <summary>
    /// Unlike ParameterFilterOverTimeRequest it has no MasterCompanyId, and its stage and status
    /// members are named ApprovalStageEnum and RequestStatusEnum.
    /// </summary>
    public class OverTimeRequestFilter
    {
        public string EmployeeNo { get; set; }
        public long? FromUser { get; set; }
        public int? DeptId { get; set; }
        public int? SctId { get; set; }
        public string ManagerId { get; set; }
        public DateTime? FromRequestDate { get; set; }
        public DateTime? ToRequestDate { get; set; }
        public DateTime? FromSubmitDate { get; set; }
        public DateTime? ToSubmitDate { get; set; }
        public int? ApprovalStageEnum { get; set; }
        public bool? ForConsideration { get; set; }
        public int? RequestTypeId { get; set; }
        public string LanguageCode { get; set; }
        public int? RequestStatusEnum { get; set; }
        public int? Status { get; set; }
        public long? RequestId { get; set; }
    }

    /// <summary>The filter values of an administrative overtime search, the page wanted, its sort key and the row shape.</summary>
    public class ParameterFilterOverTimeRequest
    {
        /// <summary>
        /// Every value is given at construction and the properties are read-only, so a filter
        /// cannot change after it is built. The tuple assignment pairs targets with arguments by
        /// position. Swapping two arguments of the same type, such as deptId and sctId, still
        /// compiles and filters on the wrong columns.
        /// </summary>
        public ParameterFilterOverTimeRequest(string employeeNo, long? fromUser, int? deptId, int? sctId, string managerId, DateTime? fromRequestDate, DateTime? toRequestDate,
            DateTime? fromSubmitDate, DateTime? toSubmitDate, int? approvalStage, bool? forConsideration, long? masterCompanyId, int? requestTypeId, string languageCode,
            int? requestStatus, int? status, long? requestId, int maxResultCount, int skipCount, string order, Expression<Func<OverTimeRequestGridDto, object>> keySelector,
            Expression<Func<OverTime_Administrative_Request_Master, OverTimeRequestGridDto>> selector)
        {
            (EmployeeNo, FromUser, DeptId, SctId, ManagerId, FromRequestDate, ToRequestDate, FromSubmitDate, ToSubmitDate, ApprovalStage, ForConsideration, MasterCompanyId, RequestTypeId, LanguageCode, RequestStatus, Status, RequestId, MaxResultCount, SkipCount, Order, KeySelector, Selector)
                = (employeeNo, fromUser, deptId, sctId, managerId, fromRequestDate, toRequestDate, fromSubmitDate, toSubmitDate, approvalStage, forConsideration, masterCompanyId, requestTypeId, languageCode, requestStatus, status, requestId, maxResultCount, skipCount, order, keySelector, selector);
        }

        public string EmployeeNo { get; }
        public long? FromUser { get; }
        public int? DeptId { get; }
        public int? SctId { get; }
        public string ManagerId { get; }
        public DateTime? FromRequestDate { get; }
        public DateTime? ToRequestDate { get; }
        public DateTime? FromSubmitDate { get; }
        public DateTime? ToSubmitDate { get; }
        public int? ApprovalStage { get; }
        public bool? ForConsideration { get; }
        public long? MasterCompanyId { get; }
        public int? RequestTypeId { get; }
        public string LanguageCode { get; }
        public int? RequestStatus { get; }
        public int? Status { get; }
        public long? RequestId { get; }
        /// <summary>
        /// 0 takes every row after SkipCount. A negative SkipCount skips nothing, as LINQ Skip
        /// does.
        /// </summary>
        public int MaxResultCount { get; }
        public int SkipCount { get; }
        /// <summary>
        /// Passed to SqlOrderBy.By and compared with "desc" ignoring case; null sorts ascending in
        /// memory.
        /// </summary>
        public string Order { get; }
        /// <summary>
        /// Returns object, so the repository's in-memory sort compares boxed keys with the default
        /// comparer; the key values must be comparable with one another.
        /// </summary>
        public Expression<Func<OverTimeRequestGridDto, object>> KeySelector { get; }
        /// <summary>
        /// Compiled and applied to each mapped row before sorting, so KeySelector reads the DTO
        /// fields that this selector builds.
        /// </summary>
        public Expression<Func<OverTime_Administrative_Request_Master, OverTimeRequestGridDto>> Selector { get; }
    }
}

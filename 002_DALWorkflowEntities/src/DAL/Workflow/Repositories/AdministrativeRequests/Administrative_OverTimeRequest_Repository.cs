/*
 * Searches the administrative overtime requests with one SQL query and pages the result in memory.
 * The WHERE clause and its parameters come from a SqlWhere built over a single SqlParams object.
 * Dapper splits each row into the request and its joined time, request type and employee, plus the
 * employee's position, department and nationality. The filter's selector, sort key and paging are
 * then applied to the full list of rows.
 */
using Dapper;
using DALTATO.Dapper.Sql.Common.Param;
using DALTATO.Dapper.Sql.SqlCompare;
using DALTATO.Dapper.Sql.SqlOrder;
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow.AdministrativeRequests.Dto;
using Models.Workflow.AdministrativeRequests.Mscmws;
using System;
using System.Data.Common;
using System.Linq;
using System.Threading.Tasks;

namespace DAL.Workflow.AdministrativeRequests
{
    /// <summary>The administrative overtime requests, read with Dapper.</summary>
    public class Administrative_OverTimeRequest_Repository
    {
        private readonly DbConnection _connection;

        public Administrative_OverTimeRequest_Repository(DbConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// The requests matching every given filter value, shaped by the selector and ordered by
        /// the key selector (then by request id) in the given order; SkipCount rows are skipped and
        /// MaxResultCount taken (all when 0). A missing time, type or employee comes as an empty one.
        /// </summary>
        public async Task<PagingResult<OverTimeRequestGridDto>> FilterOverTimeRequest_Async(ParameterFilterOverTimeRequest filter)
        {
            var parameters = new SqlParams();
            // SqlWhere writes its parameters into the same SqlParams object that the query below
            // sends, so the clause and the parameters must come from that one object.
            var where = new SqlWhere(parameters).Equal("m.EmployeeID", filter.EmployeeNo).Equal("m.CreatedBy", filter.FromUser).Equal("m.DeptId", filter.DeptId)
                .Equal("m.SctId", filter.SctId).Equal("m.ManagerId", filter.ManagerId).AtLeast("m.FromDate", filter.FromRequestDate).AtMost("m.FromDate", filter.ToRequestDate)
                .AtLeast("m.SubmitDate", filter.FromSubmitDate).AtMost("m.SubmitDate", filter.ToSubmitDate).Equal("m.ApprovalStage", filter.ApprovalStage)
                .Equal("m.ForConsideration", filter.ForConsideration).Equal("m.MasterCompany", filter.MasterCompanyId).Equal("m.RequestTypeId", filter.RequestTypeId)
                .Equal("m.RequestStatus", filter.RequestStatus).Equal("m.Status", filter.Status).Equal("m.RequestId", filter.RequestId);
            // Every join is a LEFT JOIN, so a request with no matching time, type or employee
            // still comes back. Position, department and nationality join through the employee.
            // The order of the selected column groups must follow the type arguments and the
            // splitOn names.
            var sql = "SELECT m.*, t.TimeId, t.TimeDescAr, t.TimeDescEn, rt.TypeId, rt.TypeName, e.EmployeeID, e.EmployeeName, p.Id, p.DescAr, d.Id, d.DescAr, n.Id, n.DescAr"
                + " FROM OverTime_Administrative_Request_Master m LEFT JOIN WF_A_Times t ON t.TimeId = m.FromHourId LEFT JOIN WF_A_RequestTypes rt ON rt.TypeId = m.RequestTypeId"
                + " LEFT JOIN WF_A_Employees e ON e.EmployeeID = m.EmployeeID LEFT JOIN WF_A_Positions p ON p.Id = e.PositionId"
                + " LEFT JOIN WF_A_Departments d ON d.Id = e.DepartmentId LEFT JOIN WF_A_Nationalities n ON n.Id = e.NationalityId"
                + where + SqlOrderBy.By("m.RequestId", filter.Order);
            var rows = (await _connection.QueryAsync<OverTime_Administrative_Request_Master, AdministrativeTime, AdministrativeRequestType, AdministrativeEmployee, AdministrativeDescription, AdministrativeDescription, AdministrativeDescription, OverTime_Administrative_Request_Master>(
                sql, (m, t, rt, e, p, d, n) =>
                {
                    // Dapper gives null for a part whose joined row is missing, and an empty
                    // object takes its place. Employee is set before its three descriptions
                    // because it may be the new empty one.
                    m.Wffrom_Time = t ?? new AdministrativeTime();
                    m.Wfrequest_Type = rt ?? new AdministrativeRequestType();
                    m.Employee = e ?? new AdministrativeEmployee();
                    m.Employee.Position = p ?? new AdministrativeDescription();
                    m.Employee.Department = d ?? new AdministrativeDescription();
                    m.Employee.Nationality = n ?? new AdministrativeDescription();
                    return m;
                }, parameters.Parameters, splitOn: "TimeId,TypeId,EmployeeID,Id,Id,Id")).ToList();
            var shaped = rows.Select(filter.Selector.Compile());
            // Ordering happens in memory on the shaped rows. OrderBy and OrderByDescending are
            // stable, so rows with equal keys keep the SQL order by m.RequestId. Any Order other
            // than "desc", in any letter case, sorts ascending.
            var page = (string.Equals(filter.Order, "desc", StringComparison.OrdinalIgnoreCase) ? shaped.OrderByDescending(filter.KeySelector.Compile()) : shaped.OrderBy(filter.KeySelector.Compile())).Skip(filter.SkipCount);
            // Count is every matching row, before Skip and Take. Example: 25 rows with SkipCount
            // 10 and MaxResultCount 10 give items 11 to 20 and Count 25; MaxResultCount 0 gives
            // items 11 to 25.
            return new PagingResult<OverTimeRequestGridDto> { Count = rows.Count, Items = (filter.MaxResultCount > 0 ? page.Take(filter.MaxResultCount) : page).ToList() };
        }
    }
}

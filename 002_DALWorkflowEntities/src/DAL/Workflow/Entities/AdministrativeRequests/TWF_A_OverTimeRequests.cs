/*
 * Maps the grid's overtime request rows and the rows they point to, and reads them all at once.
 * WF_A_OverTimeRequestsDA.FindAll loads the requests through its base reader. It then loads every
 * department, division, employee-info, user-detail and action-type row in full, and wires them
 * onto each request in memory by key, with no query per request. Requests with the same
 * EmployeeUserInfoID share the same EmployeeUserInfo object, so a change made through one request
 * shows on the others. WF_A_RecomendationDetailsDA leaves all its reading and writing to its EF
 * base class.
 */
using DALTATO.ArchitectureBase.DataLayer;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using static Models.Workflow.AdministrativeRequests.OverTimeType;

namespace DAL.Workflow.AdministrativeRequests
{
    /// <summary>An overtime request of the administrative grid (TWF_A_OverTimeRequests) and its employee's user.</summary>
    public class TWF_A_OverTimeRequests
    {
        public long Id { get; set; }
        public string UserName { get; set; }
        public long? UserID { get; set; }
        public string RequestNumber { get; set; }
        public RequestStatusCodesEnum RequestStatusCode { get; set; }
        public ChangeRequestStatusCodesEnum? ChangeRequestStatusCode { get; set; }
        public DateTime CreatedDate { get; set; }
        public DateTime? DayDate { get; set; }
        public DetainingReasonEm? DetainingReasonId { get; set; }
        /// <summary>
        /// Key into the TWF_A_EmployeeUserInfo rows by their Id; null or an unmatched value gives
        /// an EmployeeUserInfo whose user has no details.
        /// </summary>
        public long? EmployeeUserInfoID { get; set; }
        /// <summary>
        /// DepartmentID and DivisionID look up TWF_A_OrganizationDepartments and
        /// TWF_A_OrganizationDivisions by Id; FindAll looks up a null value as 0.
        /// </summary>
        public int? DepartmentID { get; set; }
        public int? DivisionID { get; set; }
        public string SystemName { get; set; }

        /// <summary>
        /// Set by FindAll and never left null there; an unmatched key gives a unit with Id 0 and no
        /// name.
        /// </summary>
        public OrganizationUnit OrganizationDepartment { get; set; }
        public OrganizationUnit OrganizationDivision { get; set; }
        public EmployeeUserInfo EmployeeUserInfo { get; set; }
        /// <summary>
        /// Starts empty, so it is not null before FindAll runs; FindAll replaces it with the rows
        /// whose OverTimeRequestId equals this request's Id.
        /// </summary>
        public List<OverTimeRequestActionType> ActionTypes { get; set; } = new List<OverTimeRequestActionType>();
    }

    public class OrganizationUnit
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }

    public class EmployeeUserInfo
    {
        public long Id { get; set; }
        /// <summary>
        /// The key both for GridUser.Id and for the UsersDetail rows with the same UserID.
        /// </summary>
        public long UserID { get; set; }
        public GridUser User { get; set; }
    }

    public class GridUser
    {
        public long Id { get; set; }
        /// <summary>
        /// FindAll fills it with every UsersDetail whose UserID matches, and leaves it empty when
        /// there is none.
        /// </summary>
        public List<UsersDetail> UsersDetails { get; set; } = new List<UsersDetail>();
    }

    public class UsersDetail
    {
        public long Id { get; set; }
        public long UserID { get; set; }
        public string FirstName { get; set; }
        public string SecondName { get; set; }
        public string ThirdName { get; set; }
        public string LastName { get; set; }
        public char? Gender { get; set; }
        public string IdentityNumber { get; set; }
        public string Email { get; set; }
        public string Mobile { get; set; }
    }

    public class OverTimeRequestActionType
    {
        public int Id { get; set; }
        public long OverTimeRequestId { get; set; }
        public string Name { get; set; }
    }

    /// <summary>A recommendation on a grid row (TWF_A_RecomendationDetails).</summary>
    public class TWF_A_RecomendationDetails
    {
        public long Id { get; set; }
        public long ReqGridId { get; set; }
        public string Recomendation { get; set; }
        public bool IsDeleted { get; set; }
        public DateTime CreatedDate { get; set; }
    }

    /// <summary>
    /// The grid's requests read with Dapper, with their departments, divisions, users and action
    /// types; a missing department, division or user comes as an empty one, as an outer join gives.
    /// </summary>
    public class WF_A_OverTimeRequestsDA : DapperDataAccess<TWF_A_OverTimeRequests>
    {
        /// <summary>
        /// Passes the table name that the base reader uses for the requests.
        /// </summary>
        public WF_A_OverTimeRequestsDA(DbConnection connection) : base(connection, "TWF_A_OverTimeRequests") { }

        public override List<TWF_A_OverTimeRequests> FindAll()
        {
            var requests = base.FindAll();
            // ToDictionary throws when two rows share an Id, so each of these tables must have
            // unique Ids for FindAll to work.
            var units = new DapperDataAccess<OrganizationUnit>(Connection, "TWF_A_OrganizationDepartments").FindAll().ToDictionary(p => p.Id);
            var divisions = new DapperDataAccess<OrganizationUnit>(Connection, "TWF_A_OrganizationDivisions").FindAll().ToDictionary(p => p.Id);
            var infos = new DapperDataAccess<EmployeeUserInfo>(Connection, "TWF_A_EmployeeUserInfo").FindAll().ToDictionary(p => p.Id);
            // A lookup allows many rows per key and gives an empty sequence for a missing key.
            // Users with no details and requests with no action types therefore get empty lists,
            // never null.
            var details = new DapperDataAccess<UsersDetail>(Connection, "TWF_A_UsersDetails").FindAll().ToLookup(p => p.UserID);
            var actions = new DapperDataAccess<OverTimeRequestActionType>(Connection, "TWF_A_OverTimeRequestActionTypes").FindAll().ToLookup(p => p.OverTimeRequestId);
            // Example: info 5 with UserID 12 gets a GridUser with Id 12 and every detail row whose
            // UserID is 12.
            foreach (var info in infos.Values)
                info.User = new GridUser { Id = info.UserID, UsersDetails = details[info.UserID].ToList() };
            foreach (var request in requests)
            {
                request.OrganizationDepartment = units.GetValueOrDefault(request.DepartmentID ?? 0) ?? new OrganizationUnit();
                request.OrganizationDivision = divisions.GetValueOrDefault(request.DivisionID ?? 0) ?? new OrganizationUnit();
                // The fallback also builds a GridUser, so EmployeeUserInfo.User.UsersDetails can
                // be read without null checks.
                request.EmployeeUserInfo = infos.GetValueOrDefault(request.EmployeeUserInfoID ?? 0) ?? new EmployeeUserInfo { User = new GridUser() };
                request.ActionTypes = actions[request.Id].ToList();
            }
            return requests;
        }
    }

    public class WF_A_RecomendationDetailsDA : EfDataAccess<TWF_A_RecomendationDetails>
    {
        public WF_A_RecomendationDetailsDA(DbContext context) : base(context) { }
    }
}

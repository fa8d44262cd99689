using DAL.Workflow.ApplicationContext;
using DAL.Workflow.IRepositories;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DAL.Workflow.Repositories
{
    /// <summary>The checks and look-ups the request services share.</summary>
    public partial class WfCommenRepo : IWfCommenRepo
    {
        private readonly WorkflowContext _context;

        public WfCommenRepo(WorkflowContext context)
        {
            _context = context;
        }

        /// <summary>Whether the user's security group holds the privilege.</summary>
        public bool CheckAuthorization(int userCode, int privilegeCode)
            => _context.SecurityUsers.Any(u => u.SecurityUserCode == userCode
                && _context.SecurityGroupPrivileges.Any(p => p.SecurityGroupCode == u.SecurityGroupCode && p.PrivilegeCode == privilegeCode));

        /// <summary>
        /// Whether the user may add requests of the privilege type for every one of the employees:
        /// the user's own employee, or one granted to the user for that type.
        /// </summary>
        public bool CheckEmployeePrivilageRequest(int userCode, List<int> employeeCodes, string countryCode, int privilegeType)
        {
            int ownEmployee = GetEmployeeCodeByUserCode(userCode);
            var granted = _context.SecurityUserEmployees.Where(p => p.SecurityUserCode == userCode && p.PrivilegeType == privilegeType && employeeCodes.Contains(p.EmployeeCode))
                .Select(p => p.EmployeeCode).ToList();
            return employeeCodes.All(e => e == ownEmployee || granted.Contains(e));
        }

        public bool CheckEmployeeTrack(int employeeCode, int requestTypeId, int trackId)
            => _context.WfEmployeeTracks.Any(p => p.EmployeeCode == employeeCode && p.RequestTypeId == requestTypeId && p.TrackId == trackId);

        /// <summary>The user's employee code, 0 when it has none.</summary>
        public int GetEmployeeCodeByUserCode(int userCode)
            => _context.SecurityUsers.Where(p => p.SecurityUserCode == userCode).Select(p => p.EmployeeCode).FirstOrDefault() ?? 0;

        /// <summary>The employee's track for the request type (an overload-budget track or not), 0 when none.</summary>
        public int GetEmployeeTrackCode(int employeeCode, int requestType, bool isOverloadBudget)
            => _context.WfEmployeeTracks.Where(p => p.EmployeeCode == employeeCode && p.RequestTypeId == requestType && p.Track.IsOverloadBudget == isOverloadBudget)
                .Select(p => p.TrackId).FirstOrDefault();

        /// <summary>The employee's track for a sub-type (residence, general or payment type) of the request type.</summary>
        public int? GetOtherEmployeeTrack(int employeeCode, int otherTypeCode, int requestTypeId)
            => _context.WfEmployeeTracks.Where(p => p.EmployeeCode == employeeCode && p.RequestTypeId == requestTypeId && p.OtherTypeCode == otherTypeCode)
                .Select(p => (int?)p.TrackId).FirstOrDefault();

        /// <summary>
        /// Whether a request dated requestDate may be submitted on creationDate: no later than the
        /// type's DaysAfterRequestDate after it (else maxCreationDate is that last day), and no
        /// earlier than its DaysBeforeRequestDate before it (else minRequestDate is that first day).
        /// </summary>
        public bool RequestDateIsValid(DateTime requestDate, DateTime creationDate, int requestTypeId, out DateTime? maxCreationDate, out DateTime? minRequestDate)
        {
            maxCreationDate = null;
            minRequestDate = null;
            var requestType = _context.WfRequestTypes.Find(requestTypeId);
            if (requestType?.DaysAfterRequestDate != null && creationDate.Date > requestDate.Date.AddDays(requestType.DaysAfterRequestDate.Value))
            {
                maxCreationDate = requestDate.Date.AddDays(requestType.DaysAfterRequestDate.Value);
                return false;
            }
            if (requestType?.DaysBeforeRequestDate != null && creationDate.Date < requestDate.Date.AddDays(-requestType.DaysBeforeRequestDate.Value))
            {
                minRequestDate = requestDate.Date.AddDays(-requestType.DaysBeforeRequestDate.Value);
                return false;
            }
            return true;
        }
    }
}

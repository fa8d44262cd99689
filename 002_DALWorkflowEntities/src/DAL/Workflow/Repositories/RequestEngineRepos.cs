/*
 * Repositories the request engine uses to choose a workflow track, find who signs each step and
 * read settings. Most classes add one or two queries to the generic Repository. Each lookup
 * returns its first match, or null when nothing matches.
 */
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities;
using DAL.Workflow.IRepositories;
using Microsoft.EntityFrameworkCore;
using SharedKernel.Global.Entities;
using System;
using System.Linq;
using SecurityUser = DAL.Workflow.Entities.SecurityUser;

namespace DAL.Workflow.Repositories
{
    public partial class TrackRepo : Repository<WfTrack>, ITrackRepo
    {
        public TrackRepo(WorkflowContext context) : base(context)
        {
        }

        /// <summary>The track with its steps.</summary>
        public override WfTrack GetById(object id) => _context.WfTracks.Include(p => p.WfTrackDetails).FirstOrDefault(p => p.TrackId == (int)id);

        /// <summary>
        /// Returns an unexecuted query, so callers can filter it further; it runs when enumerated.
        /// </summary>
        public IQueryable<WfTrack> GetTraksByRequestType(int requestTypeId) => _context.WfTracks.Where(p => p.RequestTypeId == requestTypeId);

        /// <summary>
        /// The location is a nullable byte. A null locationCode matches only a track whose
        /// LocationCode is also null. With several matching tracks, any one may come back.
        /// </summary>
        public WfTrack GetTracksByRequestTypeAndLocation(byte? locationCode, int requestTypeId)
            => _context.WfTracks.FirstOrDefault(p => p.RequestTypeId == requestTypeId && p.LocationCode == locationCode);
    }

    public partial class WfEmployeeTrackRepo : Repository<WfEmployeeTrack>, IWfEmployeeTrackRepo
    {
        public WfEmployeeTrackRepo(WorkflowContext context) : base(context)
        {
        }

        /// <summary>The user, when its employee works at the location.</summary>
        public SecurityUser GetUserByLocationCode(int userCode, byte? locationCode)
            => _context.SecurityUsers.FirstOrDefault(p => p.SecurityUserCode == userCode && p.EmployeeCodeNavigation.LocationCode == locationCode);
    }

    public partial class SecurityUserRepo : Repository<SecurityUser>, ISecurityUserRepo
    {
        public SecurityUserRepo(WorkflowContext context) : base(context)
        {
        }
    }

    public partial class CostCenterRepo : Repository<CostCenter>, ICostCenterRepo
    {
        public CostCenterRepo(WorkflowContext context) : base(context)
        {
        }
    }

    public partial class EmployeeDelegationRepo : Repository<EmpDelegation>, IEmployeeDelegationRepo
    {
        /// <summary>
        /// In GetDelegatorUserId, a delegation counts as active when RowStatusCode is not 0. Both
        /// date bounds are inclusive and compare full DateTime values, so the time of day counts.
        /// The requestType enum is compared with DelegationTypeId as an int.
        /// </summary>
        public EmployeeDelegationRepo(WorkflowContext context) : base(context)
        {
        }

        /// <summary>The employee's active delegation that covers the date and the request type.</summary>
        public EmpDelegation GetDelegatorUserId(DateTime creationDate, int employeeCode, RequestType requestType)
            => _context.EmpDelegations.FirstOrDefault(p => p.RowStatusCode != 0 && p.EmployeeId == employeeCode
                && creationDate >= p.FromDate && creationDate <= p.ToDate
                && p.EmpDelegationDetails.Any(d => d.DelegationTypeId == (int)requestType));
    }

    public partial class EmployeeRepo : Repository<Employee>, IEmployeeRepo
    {
        /// <summary>
        /// In GetEmployeeTypeBySection, a non-zero userId wins and the type and section are
        /// ignored. Otherwise the first user of the type whose employee sits in the section is
        /// taken. The result is null when no user matches.
        /// </summary>
        public EmployeeRepo(WorkflowContext context) : base(context)
        {
        }

        /// <summary>
        /// The employee who signs a track step for a section: the step's own user when it names
        /// one, else the user of the step's user type in that section.
        /// </summary>
        public int? GetEmployeeTypeBySection(int userTypeId, int userId, string sectionCode)
            => userId != 0
                ? _context.SecurityUsers.Where(p => p.SecurityUserCode == userId).Select(p => p.EmployeeCode).FirstOrDefault()
                : _context.SecurityUsers.Where(p => p.UserTypeCode == userTypeId && p.EmployeeCodeNavigation.SectionCode == sectionCode).Select(p => p.EmployeeCode).FirstOrDefault();
    }

    public partial class ConfigParametersRepo : Repository<ConfigParameter>, IConfigParametersRepo
    {
        public ConfigParametersRepo(WorkflowContext context) : base(context)
        {
        }

        /// <summary>
        /// Returns null when no row has the key. If the key appears more than once, one of the
        /// values comes back.
        /// </summary>
        public string GetConfigParameterValueByKey(string configKey)
            => _context.ConfigParameters.Where(p => p.ConfigKey == configKey).Select(p => p.ConfigValue).FirstOrDefault();
    }
}

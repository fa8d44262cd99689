/*
 * Adds the core workflow repositories to the unit of work: master requests, job offers, tracks,
 * employee tracks, users, cost centres, delegations, employees, configuration parameters, comments
 * and user types. Each property builds its repository over the shared _context on first read and
 * returns the cached one after that.
 */
using DAL.Workflow.Entities;
using DAL.Workflow.IRepositories;
using DAL.Workflow.Repositories;
using DAL.Workflow.Repositories.RecruitRequests;

namespace DAL.Workflow
{
    public partial interface IUnitOfWork
    {
        /// <summary>
        /// The master request repository is reached through the generic
        /// IMasterRequestRepo&lt;T&gt;, closed over WfMasterRequest.
        /// </summary>
        IMasterRequestRepo<WfMasterRequest> MasterRequestRepo { get; }
        IJobOfferRequestRepo JobOfferRequestRepo { get; }
        ITrackRepo TrackRepo { get; }
        IWfEmployeeTrackRepo WfEmployeeTrackRepo { get; }
        ISecurityUserRepo SecurityUserRepo { get; }
        ICostCenterRepo CostCenterRepo { get; }
        IEmployeeDelegationRepo EmployeeDelegationRepo { get; }
        IEmployeeRepo EmployeeRepo { get; }
        IConfigParametersRepo ConfigParametersRepo { get; }
        IWfCommenRepo WfCommenRepo { get; }
        IRepository<UserTypes> UserTypesRepo { get; }
    }

    public partial class UnitOfWork
    {
        /// <summary>
        /// The fields use the concrete types, so each field can only store the class its getter
        /// constructs.
        /// </summary>
        private MasterRequestRepo _masterRequestRepo;
        private JobOfferRequestRepo _jobOfferRequestRepo;
        private TrackRepo _trackRepo;
        private WfEmployeeTrackRepo _wfEmployeeTrackRepo;
        private SecurityUserRepo _securityUserRepo;
        private CostCenterRepo _costCenterRepo;
        private EmployeeDelegationRepo _employeeDelegationRepo;
        private EmployeeRepo _employeeRepo;
        private ConfigParametersRepo _configParametersRepo;
        private WfCommenRepo _wfCommenRepo;
        private Repository<UserTypes> _userTypesRepo;

        /// <summary>
        /// The concrete MasterRequestRepo is returned as IMasterRequestRepo&lt;WfMasterRequest&gt;;
        /// it is built once per unit of work.
        /// </summary>
        public IMasterRequestRepo<WfMasterRequest> MasterRequestRepo => _masterRequestRepo ??= new MasterRequestRepo(_context);
        public IJobOfferRequestRepo JobOfferRequestRepo => _jobOfferRequestRepo ??= new JobOfferRequestRepo(_context);
        public ITrackRepo TrackRepo => _trackRepo ??= new TrackRepo(_context);
        public IWfEmployeeTrackRepo WfEmployeeTrackRepo => _wfEmployeeTrackRepo ??= new WfEmployeeTrackRepo(_context);
        public ISecurityUserRepo SecurityUserRepo => _securityUserRepo ??= new SecurityUserRepo(_context);
        public ICostCenterRepo CostCenterRepo => _costCenterRepo ??= new CostCenterRepo(_context);
        public IEmployeeDelegationRepo EmployeeDelegationRepo => _employeeDelegationRepo ??= new EmployeeDelegationRepo(_context);
        public IEmployeeRepo EmployeeRepo => _employeeRepo ??= new EmployeeRepo(_context);
        /// <summary>
        /// Every repository here shares _context, so changes made through any of them are saved
        /// together.
        /// </summary>
        public IConfigParametersRepo ConfigParametersRepo => _configParametersRepo ??= new ConfigParametersRepo(_context);
        public IWfCommenRepo WfCommenRepo => _wfCommenRepo ??= new WfCommenRepo(_context);
        /// <summary>
        /// UserTypes has no dedicated repository and uses the generic Repository&lt;T&gt;.
        /// </summary>
        public IRepository<UserTypes> UserTypesRepo => _userTypesRepo ??= new Repository<UserTypes>(_context);
    }
}

/*
 * Adds repositories to the unit of work for circular and decision types, employee rule filters and
 * their details, and fingerprint and attendance-change records. Each property builds its
 * repository over the shared _context on first read and keeps it in a private field for later
 * reads.
 */
using DAL.Workflow.Entities.General;
using DAL.Workflow.IRepositories;
using DAL.Workflow.IRepositories.AttendanceRequests;
using DAL.Workflow.Repositories;
using DAL.Workflow.Repositories.AttendanceRequests;

namespace DAL.Workflow
{
    public partial interface IUnitOfWork
    {
        IRepository<CircularsDecisionType> CircularsDecisionTypeRepo { get; }
        /// <summary>
        /// Rule filters and their detail rows have separate generic repositories but share the
        /// context, so a filter and its details added together are saved in one call.
        /// </summary>
        IRepository<EmployeeRuleFilter> EmployeeRuleFilterRepo { get; }
        IRepository<EmployeeRuleFilterDetail> EmployeeRuleFilterDetailRepo { get; }
        IFingerPrintInOutProjectRepo FingerPrintInOutProjectRepo { get; }
        IFingerprintsOutsideProjectRepo FingerprintsOutsideProjectRepo { get; }
        IChangeInOutAttendanceRepo ChangeInOutAttendanceRepo { get; }
        IFingerAreaProjectRepo FingerAreaProjectRepo { get; }
    }

    public partial class UnitOfWork
    {
        /// <summary>
        /// Fields typed as interfaces; each stays null until the matching property is first read.
        /// </summary>
        private IRepository<CircularsDecisionType> _circularsDecisionTypeRepo;
        private IRepository<EmployeeRuleFilter> _employeeRuleFilterRepo;
        private IRepository<EmployeeRuleFilterDetail> _employeeRuleFilterDetailRepo;
        private IFingerPrintInOutProjectRepo _fingerPrintInOutProjectRepo;
        private IFingerprintsOutsideProjectRepo _fingerprintsOutsideProjectRepo;
        private IChangeInOutAttendanceRepo _changeInOutAttendanceRepo;
        private IFingerAreaProjectRepo _fingerAreaProjectRepo;

        public IRepository<CircularsDecisionType> CircularsDecisionTypeRepo => _circularsDecisionTypeRepo ??= new Repository<CircularsDecisionType>(_context);
        public IRepository<EmployeeRuleFilter> EmployeeRuleFilterRepo => _employeeRuleFilterRepo ??= new Repository<EmployeeRuleFilter>(_context);
        public IRepository<EmployeeRuleFilterDetail> EmployeeRuleFilterDetailRepo => _employeeRuleFilterDetailRepo ??= new Repository<EmployeeRuleFilterDetail>(_context);
        /// <summary>
        /// The fingerprint and attendance-change repositories are dedicated classes, created once
        /// and reused just like the generic ones above.
        /// </summary>
        public IFingerPrintInOutProjectRepo FingerPrintInOutProjectRepo => _fingerPrintInOutProjectRepo ??= new FingerPrintInOutProjectRepo(_context);
        public IFingerprintsOutsideProjectRepo FingerprintsOutsideProjectRepo => _fingerprintsOutsideProjectRepo ??= new FingerprintsOutsideProjectRepo(_context);
        public IChangeInOutAttendanceRepo ChangeInOutAttendanceRepo => _changeInOutAttendanceRepo ??= new ChangeInOutAttendanceRepo(_context);
        public IFingerAreaProjectRepo FingerAreaProjectRepo => _fingerAreaProjectRepo ??= new FingerAreaProjectRepo(_context);
    }
}

/*
 * Exposes the attendance and vacation repositories of the unit of work, and the method that saves
 * the pending changes and reports them. Each repository is built over the shared _context the
 * first time it is read and is kept for later reads. Work done through any of them is therefore
 * held in one change tracker. CommitTransaction then writes all of it in one SaveChanges call and
 * returns what was written.
 */
using DAL.Workflow.Entities.AttendanceRequests;
using DAL.Workflow.IRepositories;
using DAL.Workflow.Repositories;
using DAL.Workflow.Repositories.AttendanceRequests;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;

namespace DAL.Workflow
{
    public partial interface IUnitOfWork
    {
        IPermissionRequestRepo PermissionRequestRepo { get; }
        IPermissionRequestSignatureRepo PermissionRequestSignatureRepo { get; }
        ICombinedVacationRequestRepo CombinedVacationRequestRepo { get; }
        ICombinedVacationsRequestSignatureRepo CombinedVacationsRequestSignatureRepo { get; }
        IVacationTypeRepo VacationTypeRepo { get; }
        IRepository<VacationBalance> VacationBalanceRepo { get; }
        IRepository<Holiday> HolidayRepo { get; }
        List<Logging.AuditDataModel> CommitTransaction();
    }

    public partial class UnitOfWork
    {
        /// <summary>
        /// Backing fields for the properties below, each null until its property is first read.
        /// </summary>
        private PermissionRequestRepo _permissionRequestRepo;
        private PermissionRequestSignatureRepo _permissionRequestSignatureRepo;
        private CombinedVacationRequestRepo _combinedVacationRequestRepo;
        private CombinedVacationsRequestSignatureRepo _combinedVacationsRequestSignatureRepo;
        private VacationTypeRepo _vacationTypeRepo;
        private Repository<VacationBalance> _vacationBalanceRepo;
        private Repository<Holiday> _holidayRepo;

        /// <summary>
        /// ??= builds the repository on the first read and returns the same instance afterwards, so
        /// every caller of this unit of work shares it.
        /// </summary>
        public IPermissionRequestRepo PermissionRequestRepo => _permissionRequestRepo ??= new PermissionRequestRepo(_context);
        public IPermissionRequestSignatureRepo PermissionRequestSignatureRepo => _permissionRequestSignatureRepo ??= new PermissionRequestSignatureRepo(_context);
        public ICombinedVacationRequestRepo CombinedVacationRequestRepo => _combinedVacationRequestRepo ??= new CombinedVacationRequestRepo(_context);
        public ICombinedVacationsRequestSignatureRepo CombinedVacationsRequestSignatureRepo => _combinedVacationsRequestSignatureRepo ??= new CombinedVacationsRequestSignatureRepo(_context);
        public IVacationTypeRepo VacationTypeRepo => _vacationTypeRepo ??= new VacationTypeRepo(_context);
        public IRepository<VacationBalance> VacationBalanceRepo => _vacationBalanceRepo ??= new Repository<VacationBalance>(_context);
        public IRepository<Holiday> HolidayRepo => _holidayRepo ??= new Repository<Holiday>(_context);

        /// <summary>Saves the pending changes and returns one audit row per row added, changed or removed.</summary>
        public List<Logging.AuditDataModel> CommitTransaction()
        {
            // The audit is gathered, and forced by ToList, before saving: after SaveChanges, added
            // and modified entries become Unchanged and deleted ones are detached, so nothing
            // would match. For one new request and two edited signatures it yields three rows,
            // with Action "Added", "Modified", "Modified". UserCode falls back to 0 when LogData
            // gives none.
            var audit = _context.ChangeTracker.Entries().Where(e => e.State == EntityState.Added || e.State == EntityState.Modified || e.State == EntityState.Deleted)
                .Select(e => new Logging.AuditDataModel { TableName = e.Metadata.GetTableName(), Action = e.State.ToString(), UserCode = LogData?.UserCode ?? 0 }).ToList();
            // If this throws, no audit list is returned.
            _context.SaveChanges();
            return audit;
        }
    }
}

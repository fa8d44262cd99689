/*
 * Adds lookup repositories for academic activity, agency and author-order types, letter types and
 * authorities, general request types, keeping types, loan types and position tasks. Each is a
 * generic Repository<T> over the shared _context, created on the first read of its property and
 * cached in its field. These lookups therefore offer only the operations IRepository<T> defines.
 */
using DAL.Workflow.Entities.Academic;
using DAL.Workflow.Entities.AttendanceRequests;
using DAL.Workflow.Entities.BasicData;
using DAL.Workflow.IRepositories;
using DAL.Workflow.Repositories;

namespace DAL.Workflow
{
    public partial interface IUnitOfWork
    {
        /// <summary>
        /// The Academic_ entity names are kept as they stand; the property names drop the
        /// underscore.
        /// </summary>
        IRepository<Academic_ActivityType> AcademicActivityTypeRepo { get; }
        IRepository<Academic_AgencyNature> AcademicAgencyNatureRepo { get; }
        IRepository<Academic_AgencyType> AcademicAgencyTypeRepo { get; }
        IRepository<Academic_AuthorOrder> AcademicAuthorOrderRepo { get; }
        IRepository<LetterType> LetterTypeRepo { get; }
        IRepository<LetterAuthority> LetterAuthorityRepo { get; }
        IRepository<GeneralRequestType> GeneralRequestTypeRepo { get; }
        IRepository<KeepingType> KeepingTypeRepo { get; }
        IRepository<LoanType> LoanTypeRepo { get; }
        IRepository<PositionTasks> PositionTasksRepo { get; }
    }

    public partial class UnitOfWork
    {
        /// <summary>
        /// Backing fields, null until first use; they belong to one unit of work, so a new unit of
        /// work starts with none built.
        /// </summary>
        private IRepository<Academic_ActivityType> _academicActivityTypeRepo;
        private IRepository<Academic_AgencyNature> _academicAgencyNatureRepo;
        private IRepository<Academic_AgencyType> _academicAgencyTypeRepo;
        private IRepository<Academic_AuthorOrder> _academicAuthorOrderRepo;
        private IRepository<LetterType> _letterTypeRepo;
        private IRepository<LetterAuthority> _letterAuthorityRepo;
        private IRepository<GeneralRequestType> _generalRequestTypeRepo;
        private IRepository<KeepingType> _keepingTypeRepo;
        private IRepository<LoanType> _loanTypeRepo;
        private IRepository<PositionTasks> _positionTasksRepo;

        /// <summary>
        /// Entities read through any of these getters are tracked by the same context as the
        /// request repositories, so they can be linked to requests and saved in one call.
        /// </summary>
        public IRepository<Academic_ActivityType> AcademicActivityTypeRepo => _academicActivityTypeRepo ??= new Repository<Academic_ActivityType>(_context);
        public IRepository<Academic_AgencyNature> AcademicAgencyNatureRepo => _academicAgencyNatureRepo ??= new Repository<Academic_AgencyNature>(_context);
        public IRepository<Academic_AgencyType> AcademicAgencyTypeRepo => _academicAgencyTypeRepo ??= new Repository<Academic_AgencyType>(_context);
        public IRepository<Academic_AuthorOrder> AcademicAuthorOrderRepo => _academicAuthorOrderRepo ??= new Repository<Academic_AuthorOrder>(_context);
        public IRepository<LetterType> LetterTypeRepo => _letterTypeRepo ??= new Repository<LetterType>(_context);
        public IRepository<LetterAuthority> LetterAuthorityRepo => _letterAuthorityRepo ??= new Repository<LetterAuthority>(_context);
        public IRepository<GeneralRequestType> GeneralRequestTypeRepo => _generalRequestTypeRepo ??= new Repository<GeneralRequestType>(_context);
        public IRepository<KeepingType> KeepingTypeRepo => _keepingTypeRepo ??= new Repository<KeepingType>(_context);
        public IRepository<LoanType> LoanTypeRepo => _loanTypeRepo ??= new Repository<LoanType>(_context);
        /// <summary>
        /// Like the rest, PositionTasks has no dedicated repository class.
        /// </summary>
        public IRepository<PositionTasks> PositionTasksRepo => _positionTasksRepo ??= new Repository<PositionTasks>(_context);
    }
}

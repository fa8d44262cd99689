/*
 * Adds generic repositories for delegation, letter authentication, manpower budget, position
 * budget, hire candidate and residence requests. It also adds them for residence types, residency
 * fee types and residency fees by nationality. Each property wraps its entity in Repository<T>
 * over the shared _context the first time it is read and caches it. These entities therefore have
 * only the operations IRepository<T> defines.
 */
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.AdministrativeRequests;
using DAL.Workflow.Entities.RecruitRequests;
using DAL.Workflow.IRepositories;
using DAL.Workflow.Repositories;

namespace DAL.Workflow
{
    public partial interface IUnitOfWork
    {
        IRepository<EmployeeDelegationRequest> EmployeeDelegationRequestRepo { get; }
        IRepository<LetterAuthentication> LetterAuthenticationRepo { get; }
        /// <summary>
        /// Manpower budget requests and position budgets have separate repositories but share one
        /// change tracker, so rows changed through both are written by one CommitTransaction.
        /// </summary>
        IRepository<WfManpowerBudgetRequest> ManpowerBudgetRequestRepo { get; }
        IRepository<PositionBudget> PositionBudgetRepo { get; }
        IRepository<HireCandidateRequest> HireCandidateRequestRepo { get; }
        IRepository<ResidenceRequest> ResidenceRequestRepo { get; }
        IRepository<ResidenceType> ResidenceTypeRepo { get; }
        IRepository<TypeResidencyFee> TypeResidencyFeeRepo { get; }
        IRepository<ResidencyFeesNationality> ResidencyFeesNationalityRepo { get; }
    }

    public partial class UnitOfWork
    {
        /// <summary>
        /// Typed as IRepository&lt;T&gt;; each stays null until its property is first read.
        /// </summary>
        private IRepository<EmployeeDelegationRequest> _employeeDelegationRequestRepo;
        private IRepository<LetterAuthentication> _letterAuthenticationRepo;
        private IRepository<WfManpowerBudgetRequest> _manpowerBudgetRequestRepo;
        private IRepository<PositionBudget> _positionBudgetRepo;
        private IRepository<HireCandidateRequest> _hireCandidateRequestRepo;
        private IRepository<ResidenceRequest> _residenceRequestRepo;
        private IRepository<ResidenceType> _residenceTypeRepo;
        private IRepository<TypeResidencyFee> _typeResidencyFeeRepo;
        private IRepository<ResidencyFeesNationality> _residencyFeesNationalityRepo;

        /// <summary>
        /// Each repository is constructed once per unit of work and returned cached on later reads.
        /// </summary>
        public IRepository<EmployeeDelegationRequest> EmployeeDelegationRequestRepo => _employeeDelegationRequestRepo ??= new Repository<EmployeeDelegationRequest>(_context);
        public IRepository<LetterAuthentication> LetterAuthenticationRepo => _letterAuthenticationRepo ??= new Repository<LetterAuthentication>(_context);
        public IRepository<WfManpowerBudgetRequest> ManpowerBudgetRequestRepo => _manpowerBudgetRequestRepo ??= new Repository<WfManpowerBudgetRequest>(_context);
        public IRepository<PositionBudget> PositionBudgetRepo => _positionBudgetRepo ??= new Repository<PositionBudget>(_context);
        public IRepository<HireCandidateRequest> HireCandidateRequestRepo => _hireCandidateRequestRepo ??= new Repository<HireCandidateRequest>(_context);
        public IRepository<ResidenceRequest> ResidenceRequestRepo => _residenceRequestRepo ??= new Repository<ResidenceRequest>(_context);
        /// <summary>
        /// The residence lookups, like the requests above, are created on demand, so an unused one
        /// is never allocated.
        /// </summary>
        public IRepository<ResidenceType> ResidenceTypeRepo => _residenceTypeRepo ??= new Repository<ResidenceType>(_context);
        public IRepository<TypeResidencyFee> TypeResidencyFeeRepo => _typeResidencyFeeRepo ??= new Repository<TypeResidencyFee>(_context);
        public IRepository<ResidencyFeesNationality> ResidencyFeesNationalityRepo => _residencyFeesNationalityRepo ??= new Repository<ResidencyFeesNationality>(_context);
    }
}

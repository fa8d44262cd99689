/*
 * Adds the signature repositories of several request kinds, plus the request status repository, to
 * the unit of work. Each is built over the shared _context on first read and cached in its field.
 * Some signature kinds get a dedicated repository interface; the others reuse the generic
 * SignatureRepo<T>, closed over their signature entity. The file also adds the WFOvertimeTable key
 * to ConfigParametersKeys.
 */
using DAL.Workflow.Entities;
using DAL.Workflow.IRepositories;
using DAL.Workflow.Repositories;

namespace DAL.Workflow
{
    public partial interface IUnitOfWork
    {
        IAirTicketRequestSignatureRepo AirTicketRequestSignatureRepo { get; }
        IPenaltyRequestSignaturesRepo PenaltyRequestSignaturesRepo { get; }
        /// <summary>
        /// These are generic signature repositories: one interface, ISignatureRepo&lt;T&gt;, serves
        /// several signature entities, and T names the entity.
        /// </summary>
        ISignatureRepo<CompensationDayOfRequestSignature> CompensationDayOfRequestSignatureRepo { get; }
        ISignatureRepo<CompensationDayOfRequestFinalSignature> CompensationDayOfRequestFinalSignatureRepo { get; }
        IFingerPrintRequestSignatureRepo FingerPrintRequestSignatureRepo { get; }
        ILoanRequestSignatureRepo LoanRequestSignatureRepo { get; }
        IPromotionRequestSignaturRepo PromotionRequestSignaturRepo { get; }
        ICasualRequestSignatureRepo CasualRequestSignatureRepo { get; }
        ISignatureRepo<ChangeDayOffRequestSignature> ChangeDayOffRequestSignatureRepo { get; }
        INewHireRequestSignatureRepo NewHireRequestSignatureRepo { get; }
        /// <summary>
        /// A generic repository over WfRequestStatus, the one non-signature member of this group.
        /// </summary>
        IRepository<WfRequestStatus> WfRequestStatusRepo { get; }
    }

    public partial class UnitOfWork
    {
        /// <summary>
        /// Each field holds the instance its property built on first read; null means not yet used.
        /// </summary>
        private IAirTicketRequestSignatureRepo _airTicketRequestSignatureRepo;
        private IPenaltyRequestSignaturesRepo _penaltyRequestSignaturesRepo;
        private ISignatureRepo<CompensationDayOfRequestSignature> _compensationDayOfRequestSignatureRepo;
        private ISignatureRepo<CompensationDayOfRequestFinalSignature> _compensationDayOfRequestFinalSignatureRepo;
        private IFingerPrintRequestSignatureRepo _fingerPrintRequestSignatureRepo;
        private ILoanRequestSignatureRepo _loanRequestSignatureRepo;
        private IPromotionRequestSignaturRepo _promotionRequestSignaturRepo;
        private ICasualRequestSignatureRepo _casualRequestSignatureRepo;
        private ISignatureRepo<ChangeDayOffRequestSignature> _changeDayOffRequestSignatureRepo;
        private INewHireRequestSignatureRepo _newHireRequestSignatureRepo;
        private IRepository<WfRequestStatus> _wfRequestStatusRepo;

        /// <summary>
        /// Dedicated signature repositories are created once per unit of work and then reused.
        /// </summary>
        public IAirTicketRequestSignatureRepo AirTicketRequestSignatureRepo => _airTicketRequestSignatureRepo ??= new AirTicketRequestSignatureRepo(_context);
        public IPenaltyRequestSignaturesRepo PenaltyRequestSignaturesRepo => _penaltyRequestSignaturesRepo ??= new PenaltyRequestSignaturesRepo(_context);
        /// <summary>
        /// These are two separate SignatureRepo&lt;T&gt; instances, one per entity type, each
        /// cached in its own field; the final-signature repository does not share an instance with
        /// the plain one.
        /// </summary>
        public ISignatureRepo<CompensationDayOfRequestSignature> CompensationDayOfRequestSignatureRepo => _compensationDayOfRequestSignatureRepo ??= new SignatureRepo<CompensationDayOfRequestSignature>(_context);
        public ISignatureRepo<CompensationDayOfRequestFinalSignature> CompensationDayOfRequestFinalSignatureRepo => _compensationDayOfRequestFinalSignatureRepo ??= new SignatureRepo<CompensationDayOfRequestFinalSignature>(_context);
        public IFingerPrintRequestSignatureRepo FingerPrintRequestSignatureRepo => _fingerPrintRequestSignatureRepo ??= new FingerPrintRequestSignatureRepo(_context);
        public ILoanRequestSignatureRepo LoanRequestSignatureRepo => _loanRequestSignatureRepo ??= new LoanRequestSignatureRepo(_context);
        public IPromotionRequestSignaturRepo PromotionRequestSignaturRepo => _promotionRequestSignaturRepo ??= new PromotionRequestSignaturRepo(_context);
        public ICasualRequestSignatureRepo CasualRequestSignatureRepo => _casualRequestSignatureRepo ??= new CasualRequestSignatureRepo(_context);
        /// <summary>
        /// Change-day-off signatures also use SignatureRepo&lt;T&gt;, so only the generic signature
        /// operations are available for them.
        /// </summary>
        public ISignatureRepo<ChangeDayOffRequestSignature> ChangeDayOffRequestSignatureRepo => _changeDayOffRequestSignatureRepo ??= new SignatureRepo<ChangeDayOffRequestSignature>(_context);
        public INewHireRequestSignatureRepo NewHireRequestSignatureRepo => _newHireRequestSignatureRepo ??= new NewHireRequestSignatureRepo(_context);
        /// <summary>
        /// All these getters pass the same _context, so status rows and signatures changed together
        /// are written by one CommitTransaction.
        /// </summary>
        public IRepository<WfRequestStatus> WfRequestStatusRepo => _wfRequestStatusRepo ??= new Repository<WfRequestStatus>(_context);
    }
}

namespace DAL.Workflow
{
    public static partial class ConfigParametersKeys
    {
        /// <summary>1: overtime signatures in OverTimeRequestSignatures; otherwise the symphony table.</summary>
        public const string WFOvertimeTable = nameof(WFOvertimeTable);
    }
}

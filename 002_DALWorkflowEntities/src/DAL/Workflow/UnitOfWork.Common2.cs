using DAL.Workflow.Entities;
using DAL.Workflow.IRepositories;
using DAL.Workflow.Repositories;

namespace DAL.Workflow
{
    public partial interface IUnitOfWork
    {
        IAirTicketRequestSignatureRepo AirTicketRequestSignatureRepo { get; }
        ISignatureRepo<PenaltyRequestSignature> PenaltyRequestSignaturesRepo { get; }
        ISignatureRepo<CompensationDayOfRequestSignature> CompensationDayOfRequestSignatureRepo { get; }
        ISignatureRepo<CompensationDayOfRequestFinalSignature> CompensationDayOfRequestFinalSignatureRepo { get; }
        ISignatureRepo<FingerPrintRequestSignature> FingerPrintRequestSignatureRepo { get; }
        ISignatureRepo<LoanRequestSignature> LoanRequestSignatureRepo { get; }
        ISignatureRepo<PromotionRequestSignature> PromotionRequestSignaturRepo { get; }
        ISignatureRepo<CasualRequestSignature> CasualRequestSignatureRepo { get; }
        ISignatureRepo<ChangeDayOffRequestSignature> ChangeDayOffRequestSignatureRepo { get; }
        INewHireRequestSignatureRepo NewHireRequestSignatureRepo { get; }
        IRepository<WfRequestStatus> WfRequestStatusRepo { get; }
    }

    public partial class UnitOfWork
    {
        private IAirTicketRequestSignatureRepo _airTicketRequestSignatureRepo;
        private ISignatureRepo<PenaltyRequestSignature> _penaltyRequestSignaturesRepo;
        private ISignatureRepo<CompensationDayOfRequestSignature> _compensationDayOfRequestSignatureRepo;
        private ISignatureRepo<CompensationDayOfRequestFinalSignature> _compensationDayOfRequestFinalSignatureRepo;
        private ISignatureRepo<FingerPrintRequestSignature> _fingerPrintRequestSignatureRepo;
        private ISignatureRepo<LoanRequestSignature> _loanRequestSignatureRepo;
        private ISignatureRepo<PromotionRequestSignature> _promotionRequestSignaturRepo;
        private ISignatureRepo<CasualRequestSignature> _casualRequestSignatureRepo;
        private ISignatureRepo<ChangeDayOffRequestSignature> _changeDayOffRequestSignatureRepo;
        private INewHireRequestSignatureRepo _newHireRequestSignatureRepo;
        private IRepository<WfRequestStatus> _wfRequestStatusRepo;

        public IAirTicketRequestSignatureRepo AirTicketRequestSignatureRepo => _airTicketRequestSignatureRepo ??= new AirTicketRequestSignatureRepo(_context);
        public ISignatureRepo<PenaltyRequestSignature> PenaltyRequestSignaturesRepo => _penaltyRequestSignaturesRepo ??= new SignatureRepo<PenaltyRequestSignature>(_context);
        public ISignatureRepo<CompensationDayOfRequestSignature> CompensationDayOfRequestSignatureRepo => _compensationDayOfRequestSignatureRepo ??= new SignatureRepo<CompensationDayOfRequestSignature>(_context);
        public ISignatureRepo<CompensationDayOfRequestFinalSignature> CompensationDayOfRequestFinalSignatureRepo => _compensationDayOfRequestFinalSignatureRepo ??= new SignatureRepo<CompensationDayOfRequestFinalSignature>(_context);
        public ISignatureRepo<FingerPrintRequestSignature> FingerPrintRequestSignatureRepo => _fingerPrintRequestSignatureRepo ??= new SignatureRepo<FingerPrintRequestSignature>(_context);
        public ISignatureRepo<LoanRequestSignature> LoanRequestSignatureRepo => _loanRequestSignatureRepo ??= new SignatureRepo<LoanRequestSignature>(_context);
        public ISignatureRepo<PromotionRequestSignature> PromotionRequestSignaturRepo => _promotionRequestSignaturRepo ??= new SignatureRepo<PromotionRequestSignature>(_context);
        public ISignatureRepo<CasualRequestSignature> CasualRequestSignatureRepo => _casualRequestSignatureRepo ??= new SignatureRepo<CasualRequestSignature>(_context);
        public ISignatureRepo<ChangeDayOffRequestSignature> ChangeDayOffRequestSignatureRepo => _changeDayOffRequestSignatureRepo ??= new SignatureRepo<ChangeDayOffRequestSignature>(_context);
        public INewHireRequestSignatureRepo NewHireRequestSignatureRepo => _newHireRequestSignatureRepo ??= new NewHireRequestSignatureRepo(_context);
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

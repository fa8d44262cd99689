using DAL.Workflow.Entities.AdministrativeRequests;
using DAL.Workflow.Entities.BasicData;
using DAL.Workflow.Entities.FinancialRequests;
using DAL.Workflow.IRepositories;
using DAL.Workflow.Repositories;

namespace DAL.Workflow
{
    public partial interface IUnitOfWork
    {
        ITimePermissionsTypeRepo TimePermissionsTypeRepo { get; }
        IFingerPrintTypeRepo FingerPrintTypeRepo { get; }
        IBonusTypeRepo BonusTypeRepo { get; }
        IBonusesRequestRepo BonusesRequestRepo { get; }
        IBudgetRepo BudgetRepo { get; }
        IBasisConfigurationRepo BasisConfigurationRepo { get; }
        IMissionPlaceRepo MissionPlaceRepo { get; }
        IFinancialPaymentRequestRepo FinancialPaymentRequestRepo { get; }
        IRepository<FinancialPaymentType> FinancialPaymentTypeRepo { get; }
        IRepository<PenaltyType> PenaltyTypeRepo { get; }
        IIntroductionletterRequestRepo IntroductionletterRequestRepo { get; }
        ICompensationAllowanceTypeRepo CompensationAllowanceTypeRepo { get; }
        IRepository<TypeResidencyFee> TypeResidencyFeeRepo { get; }
        IRepository<SocialCareType> SocialCareTypeRepo { get; }
        IRepository<ResignationReason> ResignationReasonRepo { get; }
        IRepository<ResidenceType> ResidenceTypeRepo { get; }
        IPromotionRequestRepo PromotionRequestRepo { get; }
        IRepository<OverTimeType> OverTimeTypeRepo { get; }
        IMedicalInsuranceRequestRepo MedicalInsuranceRequestRepo { get; }
        IChangeEmployeeDataRequestRepo ChangeEmployeeDataRequestRepo { get; }
        IAirTicketRequestRepo AirTicketRequestRepo { get; }
    }

    public partial class UnitOfWork
    {
        private ITimePermissionsTypeRepo _timePermissionsTypeRepo;
        private IFingerPrintTypeRepo _fingerPrintTypeRepo;
        private IBonusTypeRepo _bonusTypeRepo;
        private IBonusesRequestRepo _bonusesRequestRepo;
        private IBudgetRepo _budgetRepo;
        private IBasisConfigurationRepo _basisConfigurationRepo;
        private IMissionPlaceRepo _missionPlaceRepo;
        private IFinancialPaymentRequestRepo _financialPaymentRequestRepo;
        private IRepository<FinancialPaymentType> _financialPaymentTypeRepo;
        private IRepository<PenaltyType> _penaltyTypeRepo;
        private IIntroductionletterRequestRepo _introductionletterRequestRepo;
        private ICompensationAllowanceTypeRepo _compensationAllowanceTypeRepo;
        private IRepository<TypeResidencyFee> _typeResidencyFeeRepo;
        private IRepository<SocialCareType> _socialCareTypeRepo;
        private IRepository<ResignationReason> _resignationReasonRepo;
        private IRepository<ResidenceType> _residenceTypeRepo;
        private IPromotionRequestRepo _promotionRequestRepo;
        private IRepository<OverTimeType> _overTimeTypeRepo;
        private IMedicalInsuranceRequestRepo _medicalInsuranceRequestRepo;
        private IChangeEmployeeDataRequestRepo _changeEmployeeDataRequestRepo;
        private IAirTicketRequestRepo _airTicketRequestRepo;

        public ITimePermissionsTypeRepo TimePermissionsTypeRepo => _timePermissionsTypeRepo ??= new TimePermissionsTypeRepo(_context);
        public IFingerPrintTypeRepo FingerPrintTypeRepo => _fingerPrintTypeRepo ??= new FingerPrintTypeRepo(_context);
        public IBonusTypeRepo BonusTypeRepo => _bonusTypeRepo ??= new BonusTypeRepo(_context);
        public IBonusesRequestRepo BonusesRequestRepo => _bonusesRequestRepo ??= new BonusesRequestRepo(_context);
        public IBudgetRepo BudgetRepo => _budgetRepo ??= new BudgetRepo(_context);
        public IBasisConfigurationRepo BasisConfigurationRepo => _basisConfigurationRepo ??= new BasisConfigurationRepo(_context);
        public IMissionPlaceRepo MissionPlaceRepo => _missionPlaceRepo ??= new MissionPlaceRepo(_context);
        public IFinancialPaymentRequestRepo FinancialPaymentRequestRepo => _financialPaymentRequestRepo ??= new FinancialPaymentRequestRepo(_context);
        public IRepository<FinancialPaymentType> FinancialPaymentTypeRepo => _financialPaymentTypeRepo ??= new Repository<FinancialPaymentType>(_context);
        public IRepository<PenaltyType> PenaltyTypeRepo => _penaltyTypeRepo ??= new Repository<PenaltyType>(_context);
        public IIntroductionletterRequestRepo IntroductionletterRequestRepo => _introductionletterRequestRepo ??= new IntroductionletterRequestRepo(_context);
        public ICompensationAllowanceTypeRepo CompensationAllowanceTypeRepo => _compensationAllowanceTypeRepo ??= new CompensationAllowanceTypeRepo(_context);
        public IRepository<TypeResidencyFee> TypeResidencyFeeRepo => _typeResidencyFeeRepo ??= new Repository<TypeResidencyFee>(_context);
        public IRepository<SocialCareType> SocialCareTypeRepo => _socialCareTypeRepo ??= new Repository<SocialCareType>(_context);
        public IRepository<ResignationReason> ResignationReasonRepo => _resignationReasonRepo ??= new Repository<ResignationReason>(_context);
        public IRepository<ResidenceType> ResidenceTypeRepo => _residenceTypeRepo ??= new Repository<ResidenceType>(_context);
        public IPromotionRequestRepo PromotionRequestRepo => _promotionRequestRepo ??= new PromotionRequestRepo(_context);
        public IRepository<OverTimeType> OverTimeTypeRepo => _overTimeTypeRepo ??= new Repository<OverTimeType>(_context);
        public IMedicalInsuranceRequestRepo MedicalInsuranceRequestRepo => _medicalInsuranceRequestRepo ??= new MedicalInsuranceRequestRepo(_context);
        public IChangeEmployeeDataRequestRepo ChangeEmployeeDataRequestRepo => _changeEmployeeDataRequestRepo ??= new ChangeEmployeeDataRequestRepo(_context);
        public IAirTicketRequestRepo AirTicketRequestRepo => _airTicketRequestRepo ??= new AirTicketRequestRepo(_context);
    }
}

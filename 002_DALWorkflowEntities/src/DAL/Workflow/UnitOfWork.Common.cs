/*
 * Adds the lookup and request repositories for administrative, financial and basic-data records to
 * the unit of work. Each property creates its repository over the shared _context the first time
 * it is read and caches it in a private field. Repeated reads return the same object, and all
 * writes land in the change tracker that CommitTransaction later saves and audits. Entity types
 * with no dedicated repository class use the generic Repository<T>; the others get their own class
 * behind its own interface.
 */
using DAL.Workflow.Entities.AdministrativeRequests;
using DAL.Workflow.Entities.BasicData;
using DAL.Workflow.Entities.FinancialRequests;
using DAL.Workflow.IRepositories;
using DAL.Workflow.Repositories;

namespace DAL.Workflow
{
    public partial interface IUnitOfWork
    {
        /// <summary>
        /// Callers depend only on these interfaces, so the concrete classes chosen in the class
        /// part can change without touching them.
        /// </summary>
        ITimePermissionsTypeRepo TimePermissionsTypeRepo { get; }
        IMissionPlaceRepo MissionPlaceRepo { get; }
        IFingerPrintTypeRepo FingerPrintTypeRepo { get; }
        IBonusTypeRepo BonusTypeRepo { get; }
        IBonusesRequestRepo BonusesRequestRepo { get; }
        IBudgetRepo BudgetRepo { get; }
        IBasisConfigurationRepo BasisConfigurationRepo { get; }
        IFinancialPaymentRequestRepo FinancialPaymentRequestRepo { get; }
        IRepository<FinancialPaymentType> FinancialPaymentTypeRepo { get; }
        IRepository<PenaltyType> PenaltyTypeRepo { get; }
        IIntroductionletterRequestRepo IntroductionletterRequestRepo { get; }
        ICompensationAllowanceTypeRepo CompensationAllowanceTypeRepo { get; }
        IRepository<SocialCareType> SocialCareTypeRepo { get; }
        IPromotionRequestRepo PromotionRequestRepo { get; }
        IMedicalInsuranceRequestRepo MedicalInsuranceRequestRepo { get; }
        IChangeEmployeeDataRequestRepo ChangeEmployeeDataRequestRepo { get; }
        IAirTicketRequestRepo AirTicketRequestRepo { get; }
    }

    public partial class UnitOfWork
    {
        /// <summary>
        /// These backing fields are typed as the interfaces, unlike those in the attendance part,
        /// so they could hold any implementation. Each stays null until its property is first read.
        /// </summary>
        private ITimePermissionsTypeRepo _timePermissionsTypeRepo;
        private IMissionPlaceRepo _missionPlaceRepo;
        /// <summary>
        /// Both getters pass the same _context, so an entity read through one repository and
        /// changed through another is saved in one call.
        /// </summary>
        public ITimePermissionsTypeRepo TimePermissionsTypeRepo => _timePermissionsTypeRepo ??= new TimePermissionsTypeRepo(_context);
        public IMissionPlaceRepo MissionPlaceRepo => _missionPlaceRepo ??= new MissionPlaceRepo(_context);
        private IFingerPrintTypeRepo _fingerPrintTypeRepo;
        private IBonusTypeRepo _bonusTypeRepo;
        private IBonusesRequestRepo _bonusesRequestRepo;
        private IBudgetRepo _budgetRepo;
        private IBasisConfigurationRepo _basisConfigurationRepo;
        private IFinancialPaymentRequestRepo _financialPaymentRequestRepo;
        private IRepository<FinancialPaymentType> _financialPaymentTypeRepo;
        private IRepository<PenaltyType> _penaltyTypeRepo;
        private IIntroductionletterRequestRepo _introductionletterRequestRepo;
        private ICompensationAllowanceTypeRepo _compensationAllowanceTypeRepo;
        private IRepository<SocialCareType> _socialCareTypeRepo;
        private IPromotionRequestRepo _promotionRequestRepo;
        private IMedicalInsuranceRequestRepo _medicalInsuranceRequestRepo;
        private IChangeEmployeeDataRequestRepo _changeEmployeeDataRequestRepo;
        private IAirTicketRequestRepo _airTicketRequestRepo;

        /// <summary>
        /// On the first read the repository is constructed; later reads return the cached one for
        /// the life of this unit of work.
        /// </summary>
        public IFingerPrintTypeRepo FingerPrintTypeRepo => _fingerPrintTypeRepo ??= new FingerPrintTypeRepo(_context);
        public IBonusTypeRepo BonusTypeRepo => _bonusTypeRepo ??= new BonusTypeRepo(_context);
        public IBonusesRequestRepo BonusesRequestRepo => _bonusesRequestRepo ??= new BonusesRequestRepo(_context);
        public IBudgetRepo BudgetRepo => _budgetRepo ??= new BudgetRepo(_context);
        public IBasisConfigurationRepo BasisConfigurationRepo => _basisConfigurationRepo ??= new BasisConfigurationRepo(_context);
        public IFinancialPaymentRequestRepo FinancialPaymentRequestRepo => _financialPaymentRequestRepo ??= new FinancialPaymentRequestRepo(_context);
        /// <summary>
        /// FinancialPaymentType and PenaltyType use the generic repository, so they offer only what
        /// IRepository&lt;T&gt; defines.
        /// </summary>
        public IRepository<FinancialPaymentType> FinancialPaymentTypeRepo => _financialPaymentTypeRepo ??= new Repository<FinancialPaymentType>(_context);
        public IRepository<PenaltyType> PenaltyTypeRepo => _penaltyTypeRepo ??= new Repository<PenaltyType>(_context);
        public IIntroductionletterRequestRepo IntroductionletterRequestRepo => _introductionletterRequestRepo ??= new IntroductionletterRequestRepo(_context);
        public ICompensationAllowanceTypeRepo CompensationAllowanceTypeRepo => _compensationAllowanceTypeRepo ??= new CompensationAllowanceTypeRepo(_context);
        /// <summary>
        /// SocialCareType likewise goes through the generic Repository&lt;T&gt;, with its own
        /// cached instance.
        /// </summary>
        public IRepository<SocialCareType> SocialCareTypeRepo => _socialCareTypeRepo ??= new Repository<SocialCareType>(_context);
        public IPromotionRequestRepo PromotionRequestRepo => _promotionRequestRepo ??= new PromotionRequestRepo(_context);
        public IMedicalInsuranceRequestRepo MedicalInsuranceRequestRepo => _medicalInsuranceRequestRepo ??= new MedicalInsuranceRequestRepo(_context);
        public IChangeEmployeeDataRequestRepo ChangeEmployeeDataRequestRepo => _changeEmployeeDataRequestRepo ??= new ChangeEmployeeDataRequestRepo(_context);
        /// <summary>
        /// The dedicated request repositories, down to the air ticket one, are built the same way
        /// and share the context with the rest.
        /// </summary>
        public IAirTicketRequestRepo AirTicketRequestRepo => _airTicketRequestRepo ??= new AirTicketRequestRepo(_context);
    }
}

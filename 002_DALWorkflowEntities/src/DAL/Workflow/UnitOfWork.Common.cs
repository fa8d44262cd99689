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

        public ITimePermissionsTypeRepo TimePermissionsTypeRepo => _timePermissionsTypeRepo ??= new TimePermissionsTypeRepo(_context);
        public IFingerPrintTypeRepo FingerPrintTypeRepo => _fingerPrintTypeRepo ??= new FingerPrintTypeRepo(_context);
        public IBonusTypeRepo BonusTypeRepo => _bonusTypeRepo ??= new BonusTypeRepo(_context);
        public IBonusesRequestRepo BonusesRequestRepo => _bonusesRequestRepo ??= new BonusesRequestRepo(_context);
        public IBudgetRepo BudgetRepo => _budgetRepo ??= new BudgetRepo(_context);
        public IBasisConfigurationRepo BasisConfigurationRepo => _basisConfigurationRepo ??= new BasisConfigurationRepo(_context);
        public IMissionPlaceRepo MissionPlaceRepo => _missionPlaceRepo ??= new MissionPlaceRepo(_context);
    }
}

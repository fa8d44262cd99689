using DAL.Workflow.Entities.General;
using DAL.Workflow.IRepositories;
using DAL.Workflow.Repositories;

namespace DAL.Workflow
{
    public partial interface IUnitOfWork
    {
        IRepository<CircularsDecisionType> CircularsDecisionTypeRepo { get; }
        IRepository<EmployeeRuleFilter> EmployeeRuleFilterRepo { get; }
        IRepository<EmployeeRuleFilterDetail> EmployeeRuleFilterDetailRepo { get; }
    }

    public partial class UnitOfWork
    {
        private IRepository<CircularsDecisionType> _circularsDecisionTypeRepo;
        private IRepository<EmployeeRuleFilter> _employeeRuleFilterRepo;
        private IRepository<EmployeeRuleFilterDetail> _employeeRuleFilterDetailRepo;

        public IRepository<CircularsDecisionType> CircularsDecisionTypeRepo => _circularsDecisionTypeRepo ??= new Repository<CircularsDecisionType>(_context);
        public IRepository<EmployeeRuleFilter> EmployeeRuleFilterRepo => _employeeRuleFilterRepo ??= new Repository<EmployeeRuleFilter>(_context);
        public IRepository<EmployeeRuleFilterDetail> EmployeeRuleFilterDetailRepo => _employeeRuleFilterDetailRepo ??= new Repository<EmployeeRuleFilterDetail>(_context);
    }
}

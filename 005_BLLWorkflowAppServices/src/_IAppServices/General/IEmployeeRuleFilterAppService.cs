/*
 * Adds two members to the rule-filter lookup service: an employee search that returns a string,
 * and a detail save whose id defaults to 0.
 */
using Models.Workflow.General;

namespace BLL.Workflow._IAppServices.General
{
    public interface IEmployeeRuleFilterAppService : ILookupAppService<EmployeeRuleFilterDto>
    {
        string GetEmployeesSearch(EmployeeRuleFilterDto search);
        int SaveEmployeeRuleFilterDetail(EmployeeRuleFilterDetailDto model, int id = 0);
    }
}

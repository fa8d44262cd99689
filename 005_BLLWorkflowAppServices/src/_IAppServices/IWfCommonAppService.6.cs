/*
 * Part of the common workflow service: the employee lookup for the acting user.
 */
using Models.Workflow.BasicData.Dto;
using System.Collections.Generic;

namespace BLL.Workflow._IAppServices
{
    public partial interface IWfCommonAppService
    {
        List<EmployeeLookupDto> GetEmployeesByUserPrivilegeOrFullOption(int actionBy);
    }
}

using Models.Workflow.AdministrativeRequests.Dto;
using System;

namespace BLL.Workflow._IAppServices
{
    public partial interface IWfCommonAppService
    {
        VacationBalanceDto GetEmployeeVacationBalanceForResignation(int employeeCode, DateTime requestDate);
    }
}

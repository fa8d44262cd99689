/*
 * Declares the master-request operations that other request services share. Add and Edit return
 * the stored entity and hand back a list of employees through lstMailAddresses; the
 * pending-request flag defaults to false.
 */
using DAL.Workflow.Entities;
using Models.Workflow;
using SharedKernel.Global.Dto;
using SharedKernel.Global.Log;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BLL.Workflow._IAppServices
{
    public interface IMasterRequestsAppService : ILogData
    {
        WfRequestTypeDto GetRequestTypeById(int id);
        WfMasterRequest Add(WfMasterRequestDto dto, out List<EmployeeDto> lstMailAddresses, bool cantAddOtherReqWhenHavePending = false);
        WfMasterRequest Edit(WfMasterRequestDto dto, out List<EmployeeDto> lstMailAddresses, bool cantAddOtherReqWhenHavePending = false);
        Task Remove(WfMasterRequest entity, int actionBy);
    }
}

using Models.Workflow;
using System.Collections.Generic;

namespace BLL.Workflow._IAppServices
{
    /// <summary>The change-request-signatures listing: a request type's signature chains by their filters.</summary>
    public interface IChangeRequestsSignaturesAppService
    {
        List<ChangeRequestsSignaturesDto> GetRequestSignaturesByRequestType(int? srchRequestTypeCode, int? srchTurn, int? srchUserCode, int? srchEmployeeCode, string srchDepartmentCode, int? srchGeneralTypeCode, bool notActiveEmpsCheckBox, string country);
    }
}

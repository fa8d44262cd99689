/*
 * Contract of a lookup service over AcademicAgencyTypeDto, adding no members.
 */
using Models.Workflow;

namespace BLL.Workflow._IAppServices.Academic
{
    public interface IAcademicAgencyTypeAppService : ILookupAppService<AcademicAgencyTypeDto>
    {
    }
}

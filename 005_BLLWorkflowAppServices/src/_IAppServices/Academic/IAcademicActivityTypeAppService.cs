/*
 * Contract of a lookup service over AcademicActivityTypeDto, adding no members.
 */
using Models.Workflow;

namespace BLL.Workflow._IAppServices.Academic
{
    public interface IAcademicActivityTypeAppService : ILookupAppService<AcademicActivityTypeDto>
    {
    }
}

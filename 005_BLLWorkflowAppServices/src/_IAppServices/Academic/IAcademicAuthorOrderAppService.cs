/*
 * Contract of a lookup service over AcademicAuthorOrderDto, adding no members.
 */
using Models.Workflow;

namespace BLL.Workflow._IAppServices.Academic
{
    public interface IAcademicAuthorOrderAppService : ILookupAppService<AcademicAuthorOrderDto>
    {
    }
}

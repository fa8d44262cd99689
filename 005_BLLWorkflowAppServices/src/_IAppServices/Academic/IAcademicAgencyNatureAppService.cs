/*
 * Contract of a lookup service over AcademicAgencyNatureDto, adding no members.
 */
using Models.Workflow;

namespace BLL.Workflow._IAppServices.Academic
{
    public interface IAcademicAgencyNatureAppService : ILookupAppService<AcademicAgencyNatureDto>
    {
    }
}

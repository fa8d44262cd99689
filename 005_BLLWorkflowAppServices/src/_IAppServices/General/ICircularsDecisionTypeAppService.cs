/*
 * Lookup service for circulars decision types, adding nothing to ILookupAppService.
 */
using Models.Workflow.General;

namespace BLL.Workflow._IAppServices.General
{
    public interface ICircularsDecisionTypeAppService : ILookupAppService<CircularsDecisionTypeDto>
    {
    }
}

/*
 * Adds two list queries to the general-request-type lookup service: request-type tracks and active
 * types.
 */
using System.Collections.Generic;
using Models.Workflow.BasicData.Dto;

namespace BLL.Workflow._IAppServices.BasicData
{
    public interface IGeneralRequestTypeAppService : ILookupAppService<GeneralRequestTypeDto>
    {
        List<GeneralRequestTypeDto> GetRequestTypeTrack();
        List<GeneralRequestTypeDto> GetGeneralRequestTypeActive();
    }
}

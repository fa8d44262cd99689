/*
 * Lookup service for letter authorities, adding nothing to ILookupAppService.
 */
using Models.Workflow.BasicData.Dto;

namespace BLL.Workflow._IAppServices.BasicData
{
    public interface ILetterAuthorityAppService : ILookupAppService<LetterAuthorityDto>
    {
    }
}

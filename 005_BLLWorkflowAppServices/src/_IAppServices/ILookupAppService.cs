using SharedKernel.Global.Dto;
using SharedKernel.Global.Log;
using System.Collections.Generic;

namespace BLL.Workflow._IAppServices
{
    /// <summary>
    /// The calls of a lookup table's controller: list, get, quick search, save (insert when the id
    /// is 0) and remove.
    /// </summary>
    public interface ILookupAppService<TDto> : ILogData
    {
        TDto GetById(int id);
        IList<TDto> GetAll();
        List<TDto> GetAllSearch(QuickSearchDto search);
        int Save(TDto model, int id = 0);
        int Remove(int id);
    }
}

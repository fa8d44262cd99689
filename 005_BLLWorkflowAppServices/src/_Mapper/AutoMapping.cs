using AutoMapper;

namespace BLL.Workflow._Mapper
{
    /// <summary>
    /// The maps between the DAL entities and the DTOs of Models.Workflow.
    /// </summary>
    public class AutoMapping : Profile
    {
        public AutoMapping()
        {
        }
    }
}

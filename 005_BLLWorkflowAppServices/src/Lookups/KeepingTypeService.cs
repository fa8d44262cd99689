/*
 * Makes KeepingType available through the generic lookup service as KeepingTypeDto; the class only
 * chooses the repository.
 */
using AutoMapper;
using BLL.Workflow._IAppServices.BasicData;
using DAL.Workflow;
using DAL.Workflow.Entities.BasicData;
using DAL.Workflow.IRepositories;
using Models.Workflow.BasicData.Dto;

namespace BLL.Workflow.AppServices.BasicData
{
    public class KeepingTypeService : LookupAppService<KeepingType, KeepingTypeDto>, IKeepingTypeService
    {
        public KeepingTypeService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper)
        {
        }

        /// <summary>
        /// Points the inherited lookup operations at the unit of work's keeping-type repository on
        /// every access.
        /// </summary>
        protected override IRepository<KeepingType> Repo => _unitOfWork.KeepingTypeRepo;
    }
}

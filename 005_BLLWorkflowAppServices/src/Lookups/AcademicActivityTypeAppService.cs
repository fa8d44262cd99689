/*
 * Binds the generic lookup service to the Academic_ActivityType entity and its DTO; this class
 * adds nothing beyond choosing the repository.
 */
using AutoMapper;
using BLL.Workflow._IAppServices.Academic;
using DAL.Workflow;
using DAL.Workflow.Entities.Academic;
using DAL.Workflow.IRepositories;
using Models.Workflow;

namespace BLL.Workflow.AppServices.Academic
{
    public class AcademicActivityTypeAppService : LookupAppService<Academic_ActivityType, AcademicActivityTypeDto>, IAcademicActivityTypeAppService
    {
        public AcademicActivityTypeAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper)
        {
        }

        /// <summary>
        /// Points the shared lookup logic at the unit of work's activity-type repository, read anew
        /// on every access.
        /// </summary>
        protected override IRepository<Academic_ActivityType> Repo => _unitOfWork.AcademicActivityTypeRepo;
    }
}

/*
 * Gives Academic_AgencyType the common lookup operations, mapping to AcademicAgencyTypeDto; the
 * only member it supplies is the repository.
 */
using AutoMapper;
using BLL.Workflow._IAppServices.Academic;
using DAL.Workflow;
using DAL.Workflow.Entities.Academic;
using DAL.Workflow.IRepositories;
using Models.Workflow;

namespace BLL.Workflow.AppServices.Academic
{
    public class AcademicAgencyTypeAppService : LookupAppService<Academic_AgencyType, AcademicAgencyTypeDto>, IAcademicAgencyTypeAppService
    {
        public AcademicAgencyTypeAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper)
        {
        }

        /// <summary>
        /// The shared lookup logic reaches agency types through this property, which reads the
        /// repository from the unit of work on each access.
        /// </summary>
        protected override IRepository<Academic_AgencyType> Repo => _unitOfWork.AcademicAgencyTypeRepo;
    }
}

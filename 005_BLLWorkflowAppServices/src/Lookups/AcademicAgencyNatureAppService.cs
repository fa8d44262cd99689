/*
 * Ties LookupAppService to the Academic_AgencyNature entity and AcademicAgencyNatureDto, so agency
 * natures get the common lookup operations unchanged.
 */
using AutoMapper;
using BLL.Workflow._IAppServices.Academic;
using DAL.Workflow;
using DAL.Workflow.Entities.Academic;
using DAL.Workflow.IRepositories;
using Models.Workflow;

namespace BLL.Workflow.AppServices.Academic
{
    public class AcademicAgencyNatureAppService : LookupAppService<Academic_AgencyNature, AcademicAgencyNatureDto>, IAcademicAgencyNatureAppService
    {
        public AcademicAgencyNatureAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper)
        {
        }

        /// <summary>
        /// Overridden so the shared lookup code works on the unit of work's agency-nature
        /// repository.
        /// </summary>
        protected override IRepository<Academic_AgencyNature> Repo => _unitOfWork.AcademicAgencyNatureRepo;
    }
}

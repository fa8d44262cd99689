/*
 * Exposes Academic_AuthorOrder through the generic lookup service as AcademicAuthorOrderDto,
 * adding nothing beyond selecting the repository.
 */
using AutoMapper;
using BLL.Workflow._IAppServices.Academic;
using DAL.Workflow;
using DAL.Workflow.Entities.Academic;
using DAL.Workflow.IRepositories;
using Models.Workflow;

namespace BLL.Workflow.AppServices.Academic
{
    public class AcademicAuthorOrderAppService : LookupAppService<Academic_AuthorOrder, AcademicAuthorOrderDto>, IAcademicAuthorOrderAppService
    {
        public AcademicAuthorOrderAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper)
        {
        }

        /// <summary>
        /// Directs the inherited lookup operations to the unit of work's author-order repository,
        /// looked up on every access.
        /// </summary>
        protected override IRepository<Academic_AuthorOrder> Repo => _unitOfWork.AcademicAuthorOrderRepo;
    }
}

/*
 * Binds LetterAuthority and LetterAuthorityDto to the generic lookup service, which supplies every
 * operation; this class names only the repository.
 */
using AutoMapper;
using BLL.Workflow._IAppServices.BasicData;
using DAL.Workflow;
using DAL.Workflow.Entities.BasicData;
using DAL.Workflow.IRepositories;
using Models.Workflow.BasicData.Dto;

namespace BLL.Workflow.AppServices.BasicData
{
    public class LetterAuthorityAppService : LookupAppService<LetterAuthority, LetterAuthorityDto>, ILetterAuthorityAppService
    {
        public LetterAuthorityAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper)
        {
        }

        /// <summary>
        /// Re-read from the unit of work on each access, this is where the shared lookup logic
        /// finds letter authorities.
        /// </summary>
        protected override IRepository<LetterAuthority> Repo => _unitOfWork.LetterAuthorityRepo;
    }
}

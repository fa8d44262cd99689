/*
 * Gives LetterType the common lookup operations, mapped to letterTypeDto; the only thing it
 * supplies is the repository.
 */
using AutoMapper;
using BLL.Workflow._IAppServices.BasicData;
using DAL.Workflow;
using DAL.Workflow.Entities.BasicData;
using DAL.Workflow.IRepositories;
using Models.Workflow.BasicData.Dto;

namespace BLL.Workflow.AppServices.BasicData
{
    public class LetterTypeAppService : LookupAppService<LetterType, letterTypeDto>, ILetterTypeAppService
    {
        public LetterTypeAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper)
        {
        }

        /// <summary>
        /// Directs the inherited lookup code to the unit of work's letter-type repository, fetched
        /// on every access.
        /// </summary>
        protected override IRepository<LetterType> Repo => _unitOfWork.LetterTypeRepo;
    }
}

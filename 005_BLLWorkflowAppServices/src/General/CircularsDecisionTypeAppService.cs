/*
 * Provides lookup, quick search, save and delete for circulars decision type records, using
 * AutoMapper to convert between stored entities and DTOs and a shared unit of work for data
 * access. The caller sets LogData, and each write copies it onto the unit of work before calling
 * Commit. Save handles both insert and update, and chooses between them by whether a non-zero id
 * is passed.
 */
using AutoMapper;
using BLL.Workflow._IAppServices;
using BLL.Workflow._IAppServices.General;
using DAL.Workflow;
using DAL.Workflow.Entities.General;
using Models.Workflow.BasicData.Resource;
using Models.Workflow.General;
using SharedKernel.Global.Dto;
using DALTATO.ExtensionMethods;
using System.Linq;
using System.Collections.Generic;
using DALTATO.Exceptions;
using SharedKernel.Global.Log;

namespace BLL.Workflow.AppServices.General
{
    public class CircularsDecisionTypeAppService : ICircularsDecisionTypeAppService, ILogData
    {
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _unitOfWork;

        /// <summary>
        /// Set by the caller before Save or Remove. Each of those writes hands this value to the
        /// unit of work, so it should be set before a write runs.
        /// </summary>
        public LogData LogData { get; set; }


        public CircularsDecisionTypeAppService(IUnitOfWork unitOfWork, IMapper mapper)
        {
            _unitOfWork = unitOfWork;
            _mapper = mapper;
        }
        public CircularsDecisionTypeDto GetById(int id)
        {
            CircularsDecisionType Obj = _unitOfWork.CircularsDecisionTypeRepo.GetById(id);
            return _mapper.Map<CircularsDecisionTypeDto>(Obj);
        }
        public IList<CircularsDecisionTypeDto> GetAll()
        {
            List<CircularsDecisionType> List = _unitOfWork.CircularsDecisionTypeRepo.GetAll().ToList();
            return _mapper.Map<IList<CircularsDecisionTypeDto>>(List);

        }
        /// <summary>
        /// The query is narrowed only when quick search is on and the text is non-empty. It then
        /// keeps rows whose Arabic_Name or Name contains the text. In every other case, all rows
        /// are mapped and returned.
        /// </summary>
        public List<CircularsDecisionTypeDto> GetAllSearch(QuickSearchDto search)
        {
            var query = _unitOfWork.CircularsDecisionTypeRepo.GetAll();
            // search
            if (search.IsQuickSearch && !string.IsNullOrEmpty(search.SrchQuickSearch))
            {
                query = query.WhereIf(search.IsQuickSearch && !string.IsNullOrEmpty(search.SrchQuickSearch),
                        p => p.Arabic_Name.Contains(search.SrchQuickSearch) || p.Name.Contains(search.SrchQuickSearch)).AsQueryable();
            }

            var list = query;


            return _mapper.Map<List<CircularsDecisionTypeDto>>(list);
        }
        /// <summary>
        /// An id of 0 adds the mapped entity as a new row. Any other id is forced onto the entity
        /// as its key, and the entity is edited, replacing whatever key the model carried.
        /// </summary>
        public int Save(CircularsDecisionTypeDto model, int id = 0)
        {

            _unitOfWork.LogData = LogData;
            var item = _mapper.Map<CircularsDecisionTypeDto, CircularsDecisionType>(model);
            if (id == 0)
            {
                _unitOfWork.CircularsDecisionTypeRepo.Add(item);

            }
            else
            {
                item.CircularsDecisionTypeCode = id;
                _unitOfWork.CircularsDecisionTypeRepo.Edit(item);
            }

            var count = _unitOfWork.Commit();
            // The key is read from the entity only after Commit, so the caller's model carries the
            // code of the saved row. The return value is the count reported by Commit.
            model.CircularsDecisionTypeCode = item.CircularsDecisionTypeCode;
            return count;

        }
        public int Remove(int id)
        {
            _unitOfWork.LogData = LogData;

            // The row is loaded first so that a missing id raises a CustomException with the
            // resource message instead of reaching the repository's Remove.
            var dataFromRepo = _unitOfWork.CircularsDecisionTypeRepo.GetById(id);
            if (dataFromRepo == null)
                throw new CustomException(BasicDataRes.NotExistdata);

            _unitOfWork.CircularsDecisionTypeRepo.Remove(dataFromRepo);
            return _unitOfWork.Commit();


        }
    }
}

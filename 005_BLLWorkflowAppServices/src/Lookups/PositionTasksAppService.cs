/*
 * Manages position task rows through the unit of work's PositionTasksRepo: filtered paged lists,
 * lists by position, single add, edit and remove, and a bulk add of uploaded rows. Reads map
 * entities to PositionTasksDto. Add and Edit commit and then read the row back through GetById, so
 * the caller receives what was stored, including a code filled in on add.
 */
using AutoMapper;
using BLL.Workflow._IAppServices.AttendanceRequests;
using DAL.Workflow;
using DAL.Workflow.Entities.AttendanceRequests;
using DALTATO.Exceptions;
using DALTATO.ExtensionMethods;
using DALTATO.ExtensionMethods.Paging;
using Microsoft.EntityFrameworkCore;
using Models.Workflow.AttendanceRequests.Dto;
using Models.Workflow.BasicData.Resource;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace BLL.Workflow.AppServices.AttendanceRequests
{
    /// <summary>
    /// The tasks of each position, kept one by one or loaded as a list from an uploaded file.
    /// </summary>
    public class PositionTasksAppService : IPositionTaskAppService
    {
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _unitOfWork;

        public PositionTasksAppService(IUnitOfWork unitOfWork, IMapper mapper)
        {
            _unitOfWork = unitOfWork;
            _mapper = mapper;
        }

        public async Task<PagingResult<PositionTasksDto>> GetAll(PositionTaskSerchDto search)
        {
            // Both filters are optional. An empty PositionCode, or a quick search without text,
            // leaves that side of the query unfiltered.
            var query = _unitOfWork.PositionTasksRepo.GetAll()
                .WhereIf(!string.IsNullOrEmpty(search.PositionCode), p => p.PositionCode == search.PositionCode)
                .WhereIf(search.IsQuickSearch && !string.IsNullOrEmpty(search.SrchQuickSearch),
                    p => p.Arabic_Name.Contains(search.SrchQuickSearch) || p.Name.Contains(search.SrchQuickSearch));
            // The whole filtered set is loaded and mapped before ToPagingResult takes the page
            // from the list, so ordering by code decides which rows each page holds.
            var list = await query.OrderBy(p => p.PositionTasksCode).ToListAsync();
            return _mapper.Map<List<PositionTasksDto>>(list).ToPagingResult(search.PagingRequest);
        }

        public async Task<List<PositionTasksDto>> GetAllList()
        {
            return _mapper.Map<List<PositionTasksDto>>(await _unitOfWork.PositionTasksRepo.GetAll().ToListAsync());
        }

        public async Task<PositionTasksDto> GetById(int id)
        {
            // Uses an EF query on PositionTasksCode rather than the repository's GetById, so the
            // lookup can be awaited.
            return _mapper.Map<PositionTasksDto>(await _unitOfWork.PositionTasksRepo.GetAll().FirstOrDefaultAsync(p => p.PositionTasksCode == id));
        }

        public async Task<PositionTasksDto> Edit(PositionTasksDto model, int id)
        {
            var item = _mapper.Map<PositionTasks>(model);
            // The id argument overrides any code carried in the DTO, so the row edited is the one
            // named by id.
            item.PositionTasksCode = id;
            _unitOfWork.PositionTasksRepo.Edit(item);
            _unitOfWork.Commit();
            return await GetById(id);
        }

        public async Task<PositionTasksDto> Add(PositionTasksDto model)
        {
            var item = _mapper.Map<PositionTasks>(model);
            _unitOfWork.PositionTasksRepo.Add(item);
            _unitOfWork.Commit();
            // Reads back by the code the commit filled in on the added entity.
            return await GetById(item.PositionTasksCode);
        }

        public Task Remove(int id)
        {
            // A missing row raises CustomException with the not-exist message before Remove is
            // reached.
            var item = _unitOfWork.PositionTasksRepo.GetById(id) ?? throw new CustomException(BasicDataRes.NotExistdata);
            _unitOfWork.PositionTasksRepo.Remove(item);
            _unitOfWork.Commit();
            return Task.CompletedTask;
        }

        public async Task<List<PositionTasksDto>> GetAllByPosition(string positionCode)
        {
            return _mapper.Map<List<PositionTasksDto>>(await _unitOfWork.PositionTasksRepo.GetAll().Where(p => p.PositionCode == positionCode).ToListAsync());
        }

        /// <summary>
        /// Adds the rows read from an uploaded file; returns how many were saved.
        /// </summary>
        public int SaveListDataFromUploadFile(List<PositionTasksDto> models)
        {
            // Every row is staged before a single Commit call, and the method returns whatever
            // that commit reports.
            foreach (var item in _mapper.Map<List<PositionTasks>>(models))
                _unitOfWork.PositionTasksRepo.Add(item);
            return _unitOfWork.Commit();
        }
    }
}

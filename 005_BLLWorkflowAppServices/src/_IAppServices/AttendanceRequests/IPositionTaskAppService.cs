/*
 * Declares position-task maintenance: paged and full listings, reads by id or position code, add
 * and edit that hand back the saved DTO, removal, and a bulk save of rows from an uploaded file
 * that returns an int.
 */
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow.AttendanceRequests.Dto;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BLL.Workflow._IAppServices.AttendanceRequests
{
    public interface IPositionTaskAppService
    {
        Task<PagingResult<PositionTasksDto>> GetAll(PositionTaskSerchDto search);
        Task<List<PositionTasksDto>> GetAllList();
        Task<PositionTasksDto> GetById(int id);
        Task<PositionTasksDto> Edit(PositionTasksDto model, int id);
        Task<PositionTasksDto> Add(PositionTasksDto model);
        Task Remove(int id);
        Task<List<PositionTasksDto>> GetAllByPosition(string positionCode);
        int SaveListDataFromUploadFile(List<PositionTasksDto> models);
    }
}

/*
 * Declares finger-print in/out project handling: a paged list of employee finger-area points from
 * a RequestSearchModel, saves of in and out records for the acting user, and get and remove by id.
 */
using DAL.Workflow.Models;
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using SharedKernel.Global.Log;

namespace BLL.Workflow._IAppServices
{
    public interface IFingerPrintInOutProjectAppService : ILogData
    {
        PagingResult<EmployeeFingerAreaPointDto> GetFingerPrintInOutProject(RequestSearchModel search);
        int SaveFingerPrintInProject(FingerPrintInProjectDto model, int actionBy);
        FingerPrintInProjectDto GetById(int id);
        int Remove(int id);
        int SaveFingerPrintOutProject(FingerPrintOutProjectDto model, int actionBy);
    }
}

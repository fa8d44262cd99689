/*
 * Declares finger-area project maintenance in the shape of ILookupAppService, except that GetAll
 * takes an optional area code and search takes its own model. Two uploads take a file's raw bytes
 * together with the acting user and date, and return an int.
 */
using DAL.Workflow.Models;
using Models.Workflow.General;
using SharedKernel.Global.Log;
using System;
using System.Collections.Generic;

namespace BLL.Workflow._IAppServices.General
{
    public interface IFingerAreaProjectAppService : ILogData
    {
        FingerAreaProjectFAPDto GetById(int id);
        IList<FingerAreaProjectFAPDto> GetAll(int fingerAreaCode = 0);
        List<FingerAreaProjectFAPDto> GetAllSearch(FingerAreaProjectsSerchModel search);
        int Save(FingerAreaProjectFAPDto model, int id = 0);
        int UploadProjectFile(byte[] bytes, int actionBy, DateTime actionDate);
        int UploadProjectUnitFile(byte[] bytes, int actionBy, DateTime actionDate);
        int Remove(int id);
    }
}

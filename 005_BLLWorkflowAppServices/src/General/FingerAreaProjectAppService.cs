/*
 * Manages finger-area project records: reads them as DTOs, saves or removes single projects, and
 * bulk-imports projects or project units from the first worksheet of an Excel upload. Every write
 * goes through the shared unit of work, and nothing is stored until its single Commit call, whose
 * result each write method returns. Single saves and removals first copy this service's LogData
 * onto the unit of work. Each upload validates every row before anything is mapped or added, so
 * one bad row aborts the whole file and nothing is stored.
 */
using AutoMapper;
using BLL.Workflow._IAppServices;
using BLL.Workflow._IAppServices.General;
using DAL.Workflow;
using DAL.Workflow.Entities.General;
using DAL.Workflow.Models;
using Models.Workflow;
using Models.Workflow.BasicData.Resource;
using Models.Workflow.General;
using Models.Workflow.Resource;
using OfficeOpenXml;
using DALTATO.Exceptions;
using SharedKernel.Global.Dto;
using SharedKernel.Global.Log;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace BLL.Workflow.AppServices.General
{
    public class FingerAreaProjectAppService : IFingerAreaProjectAppService, ILogData
    {
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _unitOfWork;

        /// <summary>
        /// Set by the caller; Save and Remove hand it to the unit of work before committing.
        /// </summary>
        public LogData LogData { get; set; }


        public FingerAreaProjectAppService(IUnitOfWork unitOfWork, IMapper mapper)
        {
            _unitOfWork = unitOfWork;
            _mapper = mapper;
        }
        public FingerAreaProjectFAPDto GetById(int id)
        {
            FingerAreaProject Obj = _unitOfWork.FingerAreaProjectRepo.GetById(id);
            return _mapper.Map<FingerAreaProjectFAPDto>(Obj);
        }
        public IList<FingerAreaProjectFAPDto> GetAll(int fingerAreaCode = 0)
        {

            // Builds display names by appending the project code, so ArabicName "X" with
            // ProjectCode "P1" becomes "X-P1". Only the key and the two names are filled; other
            // DTO fields keep their defaults.
            return _unitOfWork.FingerAreaProjectRepo.GetAll(fingerAreaCode)
                .Select(x => new FingerAreaProjectFAPDto
                {
                    FingerAreaProjectsCode = x.FingerAreaProjectsCode,
                    ArabicName = x.ArabicName + "-" + x.ProjectCode,
                    Name = x.Name + "-" + x.ProjectCode,
                })
                .ToList();
        }
        public List<FingerAreaProjectFAPDto> GetAllSearch(FingerAreaProjectsSerchModel search)
        {
            var list = _unitOfWork.FingerAreaProjectRepo.GetAll(search);
            return _mapper.Map<List<FingerAreaProjectFAPDto>>(list);
        }
        public int Save(FingerAreaProjectFAPDto model, int id = 0)
        {

            // Must run before Commit so the commit sees the current LogData.
            _unitOfWork.LogData = LogData;
           
            var item = _mapper.Map<FingerAreaProject>(model);
            // The key is set before the checks so the repository checks receive the key of the
            // record being saved; 0 marks a new record.
            item.FingerAreaProjectsCode = id;

            // The code-uniqueness check runs first, so a record breaking both rules reports the
            // duplicate project code.
            if (_unitOfWork.FingerAreaProjectRepo.IsProjectCodeExist(item))
                throw new CustomException(WorkflowCommonRes.ProjectCodeAlreadyExist);

            if (_unitOfWork.FingerAreaProjectRepo.CheckUsedCostCenterInAnotherProject(item))
                throw new CustomException(WorkflowCommonRes.MsgCantUsedCostCenterInAnotherProject);

            if (id == 0)
            {
                _unitOfWork.FingerAreaProjectRepo.Add(item);

            }
            else
            {
                _unitOfWork.FingerAreaProjectRepo.Edit(item);
            }

            // After Commit, the key on the entity is copied back into the caller's model, so
            // callers adding a record can read its key.
            var count = _unitOfWork.Commit();
            model.FingerAreaProjectsCode = item.FingerAreaProjectsCode;
            return count;

        }

        public int UploadProjectFile(byte[] bytes, int actionBy, DateTime actionDate)
        {
            // EPPlus needs a license context set before an ExcelPackage is created.
            ExcelPackage.LicenseContext = LicenseContext.Commercial;

            using (var package = new ExcelPackage(new MemoryStream(bytes)))
            {
                ExcelWorksheet worksheet = package.Workbook.Worksheets[0];
                var excelDataList = new List<FingerAreaProjectFAPDto>();

                // Fills excelDataList row by row and throws CustomException on the first invalid
                // row. Because of this, the Add and Commit below run only for a fully valid file.
                ValidateProjectsUploadFile(worksheet, excelDataList, actionBy, actionDate);
                var FingerAreaProjectList = _mapper.Map<List<FingerAreaProject>>(excelDataList);

                _unitOfWork.FingerAreaProjectRepo.Add(FingerAreaProjectList);
                return _unitOfWork.Commit();
            }
        }
        /// <summary>
        /// Reads the worksheet from row 2 onward, so row 1 is treated as a header. Columns are
        /// Arabic name, name, cost center code and project code, in that order. Every row is
        /// stamped with the same creator and date and is marked active.
        /// </summary>
        private void ValidateProjectsUploadFile(ExcelWorksheet worksheet, List<FingerAreaProjectFAPDto> excelDataList, int actionBy, DateTime actionDate)
        {
            // Loads the cost center codes once per upload, so each row is checked against this
            // in-memory list instead of querying again.
            var costCenters = _unitOfWork.WfCommenRepo.GetCostCenterQueryable().Select(x => x.CostCenter1).ToList();
            for (int row = 2; row <= worksheet.Dimension.End.Row; row++)
            {
                string arabicName = worksheet.Cells[row, 1].Text;
                string name = worksheet.Cells[row, 2].Text;
                string costCenterCode = worksheet.Cells[row, 3].Text;
                string projectCode = worksheet.Cells[row, 4].Text;

                var excelData = new FingerAreaProjectFAPDto()
                {
                    ArabicName = arabicName,
                    Name = name,
                    ProjectCode = projectCode,
                    CostCenterCode = costCenterCode,
                    Audit = new CreateModifyDto()
                    {
                        CreatedBy = actionBy,
                        CreationDate = actionDate
                    },
                    IsActive = true
                };
                ValidateProjectsData(excelData, costCenters);
                // Catches a project code repeated inside the file itself. ValidateProjectsData
                // only compares against stored records, which do not yet include earlier rows of
                // this file.
                if (excelDataList.Any(x => x.ProjectCode == projectCode))
                    throw new CustomException(WorkflowCommonRes.ProjectCodeAlreadyExist + " (" + projectCode + ") ");

                excelDataList.Add(excelData);
            }
        }
        /// <summary>
        /// The checks run in a fixed order, and the first failure throws: name, Arabic name,
        /// project code, cost center code, then whether the cost center is in the loaded list
        /// (exact string match), then whether the project code is already stored.
        /// </summary>
        private void ValidateProjectsData(FingerAreaProjectFAPDto excelData, List<string> costCenters)
        {

            if (string.IsNullOrEmpty(excelData.Name))
                throw new CustomException(WorkflowCommonRes.NameRequired);

            if (string.IsNullOrEmpty(excelData.ArabicName))
                throw new CustomException(WorkflowCommonRes.Arabic_NameRequired);

            if (string.IsNullOrEmpty(excelData.ProjectCode))
                throw new CustomException(WorkflowCommonRes.ProjectCodeRequired);

            if (string.IsNullOrEmpty(excelData.CostCenterCode))
                throw new CustomException(WorkflowCommonRes.CostCenterRequired);

            if (!string.IsNullOrEmpty(excelData.CostCenterCode) && !costCenters.Any(x => x == excelData.CostCenterCode))
                throw new CustomException(string.Format(WorkflowCommonRes.MsgCostCenterNotExists, excelData.CostCenterCode));

            // Maps to the entity because the repository check takes an entity. The mapped item has
            // key 0, the same as a new record in Save.
            var item = _mapper.Map<FingerAreaProject>(excelData);
            if (_unitOfWork.FingerAreaProjectRepo.IsProjectCodeExist(item))
                throw new CustomException(WorkflowCommonRes.ProjectCodeAlreadyExist + " (" + excelData.ProjectCode + ") ");

        }


        public int UploadProjectUnitFile(byte[] bytes, int actionBy, DateTime actionDate)
        {
            ExcelPackage.LicenseContext = LicenseContext.Commercial;

            using (var package = new ExcelPackage(new MemoryStream(bytes)))
            {
                ExcelWorksheet worksheet = package.Workbook.Worksheets[0];
                var excelDataList = new List<FingerAreaUnitFAPDto>();

                // Same all-or-nothing flow as the project upload. The unit entities are added
                // through the project repository's Add overload.
                ValidateProjectUnitFile(worksheet, excelDataList, actionBy, actionDate);

                var FingerAreaUnitList = _mapper.Map<List<FingerAreaUnit>>(excelDataList);

                _unitOfWork.FingerAreaProjectRepo.Add(FingerAreaUnitList);
                return _unitOfWork.Commit();


            }
        }
        /// <summary>
        /// Columns are project code, unit code and unit number, and row 1 is skipped. Each row's
        /// project code must match an existing project, and that project's key becomes the unit's
        /// parent key. The method returns true only when every row passes, since any failure throws
        /// instead.
        /// </summary>
        private bool ValidateProjectUnitFile(ExcelWorksheet worksheet, List<FingerAreaUnitFAPDto> excelDataList, int actionBy, DateTime actionDate)
        {
            // All projects are loaded once, so every row resolves its project code in memory.
            var fingerAreaProjects = _unitOfWork.FingerAreaProjectRepo.GetAll(fingerAreaCode: 0);

            for (int row = 2; row <= worksheet.Dimension.End.Row; row++)
            {
                string projectCode = worksheet.Cells[row, 1].Text;
                string unitCode = worksheet.Cells[row, 2].Text;
                string unitNumber = worksheet.Cells[row, 3].Text;
                if (string.IsNullOrEmpty(projectCode))
                    throw new CustomException(WorkflowCommonRes.ProjectCodeRequired);

                //GetFingerAreaProjectCodeByProjectCode
                var fingerAreaProject = fingerAreaProjects.FirstOrDefault(x => x.ProjectCode == projectCode);
                if (fingerAreaProject == null)
                    throw new CustomException(string.Format(WorkflowCommonRes.ProjectCodeNotFoundFingerAreaProjectMsg, projectCode));

                var excelData = new FingerAreaUnitFAPDto()
                {
                    FingerAreaProjectCode = fingerAreaProject.FingerAreaProjectsCode,
                    UnitCode = unitCode,
                    UnitNumber = unitNumber,
                    Audit = new CreateModifyDto()
                    {
                        CreatedBy = actionBy,
                        CreationDate = actionDate
                    }
                };
                IsValidatDataProjectUnitFile(excelData, projectCode);
                excelDataList.Add(excelData);
            }
            return true;
        }
        /// <summary>
        /// Requires a unit number and rejects a unit that the repository reports as already
        /// existing. The error message shows the project code, not the unit code.
        /// </summary>
        private void IsValidatDataProjectUnitFile(FingerAreaUnitFAPDto excelData, string projectCode)
        {
            if (string.IsNullOrEmpty(excelData.UnitNumber))
                throw new CustomException(WorkflowCommonRes.UnitNumberRequired);

            var item = _mapper.Map<FingerAreaUnit>(excelData);
            if (_unitOfWork.FingerAreaProjectRepo.IsFingerAreaUnitsCodeExist(item))
                throw new CustomException(WorkflowCommonRes.ProjectUnitsAlreadyExistMsg + " (" + projectCode + ") ");

        }

        public int Remove(int id)
        {
            _unitOfWork.LogData = LogData;

            // A missing id throws CustomException before anything is removed or committed.
            var dataFromRepo = _unitOfWork.FingerAreaProjectRepo.GetById(id) ?? throw new CustomException(BasicDataRes.NotExistdata);

            _unitOfWork.FingerAreaProjectRepo.Remove(dataFromRepo);
            return _unitOfWork.Commit();


        }


    }
}

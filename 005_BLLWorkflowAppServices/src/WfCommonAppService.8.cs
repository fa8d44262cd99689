/*
 * Supplies lookup lists and reference data for workflow screens: user types for notifications, the
 * hours of a day, sections, departments, divisions, contracts, salary bands, mission places and
 * position budget figures. Most of these query a repository on _unitOfWork and project the rows
 * into DTOs; others hand back static lists from LookupResources. It also reads request and archive
 * attachments and returns their bytes as base64 text. A config parameter decides whether
 * attachments come from Azure storage or local disk. The private attachment readers catch any
 * exception and return an empty string instead.
 */
using DAL.Workflow.Entities.AttendanceRequests;
namespace BLL.Workflow.AppServices
{
    using AutoMapper;
    using BLL.Workflow._IAppServices;
    using DAL.Workflow;
    using DAL.Workflow.Entities;
    using DAL.Workflow.Entities.BasicData;
    using Helper;
    using Models.Workflow;
    using Models.Workflow.BasicData.Dto;
    using SharedKernel.Global.Dto;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Threading.Tasks;

    public partial class WfCommonAppService : WFCommonRequestFunctions, IWfCommonAppService
    {
        #region Methods
        public List<UserTypeDto> GetUserTypesNotification()
        {
            // Nine user-type codes are passed to the repository, so only these roles are offered
            // as notification targets; adding a role here is the way to make it selectable.
            int[] userTypeCodes = {
                  (int)SystemUser.SectionManager, (int)SystemUser.DepratmentManager, (int)SystemUser.SectionSecretary
                , (int)SystemUser.DepartmentSecretary, (int)SystemUser.Employee, (int)SystemUser.Finance, (int)SystemUser.Comptroller
                , (int)SystemUser.General_Manager, (int)SystemUser.SectionDelegate
            };
            // Copies four fields per user type, including HaveEmployee, into a new DTO and
            // materializes the list.
            return _unitOfWork.WfCommenRepo.GetUserTypesNotification(userTypeCodes)
                .Select(p => new UserTypeDto
                {
                    UserTypeCode = p.UserTypeCode,
                    Name = p.Name,
                    ArabicName = p.ArabicName,
                    HaveEmployee = p.HaveEmployee
                }).ToList();
        }

        public List<LookupDto> GetHoursDay()
        {
            var hours = new List<LookupDto>();
            // Produces 24 entries whose code is the hour and whose name is the same number as
            // text, e.g. code 9 with name "9", ending at 23.
            for (var i = 0; i < 24; i++)
            {
                var item = new LookupDto
                {
                    LookupCode = i,
                    LookupName = i.ToString()
                };
                hours.Add(item);
            }

            return hours;
        }

        public List<LookupDto> GetBandSystemEffect()
        {
            // Returned directly from the static LookupResources helper; the methods below that
            // call LookupResources follow the same pattern.
            return LookupResources.GetBandSystemEffect();
        }

        public List<LookupDataStrDto> GetSection()
        {
            // Closed sections are excluded, and the query already projects to LookupDataStrDto;
            // the mapper call then runs it and turns it into a List of that same type.
            var sections = _unitOfWork.WfCommenRepo
                .GetSection().Where(x => x.Closed == false).Select(x => new LookupDataStrDto
                {
                    LookUpCodeStr = x.SectionCode,
                    Arabic_Name = x.ArabicName,
                    Name = x.Name
                });
            return _mapper.Map<List<LookupDataStrDto>>(sections);
        }

        public BudgetDto GetPostionBudgetDetails(string positionCode, string sectionCode)
        {
            // If either code is null or empty, an empty BudgetDto is returned without querying the
            // budget repository.
            if (string.IsNullOrEmpty(sectionCode) || string.IsNullOrEmpty(positionCode))
            {
                return new BudgetDto();
            }
            var budgete = _unitOfWork.BudgetRepo.GetBudgetBySectionAndPosition(sectionCode, positionCode);
            // Vacancies are the budgeted count minus the actual count, e.g. Budget1 10 and Actual
            // 7 give 3.
            var vacanciesCount = budgete.Budget1 - budgete.Actual;
            return new BudgetDto()
            {
                Budget1 = budgete.Budget1,
                Actual = budgete.Actual,
                VacanciesCount = vacanciesCount
            };
        }

        public BudgetDto GetBranchPostionBudgetDetails(int branchId, string sectionCentralCode, string positionCentralCode)
        {
            if (string.IsNullOrEmpty(sectionCentralCode) || string.IsNullOrEmpty(positionCentralCode))
            {
                return new BudgetDto();
            }
            // Same calculation as the position budget above, but looked up per branch using
            // central section and position codes.
            var budgete = _unitOfWork.BudgetRepo.GetBranchBudgetBySectionAndPosition(branchId, sectionCentralCode, positionCentralCode);
            var vacanciesCount = budgete.Budget1 - budgete.Actual;
            return new BudgetDto()
            {
                Budget1 = budgete.Budget1,
                Actual = budgete.Actual,
                VacanciesCount = vacanciesCount
            };
        }

        public async Task<string> GetRequstFile(double requstCode, string fileName, int requestTypeCode, int stepNumber)
        {
            var filesAsBase64 = "";
            // The stored config text is converted with Convert.ToBoolean, so "true" selects Azure;
            // a null value reads as false and selects local storage.
            var isWorkFlowFileStoredInAzure = Convert.ToBoolean(_unitOfWork.ConfigParametersRepo
                .GetConfigParameterValueByKey(ConfigParametersKeys.WFWorkedAzure.ToString()));

            if (isWorkFlowFileStoredInAzure)
            {
                // The Azure lookup does not use stepNumber; only the local path distinguishes
                // signature steps.
                filesAsBase64 = await GetAttachmentAzure(requstCode, fileName, requestTypeCode);
            }
            else
            {
                // Local storage uses stepNumber to choose between the request attachment folder
                // and a step signature folder.
                filesAsBase64 = GetAttachmentNotAzure(requstCode, fileName, requestTypeCode, stepNumber);
            }

            return filesAsBase64;
        }

        public string GetAttachmentFile(int fileCode, string fileName, int systemMenuCode)
        {

            string requestTypeCode = string.Empty;

            // The menu code picks the subfolder; any code other than these two leaves the
            // subfolder empty.
            if (systemMenuCode == (int)SystemMenu.CircularsDecision)
            {
                requestTypeCode = "General/CircularsDecision";
            }
            else if (systemMenuCode == (int)SystemMenu.EmployeeArchieve)
            {
                requestTypeCode = "ArchiveEmployee";
            }
            // fileCode is padded to seven digits, e.g. 42 under CircularsDecision gives
            // BranchFolder + "/General/CircularsDecision/0000042".
            string folderName = DAL.Workflow.ApplicationContext.AppConfiguration.BranchFolder + "/" + requestTypeCode + "/" + fileCode.ToString("0000000");
            // The extension is dropped before reading, so "memo.pdf" is read as a file named
            // "memo" in that folder.
            string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(fileName);
            string filesAsBase64 = string.Empty;
            string filePath = Path.Combine(folderName, fileNameWithoutExtension);
            LocalStorageManagement localStorage = new LocalStorageManagement();
            var fileBytes = localStorage.ReadFile(filePath);
            // When ReadFile returns null, the result stays the empty string.
            if (fileBytes != null)
            {
                filesAsBase64 = Convert.ToBase64String(fileBytes, 0, fileBytes.Length);
            }
            return filesAsBase64;

        }

        private async Task<string> GetAttachmentAzure(double requstCode, string fileName, int requestTypeCode)
        {
            try
            {
                // A null WorkFlowFolder becomes an empty parent path.
                var parent = DAL.Workflow.ApplicationContext.AppConfiguration.WorkFlowFolder ?? "";
                // The double request code is formatted with seven zero-padded integer digits, e.g.
                // 1234 becomes "0001234".
                var folder = requstCode.ToString("0000000");
                // The request type is padded to three digits, e.g. 5 becomes "005", and together
                // with parent and folder it locates the blob.
                AzureStorageManagement azureStorage = new AzureStorageManagement(AzureServicePlanEnum.Plan1, parent, folder, requestTypeCode.ToString("000"));
                var fileBytes = await azureStorage.ReadFile(fileName);
                // Any failure, including a missing blob, is caught below and turns into an empty
                // string.
                return Convert.ToBase64String(fileBytes, 0, fileBytes.Length); ;
            }
            catch (Exception)
            {
                //If file does not exist then return empty string.
                return string.Empty;
            }
        }

        private string GetAttachmentNotAzure(double requstCode, string fileName, int requestTypeCode, int stepNumber)
        {
            try
            {
                string filesAsBase64 = null;

                LocalStorageManagement localStorage = new LocalStorageManagement();
                string rootDirectory = string.Empty;

                // Step 0 means the request's own attachments; any other step number reads from
                // that step's signature folder.
                if (stepNumber == 0)
                {
                    rootDirectory = localStorage.GetWorkFlowPathAttachment(requstCode, (RequestType)requestTypeCode);
                }
                else
                {
                    rootDirectory = localStorage.GetWorkFlowSignaturePathAttachment(requstCode, (RequestType)requestTypeCode, stepNumber);
                }

                // An empty root falls back to the current directory, and both paths are fully
                // resolved so that ".." segments are collapsed before comparing.
                var basePath = Path.GetFullPath(string.IsNullOrEmpty(rootDirectory) ? "." : rootDirectory);
                var filePath = Path.GetFullPath(System.IO.Path.Combine(basePath, fileName));
                // The base gets exactly one trailing separator so a sibling folder whose name
                // starts with the same text, e.g. "files2" beside "files", does not pass the
                // prefix test.
                var basePrefix = basePath.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                // A fileName that resolves outside the base folder, such as "../other.txt", yields
                // an empty string and nothing is read.
                if (!filePath.StartsWith(basePrefix, StringComparison.OrdinalIgnoreCase))
                {
                    return string.Empty;
                }
                var fileBytes = localStorage.ReadFile(filePath);
                // If ReadFile returns null, filesAsBase64 keeps its initial null, so this path
                // returns null rather than an empty string.
                if (fileBytes != null)
                {
                    filesAsBase64 = Convert.ToBase64String(fileBytes, 0, fileBytes.Length);
                }
                return filesAsBase64;
            }
            catch (Exception)
            {
                //If file does not exist then return empty string.
                return string.Empty;
            }
        }

        public List<LookupDto> GetFinancialPaymentTypeRelatedLookup()
        {
            return LookupResources.GetFinancialPaymentTypeRelatedLookup();
        }

        public List<LookupDto> GetCostCenterRelated()
        {
            return LookupResources.GetCostCenterRelated();
        }

        public List<LookupDto> GetRelatedRequest()
        {
            return LookupResources.GetRelatedRequest();
        }

        public List<LookupDto> GetMaxRequestCountType()
        {
            return LookupResources.GetMaxRequestCountType();
        }

        public List<LookupDto> GetScholarshipFor()
        {
            return LookupResources.GetScholarshipFor();
        }

        /// <summary>
        /// Does not filter out closed sections; Name and Arabic_Name are prefixed with the code,
        /// e.g. "S01 - Sales", and DivisionCode comes through the department navigation and is null
        /// when that navigation is null.
        /// </summary>
        public List<SharedKernel.Global.Dto.SectionDto> GetSectionByCode(string sectionCode)
        {
            return _unitOfWork.WfCommenRepo
                .GetSectionUsersByCode(sectionCode).Select(
                s => new SharedKernel.Global.Dto.SectionDto
                {
                    SectionCode = s.SectionCode,
                    Name = s.SectionCode + " - " + s.Name,
                    Arabic_Name = s.SectionCode + " - " + s.ArabicName,
                    DepartmentCode = s.DepartmentCode,
                    DivisionCode = s.DepartmentCodeNavigation?.DivisionCode,
                    ManagerCode = s.ManagerCode
                }).ToList();
        }

        public List<SectionDto> GetFilterAllSections(string filter = "")
        {
            // An empty filter returns all open sections; otherwise the filter is matched
            // case-insensitively as a substring of "code - name" in either language, so "s01 - sa"
            // matches "S01 - Sales".
            return _unitOfWork.WfCommenRepo
                .GetSection().Where(p => p.Closed == false && (string.IsNullOrEmpty(filter) ||
                       (p.SectionCode + " - " + p.ArabicName).ToLower().Contains(filter.ToLower()) ||
                         (p.SectionCode + " - " + p.Name).ToLower().Contains(filter.ToLower())))

                .Select(
                s => new SectionDto
                {
                    SectionCode = s.SectionCode,
                    Name = s.SectionCode + " - " + s.Name,
                    Arabic_Name = s.SectionCode + " - " + s.ArabicName,
                    DepartmentCode = s.DepartmentCode
                }).ToList();
        }

        /// <summary>
        /// GetDepartmentByCode
        /// </summary>
        /// <param name="departmentCode">departmentCode</param>
        public List<DepartmentDto> GetDepartmentByCode(string departmentCode)
        {
            // Returns open departments whose code equals departmentCode exactly; unlike the filter
            // variant, names are not prefixed with the code and ManagerCode is included.
            return _unitOfWork.WfCommenRepo
                .GetAllDepartmentsAsQueryable().Where(p => p.Closed == false && p.DepartmentCode == departmentCode)
                .Where(p => string.IsNullOrEmpty(departmentCode) || p.DepartmentCode == departmentCode)

                .Select(
                s => new DepartmentDto
                {
                    DepartmentCode = s.DepartmentCode,
                    Name = s.Name,
                    Arabic_Name = s.ArabicName,
                    DivisionCode = s.DivisionCode,
                    ManagerCode = s.ManagerCode
                }).ToList();
        }



        /// <summary>
        /// GetFilterAllDepartments
        /// </summary>
        /// <param name="filter">filter</param>
        public List<DepartmentDto> GetFilterAllDepartments(string filter = "")
        {
            // Unlike the section filter, closed departments are not excluded; matching uses the
            // same lowercase "code - name" substring test in both languages.
            return _unitOfWork.WfCommenRepo
                .GetAllDepartmentsAsQueryable()
                .Where(p => string.IsNullOrEmpty(filter) ||
                           (p.DepartmentCode + " - " + p.ArabicName).ToLower().Contains(filter.ToLower()) ||
                           (p.DepartmentCode + " - " + p.Name).ToLower().Contains(filter.ToLower()))
                                .Select(
                s => new DepartmentDto
                {
                    DepartmentCode = s.DepartmentCode,
                    Name = s.DepartmentCode + " - " + s.Name,
                    Arabic_Name = s.DepartmentCode + " - " + s.ArabicName,
                    DivisionCode = s.DivisionCode
                }).ToList();
        }

        /// <summary>
        /// GetDivisionByCode
        /// </summary>
        public List<DivisionDto> GetDivisionByCode(string divisionCode)
        {
            // Exact code match with no closed check; names carry the "code - name" prefix.
            return _unitOfWork.WfCommenRepo
                .GetAllDivision().Where(p => p.DivisionCode == divisionCode)
                .Select(
                s => new DivisionDto
                {
                    DivisionCode = s.DivisionCode,
                    Name = s.DivisionCode + " - " + s.Name,
                    Arabic_Name = s.DivisionCode + " - " + s.ArabicName
                }).ToList();
        }
        /// <summary>
        /// Same filtering as departments, and MandatoryLocation is also copied into each DTO.
        /// </summary>
        public List<DivisionDto> GetFilterAllDivisions(string filter = "")
        {
            return _unitOfWork.WfCommenRepo
                .GetAllDivision().Where(p =>  string.IsNullOrEmpty(filter) ||
                       (p.DivisionCode + " - " + p.ArabicName).ToLower().Contains(filter.ToLower()) ||
                         (p.DivisionCode + " - " + p.Name).ToLower().Contains(filter.ToLower()))

                .Select(
                s => new DivisionDto
                {
                    DivisionCode = s.DivisionCode,
                    Name = s.DivisionCode + " - " + s.Name,
                    Arabic_Name = s.DivisionCode + " - " + s.ArabicName,
                    MandatoryLocation=s.MandatoryLocation
                }).ToList();
        }



        public async Task<List<LookupDto>> GetAllBandSalary()
        {
            // The method contains no await, so the list is built synchronously; the label language
            // follows CurrentLanguage, English giving "code-Name" and any other language
            // "code-Arabic_Name", with no spaces around the hyphen.
            return _unitOfWork.BasisConfigurationRepo
                .GetAllAsync().Select(p => new LookupDto
                {
                    LookupCode = p.BandCode,
                    LookupName = DAL.Workflow.ApplicationContext.AppConfiguration.CurrentLanguage == SharedKernel.Global.Languages.English ?
                         p.BandCode + "-" + p.Name : p.BandCode + "-" + p.Arabic_Name
                }).ToList();
        }

        public List<MissionPlaceDto> GetMissionPlaceByLevel(int employeecode)
        {
            // A null LevelCode becomes level 0 through GetValueOrDefault before mission places are
            // looked up.
            byte employeelevel = _unitOfWork.EmployeeRepo.GetById(employeecode).LevelCode.GetValueOrDefault();

            List<MissionPlace> missionplaces = _unitOfWork.MissionPlaceRepo.GetMissionPlaceByLevel((int)employeelevel);
            // AutoMapper converts the MissionPlace entities into MissionPlaceDto using the
            // configured map.
            return _mapper.Map<List<MissionPlace>, List<MissionPlaceDto>>(missionplaces);
        }

        public List<ContractDto> GetContracts()
        
        {
            // Only contracts not marked Closed are returned, with their probation settings and
            // period copied as they are.
            return _unitOfWork.WfCommenRepo
                .GetContracts().Where(p => p.Closed == false)
                .Select(
                s =>new ContractDto
                {
                    ContractCode=s.ContractCode,
                    Name=s.Name,
                    ArabicName=s.Arabic_Name,
                    Probation = s.Probation,
                    ProbationDurationByDays = s.ProbationDurationByDays,
                    Period = s.Period
                }).ToList();
        }
        #endregion
    }
}

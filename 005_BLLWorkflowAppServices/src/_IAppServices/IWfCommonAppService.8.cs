/*
 * Part of the common workflow service: fixed lookup lists, organisation units by code or by filter
 * text, position budget details, and file retrieval for requests and attachments.
 */
using Models.Workflow;
using Models.Workflow.BasicData.Dto;
using SharedKernel.Global.Dto;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BLL.Workflow._IAppServices
{
    public partial interface IWfCommonAppService
    {
        List<UserTypeDto> GetUserTypesNotification();
        List<LookupDto> GetHoursDay();
        List<LookupDto> GetBandSystemEffect();
        List<LookupDataStrDto> GetSection();
        /// <summary>
        /// Budget details come by position and section code, or per branch by central section and
        /// position codes.
        /// </summary>
        BudgetDto GetPostionBudgetDetails(string positionCode, string sectionCode);
        BudgetDto GetBranchPostionBudgetDetails(int branchId, string sectionCentralCode, string positionCentralCode);
        /// <summary>
        /// The request is keyed by a double code plus its request type and step number, and the
        /// file comes back as a string through a Task.
        /// </summary>
        Task<string> GetRequstFile(double requstCode, string fileName, int requestTypeCode, int stepNumber);
        string GetAttachmentFile(int fileCode, string fileName, int systemMenuCode);
        List<LookupDto> GetFinancialPaymentTypeRelatedLookup();
        List<LookupDto> GetCostCenterRelated();
        List<LookupDto> GetRelatedRequest();
        List<LookupDto> GetMaxRequestCountType();
        List<LookupDto> GetScholarshipFor();
        List<SectionDto> GetSectionByCode(string sectionCode);
        /// <summary>
        /// The filter text defaults to empty, here and in the department and division forms below.
        /// </summary>
        List<SectionDto> GetFilterAllSections(string filter = "");
        List<DepartmentDto> GetDepartmentByCode(string departmentCode);
        List<DepartmentDto> GetFilterAllDepartments(string filter = "");
        List<DivisionDto> GetDivisionByCode(string divisionCode);
        List<DivisionDto> GetFilterAllDivisions(string filter = "");
        Task<List<LookupDto>> GetAllBandSalary();
        List<MissionPlaceDto> GetMissionPlaceByLevel(int employeecode);
        List<ContractDto> GetContracts();
    }
}

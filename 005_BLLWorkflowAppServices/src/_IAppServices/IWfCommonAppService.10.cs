/*
 * Part of the common workflow service: air-ticket conditions, shift types for attendance or for a
 * list of section codes, and required document types.
 */
using Models.Workflow.AdministrativeRequests.Dto;
using Models.Workflow.AttendanceRequests.Dto;
using Models.Workflow.BasicData.Dto;
using System.Collections.Generic;

namespace BLL.Workflow._IAppServices
{
    public partial interface IWfCommonAppService
    {
        List<AirTicketConditionDto> GetAirTicketConditions();
        List<ShiftTypeDto> GetShiftTypesBySections(List<string> sectionCodes);
        List<ShiftTypeDto> GetShiftTypesAttendance();
        List<LookupDataDto> GetRequiredDocumentType();
    }
}

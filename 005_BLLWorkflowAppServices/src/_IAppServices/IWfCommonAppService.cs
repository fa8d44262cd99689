/*
 * The first part of the common workflow service. Every other part adds to this same partial
 * interface, so a class implementing it must supply all of their members. The members here take
 * employee, branch and request-type ids and return lookup DTO lists, tracks, or plain int and bool
 * answers.
 */
using Models.Workflow;
using Models.Workflow.BasicData.Dto;
using SharedKernel.Global.Dto;
using System;
using System.Collections.Generic;

namespace BLL.Workflow._IAppServices
{
    /// <summary>The lookups, states and balances the request forms share (WfCommonAppService.cs).</summary>
    public partial interface IWfCommonAppService
    {
        List<AcademicTrackTypeDto> GetAcademicTrackType(int employeeCode, int requestType);
        /// <summary>
        /// Unlike the other employee lookups here, this one also needs the request date.
        /// </summary>
        List<SubContractGroupDto> GetSubContractGroupForEmployee(int employeeId, int requestTypeId, DateTime requestDate);
        List<AssignmentDto> GetAssignmentForEmployee(int employeeId, int subContractGroupCode);
        List<TimePermissionsKindDto> GetTimePermissionsKind();
        List<TimePermissionsTypeDto> GetTimePermissionsType();
        List<TimePermissionsTypeDto> GetTimePermissionsTypeCustom();
        List<TimePermissionsTypeDto> GetPermissionTypesByPayrollConfig();
        List<InsteadOFTimeSignDto> GetInsteadTimeSign();
        List<LookupDataDto> GetInsteadTimeSignLookUp();
        /// <summary>
        /// Tracks come as a list per branch or as one track per employee; GetEmployeeTrackWithCost
        /// adds the cost center.
        /// </summary>
        List<WfTrackDto> GetBranchTrack(int branchId, int requestTypeId);
        WfTrackDto GetEmployeeTrack(int employeeId, int requestTypeId);
        TrackAndCostCenterCustomDto GetEmployeeTrackWithCost(int employeeId, int requestTypeId);
        List<DepartmentDto> GetDepartmentsByBranch(int branchId);
        List<SectionDto> GetSectionsByBranch(int branchId, string departmentCode);
        List<PositionDto> GetPositionsByBranch(int branchId);
        /// <summary>
        /// Has the same parameters as GetEmployeeTrack, but it is a separate member that callers
        /// pick explicitly.
        /// </summary>
        WfTrackDto GetEmpTrackOverLoadBudget(int employeeId, int requestTypeId);
        List<PartShiftDto> GetPartShift();
        List<LookupDataDto> GetPartShiftLookUp();
        List<MissionPlaceDto> GetMissionPlace();
        List<GeneralTypeDto> GetGeneralType();
        List<VacationTypeDto> GetVacationType();
        List<VacationTypeDto> GetVacationTypeNotClose();
        List<FingerPrintTypeDto> GetFingerPrintType();
        List<BonusTypeDto> GetBonusTypes();
        List<LookupDto> GetDirectionTypes();
        List<LookupDto> GetMonths();
        List<LookupDto> GetYears();
        List<LookupDto> GetDefaultYears();
        List<LookupDto> GetMonthsAfterClosingMonth();
        /// <summary>
        /// The closing year and month come back as plain ints, while the month and year lists come
        /// as LookupDto.
        /// </summary>
        int GetClosingYear();
        int GetClosingMonth();
        List<EmployeeLookupDto> GetEmployees(int employeeCode);
        /// <summary>
        /// Returns an int, so a part-month cannot be expressed.
        /// </summary>
        int GetMonthsBetween(DateTime from, DateTime to);
        bool CheckEmployeeGenderType(int genderTypeCode, int employeeId);
        List<VacationTypeDto> GetVacationTypesByTime();
        VacationTypeDto GetVacationTypeInfo(int id);
        /// <summary>
        /// locationCode is a byte here, where other members take int codes.
        /// </summary>
        List<EmployeeDto> GetEmployeesGuarantor(int employeeCode, byte locationCode);
    }
}

/*
 * Part of the common workflow service, grouped under the implementation files named in the
 * existing markers. It covers new-job request data, notification counts and lists, request-type
 * lists, shared request data, signature states, and further lookups.
 */
using DAL.Workflow.Entities.BasicData;
using Models.Workflow;
using Models.Workflow.BasicData.Dto;
using Models.Workflow.AdministrativeRequests.Dto;
using Models.Workflow.RecruitRequests.Dto;
using SharedKernel.Global.Dto;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BLL.Workflow._IAppServices
{
    public partial interface IWfCommonAppService
    {
        // WfCommonAppService.5.cs
        NewJobRequestAllCommonDto GetAllCommonNewJobRequest(int actionBy);
        List<ConditionCategoryDto> GetAllConditionCategory();
        List<NewJobRequestConditionDto> GetListNewJobCondition(int masterRequestCode);
        EmployeeRequestDataDto GetEmployeeOldData(int employeeCode);
        /// <summary>
        /// The notification members key on the acting user, while the vacation and promotion counts
        /// below take a user id, client code, branch and connection string instead.
        /// </summary>
        int GetWorkFlowNotificationsCount(int requestType, bool? isMasterRequest, bool isSymphony, int actionBy);
        WorkFlowNotificationDto GetWorkFlowNotifications(int actionBy, bool isMobile, int? requestTypeId);
        int GetVacationCountByUser(int userId, string clientCode, int currentBranchId, string appConnectionString);
        int GetPromotionCountByUser(int userId, string clientCode, int currentBranchId, string appConnectionString);
        List<WfRequestTypeDto> GetWorkFlowRequestTypes(bool isMobile, int? requestTypeId);
        /// <summary>
        /// Uses the date and time supplied by the client.
        /// </summary>
        RequestsAllCommonDto GetRequestsAllCommon(int actionBy, DateTime clientDateTime, int requestType);
        // WfCommonAppService.9.cs
        Task<List<CommonRequestSignatureStateDto>> GetCommonRequestSignatureState(long id, int requestType, int? actionBy);
        List<LookupDto> GetOnboardingStatuses();
        List<PositionDto> GetBranchPostionsbySection(int branchId, string sectionCentralCode);
        List<LookupDataDto> GetRelativeTypes();
        List<TimePermissionsTypeDto> GetPermissionTypesHaveDifferentTrack(bool haveDifferentTrack = false);
        /// <summary>
        /// Org4 to Org6 are DAL entity types, so these three return entities, not DTOs.
        /// </summary>
        List<Org4> GetOrg4();
        List<Org5> GetOrg5();
        List<Org6> GetOrg6();
        List<AirlineDto> GetAirlines();
        List<PermissionStatusDto> GetPermissionStatuses();
        List<AirlinesCompanyDto> GetAirlinesCompanies();
    }
}

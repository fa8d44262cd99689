/*
 * Declares the request-engine data access: a generic master-request repository that checks
 * duplicates, removes and adds a request's files and conditions, and saves its signatures. It also
 * declares contracts for job offers, tracks, employee tracks, users, cost centers, delegations,
 * employees, configuration values and common authorization and track checks. The SecurityUser
 * alias makes that name mean the workflow entity in this file, even if an imported namespace has a
 * type of the same name.
 */
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.RecruitRequests;
using SharedKernel.Global.Entities;
using System;
using System.Collections.Generic;
using System.Linq;
using SecurityUser = DAL.Workflow.Entities.SecurityUser;

namespace DAL.Workflow.IRepositories
{
    public partial interface IMasterRequestRepo<T> : IRepository<T> where T : class
    {
        WfRequestType GetRequestTypeById(int id);
        /// <summary>
        /// employeeCode and requestDate are nullable. Whether pending requests block another one is
        /// passed in by the caller as cantAddOtherReqWhenHavePending.
        /// </summary>
        bool ValidateDuplicateRequest(int masterRequestCode, int requestTypeCode, int? employeeCode, DateTime? requestDate, bool cantAddOtherReqWhenHavePending);
        void RemoveOldMasterRequestsFiles(int masterRequestCode);
        void AddMasterRequestsFiles(List<WfMasterRequestsFile> files);
        void RemoveOldWfMasterRequestsCondition(int masterRequestCode);
        void AddWfMasterRequestsConditions(List<WfMasterRequestsCondition> conditions);
        void SaveRequestSignatures(T entity);
        int GetSignatureIdForNotificationFirstSign(int masterRequestCode);
    }

    public partial interface IJobOfferRequestRepo : IRepository<JobOfferRequest>
    {
        WfMasterRequest GetJobOfferRequestByJobOfferId(int jobOfferCode);
        WfMasterRequest GetJobOfferRequestByMasterRequestId(int masterRequestCode);
        WfMasterRequest GetJobOfferRequestByMRequestId(int masterRequestCode);
        JobOfferRequest GetJobOfferRequestById(int id);
        JobOfferRequest GetRequestByJobofferId(int jobOfferCode);
        int? GetJobOfferRequestId(int jobOfferCode);
        void UpdateDepartmentApprovalByJobOfferCode(int jobOfferCode);
        bool CheckDepartmentApproval(int jobOfferCode);
        bool CheckValidToCancel(int jobOfferCode);
    }

    public partial interface ITrackRepo : IRepository<WfTrack>
    {
        IQueryable<WfTrack> GetTraksByRequestType(int requestTypeId);
        /// <summary>
        /// Takes a nullable byte location, the same type as EmployeeInfo.LocationCode, so an
        /// employee's location can be passed as it is.
        /// </summary>
        WfTrack GetTracksByRequestTypeAndLocation(byte? locationCode, int requestTypeId);
    }

    public partial interface IWfEmployeeTrackRepo : IRepository<WfEmployeeTrack>
    {
        SecurityUser GetUserByLocationCode(int userCode, byte? locationCode);
    }

    public partial interface ISecurityUserRepo : IRepository<SecurityUser> { }

    public partial interface ICostCenterRepo : IRepository<CostCenter> { }

    public partial interface IEmployeeDelegationRepo : IRepository<EmpDelegation>
    {
        EmpDelegation GetDelegatorUserId(DateTime creationDate, int employeeCode, RequestType requestType);
    }

    public partial interface IEmployeeRepo : IRepository<Employee>
    {
        int? GetEmployeeTypeBySection(int userTypeId, int userId, string sectionCode);
    }

    public partial interface IConfigParametersRepo : IRepository<ConfigParameter>
    {
        /// <summary>
        /// Takes a key such as ConfigParametersKeys.WFGuarantor and returns the value as a string,
        /// so the caller has to parse numeric settings.
        /// </summary>
        string GetConfigParameterValueByKey(string configKey);
    }

    public partial interface IWfCommenRepo
    {
        bool CheckAuthorization(int userCode, int privilegeCode);
        bool CheckEmployeePrivilageRequest(int userCode, List<int> employeeCodes, string countryCode, int privilegeType);
        bool CheckEmployeeTrack(int employeeCode, int requestTypeId, int trackId);
        int GetEmployeeCodeByUserCode(int userCode);
        int GetEmployeeTrackCode(int employeeCode, int requestType, bool isOverloadBudget);
        int? GetOtherEmployeeTrack(int employeeCode, int otherTypeCode, int requestTypeId);
        /// <summary>
        /// Both out dates are nullable DateTime, so a caller must check HasValue before using them,
        /// whatever the bool result.
        /// </summary>
        bool RequestDateIsValid(DateTime requestDate, DateTime creationDate, int requestTypeId, out DateTime? maxCreationDate, out DateTime? minRequestDate);
    }
}

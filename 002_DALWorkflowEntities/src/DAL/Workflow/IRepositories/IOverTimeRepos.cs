/*
 * Declares the overtime repositories for requests, types and their signature tables, most of them
 * adding only a per-user count. It also extends the employee and common repositories with day-off,
 * holiday, section, cost-center, budget, e-mail template and request-type look-ups.
 */
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.AdministrativeRequests;
using DAL.Workflow.Entities.BasicData;
using DAL.Workflow.Models;
using SharedKernel.Global;
using System;
using System.Collections.Generic;

namespace DAL.Workflow.IRepositories
{
    public interface IOverTimeRequestRepo : IRepository<OverTimeRequest> { }

    public interface IOverTimeTypeRepo : IRepository<OverTimeType> { }

    public interface IOverTimeRequestSignatureRepo : IRepository<OverTimeRequestSignature>
    {
        /// <summary>
        /// Returns a long id, while the master-request version of this method returns int.
        /// </summary>
        long GetSignatureIdForNotificationFirstSign(long overTimeRequestId);
        int GetCountByUser(int userId);
    }

    public interface IOverTimeRequestFinalSignatureRepo : IRepository<OverTimeRequestFinalSignature>
    {
        int GetCountByUser(int userId);
    }

    public interface IOverTimeSymphonyRequestRepo : IRepository<OverTimeSymphonyRequest> { }

    public interface IOverTimeSymphonyRequestSignatureRepo : IRepository<OverTimeSymphonyRequestSignature>
    {
        int GetCountByUser(int userId);
    }

    public partial interface IEmployeeRepo
    {
        int GetEmpDayOffCount(DateTime fromDate, DateTime toDate, int employeeCode);
        int GetEmpHolidayCount(DateTime fromDate, DateTime toDate, int employeeCode);
        string GetEmployeeSectionCode(int employeeCode);
        string GetEmployeeCostCenter(int employeeCode);
        /// <summary>
        /// Takes a Languages value, which sets the language of the names EmployeeInfo carries.
        /// </summary>
        EmployeeInfo GetEmployeeInfo(int employeeCode, Languages language);
    }

    public partial interface IWfCommenRepo
    {
        int GetEmployeeTrackOverLoadBudget(int employeeCode, int requestType);
        bool CheckExistCostCenter(string costCenter);
        List<Budget> GetBudgetBySection(string sectionCode);
        EmailTemplate GetEmailTemplate(int emailTemplateTypeCode, int levelCode);
        /// <summary>
        /// A byte overload. The common repository also has a short one, so a non-constant int
        /// argument must be cast to pick either.
        /// </summary>
        WfRequestType GetRequestType(byte requestTypeId);
    }
}

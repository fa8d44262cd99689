/*
 * Builds one page of overtime administrative requests by preparing expressions and handing them to
 * the repository. A sort key expression is chosen from the requested sort field. A projection
 * expression maps each request master row, along with its time, request type and employee
 * navigations, onto the grid DTO. Both expressions, the filter values, the company scope, the
 * paging counts and the sort order go into one filter parameter object for a single repository
 * call, and that call's result is returned.
 */
using AutoMapper;
using Models.BasicData;
using Models.Workflow.AdministrativeRequests.Mscmws;
using DALTATO.ArchitectureBase.DataLayer;
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using BLL.Workflow._IAppServices;
using BLL.Workflow._IAppServices.AdministrativeRequests;
using Models.Workflow.AdministrativeRequests.Dto;
using SharedKernel.Global;
using DALTATO.Dapper.Sql.Common.Param;
using DALTATO.Dapper.Sql.SqlCompare;
using DALTATO.Dapper.Sql.SqlOrder;
using DALTATO.ExtensionMethods.Paging;
using SharedKernel.Global.Log;
using SharedKernel.Global.SendEmailSetting;

namespace BLL.Workflow.AppServices.AdministrativeRequests
{
    public partial class OverTimeRequestAppService : WFCommonRequestFunctions, IOverTimeRequestAppService, ILogData, ISendMailData
    {
        /// <summary>
        /// Returns one page of overtime requests. The company scope comes from masterCompany, not
        /// from the request, and a null value is passed through unchanged. Input.Filter must not be
        /// null, since every filter value is read from it. Paging uses input.MaxResultCount and
        /// input.SkipCount, and rows are ordered by input.Sort.Field in input.Sort.Order.
        /// </summary>
        public async Task<PagingResult<OverTimeRequestGridDto>> GetAllAdministrative_OverTimeRequest_Async(GetAllAdministrative_OverTimeRequest_Request input, long? masterCompany)
        {

            // Declared as returning object so that keys of different types, such as RequestId, the
            // day-type id and a concatenated string, can share one variable; value-typed keys are
            // boxed inside the expression.
            Expression<Func<OverTimeRequestGridDto, object>> keySelector;
            // The match is exact and case-sensitive, so "requestid" does not hit the RequestId
            // case and falls through to the default.
            switch (input.Sort.Field)
            {
                case "RequestId":
                    keySelector = _ => _.RequestId;
                    break;

                // The two names below, "FromDatetype" and "FromtypeName", both order by the same
                // FromDatetype column.
                case "FromDatetype":
                    keySelector = _ => _.FromDatetype;
                    break;
                case "FromtypeName":
                    keySelector = _ => _.FromDatetype;
                    break;

                // The key joins the employee number and name into one string, so rows are ordered
                // as text; for example, "105---A" sorts before "99---B" because '1' comes before
                // '9'.
                case "EmployeeNoName":
                    keySelector = _ => _.EmployeeNo + "---" + _.EmployeeName;
                    break;

                // An unknown or null sort field orders by RequestId, so the repository always
                // receives a key selector.
                default:
                    keySelector = _ => _.RequestId;
                    break;
            }
            /***********************************************************/
            Expression<Func<OverTime_Administrative_Request_Master, OverTimeRequestGridDto>>
            selector = _ => new OverTimeRequestGridDto
            {
                RequestId = _.RequestId,
                FromHourId = _.FromHourId,
                RequestDateHijri = _.RequestDateHijri,
                FromtimeDescAr = _.Wffrom_Time.TimeDescAr,
                FromtimeDescEn = _.Wffrom_Time.TimeDescEn,
                FromDatetype = _.FromDayTypeId,
                FromtypeName = _.Wfrequest_Type.TypeName,
                FromtypeId = _.Wfrequest_Type.TypeId,
                SubmitDate = _.SubmitDate,
                TotalDuration = _.TotalDuration,
                FromTimeDate = _.FromTimeDate,
                ReasonId = _.ReasonId,
                FromDate = _.FromDate,
                ToDate = _.ToDate,
                FromTime = _.FromTime,
                ToTime = _.ToTime,
                ToHourId = _.ToHourId,
                OvertimeType = _.OvertimeType,
                FrequencyCode = _.FrequencyCode,
                Notes = _.Notes,
                ForEmpEncryptedCode = _.ForEmpEncryptedCode,
                ForEmpUnEncryptedCode = _.ForEmpUnEncryptedCode,
                Attach_Id = _.Attach_Id,
                CreatedBy = _.CreatedBy,
                CreatedDate = _.CreatedDate,
                ModifiedBy = _.ModifiedBy,
                ModifiedDate = _.ModifiedDate,
                Flag = _.Flag,
                EmployeeNo = _.EmployeeID,
                EmployeeName = _.Employee.EmployeeName,
                MasterCompany = _.MasterCompany,
                Position = _.Employee.Position.PositionDescAr,
                Department = _.Employee.Department.DepartmentDescAr,
                Nationality = _.Employee.Nationality.NationalityNameAr


            };

            /***********************************************************/
            var restult = await Administrative_OverTimeRequest_Repository.FilterOverTimeRequest_Async(
            new ParameterFilterOverTimeRequest
            (
                input.Filter.EmployeeNo,
                input.Filter.FromUser,
                input.Filter.DeptId,
                input.Filter.SctId,
                input.Filter.ManagerId,
                input.Filter.FromRequestDate,
                input.Filter.ToRequestDate,
                input.Filter.FromSubmitDate,
                input.Filter.ToSubmitDate,
                input.Filter.ApprovalStageEnum,
                input.Filter.ForConsideration,
                masterCompanyId: masterCompany,
                input.Filter.RequestTypeId,
                input.Filter.LanguageCode,
                input.Filter.RequestStatusEnum,
                input.Filter.Status,
                input.Filter.RequestId,
                input.MaxResultCount,
                input.SkipCount,
                input.Sort.Order,
                keySelector,
                selector
            )


            );
            // The repository's paging result is returned as is. Any mapping to the grid DTO
            // happens through the selector expression passed in, not in this method.
            return restult;
        }
    }
}

/*
 * Builds the paged grid of overtime requests that matches a search. GetPagedAsync gets a filtered
 * projection from GetGridDataQry, which joins each request to its employee's details. It then adds
 * its own day-date and reason filters and an action-type filter, orders newest first, and fetches
 * one page. For each row on that page it loads the latest non-deleted recommendation detail. It
 * can also log the view, and it adds scanner data when All is 1. Every filter is composed on
 * IQueryable values before the page is fetched.
 */
using AutoMapper;
using BLL.Workflow._IAppServices;
using BLL.Workflow._IAppServices.AdministrativeRequests;
using Dapper;
using DAL.Workflow;
using DAL.Workflow.AdministrativeRequests;
using Microsoft.EntityFrameworkCore;
using Models.Workflow.AdministrativeRequests.Dto;
using Newtonsoft.Json;
using SharedKernel.Global.Consts;
using DALTATO.ExtensionMethods;
using DALTATO.ExtensionMethods.Paging;
using SharedKernel.Global.Log;
using SharedKernel.Global.SendEmailSetting;
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using static Models.Workflow.AdministrativeRequests.OverTimeType;
using Models.Workflow;

namespace BLL.Workflow.AppServices.AdministrativeRequests
{
    public partial class OverTimeRequestAppService : WFCommonRequestFunctions, IOverTimeRequestAppService, ILogData, ISendMailData
    {
        #region override methods
        public async Task<PagingResult<OverTimeRequestGridDto>> GetPagedAsync(RequestSearchDto search, bool displayUserName = false)
        {
            // GetGridDataQry already limits the date range on CreatedDate, and the block below
            // limits it again on DayDate, so a row must fall in range on both dates.
            var query = GetGridDataQry(search.All, search.DepartmentID, search.DivisionID, search.UserID, search.FirstDate, search.LastDate,
                search.DetainingReason, search.FirstTime, search.LastTime, search.DetainingTypeId, search.RequestStatusCode, search.ChangeRequestStatusCode, search.Skip, search.Take,
                systemName: search.SystemName, OverTimeRequestID: search.OverTimeRequestID);

            #region  Search
            if (not_null(search.FirstDate) && not_null(search.LastDate))
            {
                var search_FirstDate = DateTime.Parse(search.FirstDate);
                var search_LastDate = DateTime.Parse(search.LastDate);
                // A LastDate parsed at midnight is moved to 23:59:59 of the same day, so the whole
                // last day is included.
                search_LastDate = search_LastDate.AddHours(23).AddMinutes(59).AddSeconds(59);
                query = query.Where(x => x.DayDate >= search_FirstDate && x.DayDate <= search_LastDate);
            }

            // long.Parse throws a FormatException on non-numeric text; the parsed number is cast
            // to DetainingReasonEm and compared with the row's reason.
            if (not_null(search.DetainingReason)) query = query.Where(x => x.DetainingReasonId == (DetainingReasonEm)long.Parse(search.DetainingReason));
            #endregion

            // Ordering by CreatedDate descending happens before paging, so Skip and Take count
            // from the newest request.
            var grdQry = query.OrderByDescending(x => x.CreatedDate).Select(mapView);

            if (not_null(search.SearchActionTypes))
            {
                // The comma list "3,5" becomes {3, 5}. An empty entry, as in "3,", makes int.Parse
                // throw. The ids are cast to int? so they match the nullable ids used in
                // Intersect.
                var ids = search.SearchActionTypes.Split(",").Select(x => (int?)int.Parse(x)).ToArray();
                // A row is kept when at least one of its action types has an id in the list.
                grdQry = grdQry.Where(x => x.ActionTypes.Select(b => (int?)b.Id).Intersect(ids).Any());
            }

            // Paging runs after every filter, so the page holds only rows that passed all of them.
            var page = await grdQry.GetPagedAsync(search.Skip, search.Take);

            if (page.Any())
            {

                #region  items to Dto 
                foreach (var item in page.Data)
                {
                    // This runs one query per row on the page and keeps the newest detail by
                    // CreatedDate. It leaves null when the row has no detail.
                    item.RecomendDetailsDto = await WF_A_RecomendationDetailsDA.FindAllAsync<RecomendationDetailsDto>(x => x.ReqGridId == item.Id && x.IsDeleted == false)
                        .OrderByDescending(x => x.CreatedDate).FirstOrDefaultAsync();
                }
                #endregion

                #region log displayUserName
                // Logging receives only the rows of the current page, not the full result.
                if (displayUserName) await GetBy_DisplayUserNameAsync(GLogDisplays.ScreenView, GLogFunTypes.View, page.Data);

                // بيانات شاشات الماسح الضوئي الاحترازية
                if (search.All == 1)
                    await this.AddScannerData(page.Data, typeof(TWF_A_OverTimeRequests), false);

                #endregion
            }

            return page;
        }

        #endregion
        /// <summary>
        /// The base query is first narrowed by scope and then by status codes. Each request is
        /// projected to a grid row, and the optional id, reason, type and CreatedDate filters are
        /// then applied to that projection. Skip and Take are accepted but not used here.
        /// </summary>
        private IQueryable<OverTimeRequestGridDto> GetGridDataQry(int All, int? DepartmentID, int? DivisionID, long? UserID, string FirstDate, string LastDate,
           string DetainingReason, string FirstTime, string LastTime, string DetainingTypeId, long? RequestStatusCode, long? ChangeRequestStatusCode, int Skip, int Take,
           long? requestId = null, long? OverTimeRequestID = null, string systemName = null)
        {
            #region query
            var qry = WF_A_OverTimeRequestsDA.FindAllAsQueryable();
            // The scope arguments narrow the requests before any status filter is added.
            qry = checkIfNotRequestsCCAndUsers(qry, All, DepartmentID, DivisionID, UserID, systemName);

            #region check RequestStatusCode
            // Asking for Review also returns ReturnedByAdmin rows, and asking for
            // WaitingMinisterApproval also returns WaitingInstAdminApproval rows; any other
            // non-null code matches exactly.
            if (RequestStatusCode == (long)RequestStatusCodesEnum.Review)
                qry = qry.Where(x => x.RequestStatusCode == RequestStatusCodesEnum.Review || x.RequestStatusCode == RequestStatusCodesEnum.ReturnedByAdmin);

            else if(RequestStatusCode == (long)RequestStatusCodesEnum.WaitingMinisterApproval)
                qry = qry.Where(x => x.RequestStatusCode == RequestStatusCodesEnum.WaitingMinisterApproval || x.RequestStatusCode == RequestStatusCodesEnum.WaitingInstAdminApproval);

            else if (not_null(RequestStatusCode))
            {
                // The nullable code is cast to the enum once, so the filter compares against a
                // fixed value.
                var status = (RequestStatusCodesEnum)RequestStatusCode;
                qry = qry.Where(x => x.RequestStatusCode == status);
            }
            if (not_null(ChangeRequestStatusCode))
            {
                // التصرفات فقط عليها تصرف
                if (ChangeRequestStatusCode == (long)ChangeRequestStatusCodesEnum.Actions)
                    qry = qry.Where(x => x.ChangeRequestStatusCode == ChangeRequestStatusCodesEnum.Actions);
                else if (ChangeRequestStatusCode == (long)ChangeRequestStatusCodesEnum.WaitingMinisterApproval)
                    qry = qry.Where(x => x.ChangeRequestStatusCode == ChangeRequestStatusCodesEnum.WaitingMinisterApproval || x.ChangeRequestStatusCode == ChangeRequestStatusCodesEnum.WaitingInstAdminApproval);
                else
                {
                    // Any change status other than Actions and WaitingMinisterApproval is matched
                    // exactly; WaitingMinisterApproval also returns WaitingInstAdminApproval.
                    var status = (ChangeRequestStatusCodesEnum)ChangeRequestStatusCode;
                    qry = qry.Where(x => x.ChangeRequestStatusCode == status);
                }
            }
            #endregion

            // Filtering by requestId happens on the entities, before projection.
            if (requestId != null) qry = qry.Where(x => x.Id == requestId);
            // The employee data comes from the first UsersDetails row. The full name is built by
            // joining four name parts with single spaces.
            var selectQry = qry.Select(x => new
            {
                Request = x,
                EmployeeInfo = x.EmployeeUserInfo.User.UsersDetails.Select(u => new Models.BasicData.HR_vEmployeeBasicData_v10_Dto
                {
                    Name_Ar = u.FirstName + " " + u.SecondName + " " + u.ThirdName + " " + u.LastName,
                    Gender = u.Gender,
                    IdentityNumber = u.IdentityNumber,
                    Email = u.Email,
                    Mobile = u.Mobile
                }).FirstOrDefault()
            })
            .Select(x => new OverTimeRequestGridDto
            {
                Id = x.Request.Id,
                UserName = x.Request.UserName,
                UserID = x.Request.UserID,
                RequestNumber = x.Request.RequestNumber,
                RequestStatusCode = x.Request.RequestStatusCode,
                RequestStatusName = x.Request.RequestStatusCode.GetDescription(),
                ChangeRequestStatusCode = x.Request.ChangeRequestStatusCode,
                ChangeRequestStatusName = x.Request.ChangeRequestStatusCode.GetDescription(),
                CreatedDate = x.Request.CreatedDate,
                DayDate = x.Request.DayDate,
                DetainingReasonId = x.Request.DetainingReasonId,
                ActionTypes = x.Request.ActionTypes.Select(a => new OverTimeActionTypeDto { Id = a.Id, Name = a.Name }).ToList(),
                EmployeeUserInfoID = x.Request.EmployeeUserInfoID,
                OverTimeRequestID = x.Request.Id,
                EmployeeFullName = x.EmployeeInfo.Name_Ar,
                Email = x.EmployeeInfo.Email,
                DepartmentName = x.Request.OrganizationDepartment.Name,
                DivsionName = x.Request.OrganizationDivision.Name,
                EmpIdentityNumber = x.EmployeeInfo.IdentityNumber,
                Mobile = x.EmployeeInfo.Mobile,
                Gender = x.EmployeeInfo.Gender,
                if_Female = x.EmployeeInfo.Gender == 'F'
            });
            #endregion

            #region Search filters

            // OverTimeRequestID filters the projected Id, which holds the same value as the
            // request's Id.
            if (not_null(OverTimeRequestID)) selectQry = selectQry.Where(x => x.Id == OverTimeRequestID);
            if (not_null(DetainingReason)) selectQry = selectQry.Where(x => x.DetainingReasonId == (DetainingReasonEm)long.Parse(DetainingReason));
            // DetainingTypeId is parsed and compared with ChangeRequestStatusCode, not with a type
            // field.
            if (not_null(DetainingTypeId)) selectQry = selectQry.Where(x => x.ChangeRequestStatusCode == (ChangeRequestStatusCodesEnum)long.Parse(DetainingTypeId));
            // Search dates
            if (not_null(FirstDate) && not_null(LastDate))
            {
                var search_FirstDate = DateTime.Parse(FirstDate);
                var search_LastDate = DateTime.Parse(LastDate);
                search_LastDate = search_LastDate.AddHours(23).AddMinutes(59).AddSeconds(59);
                // This range uses CreatedDate, with the end moved to 23:59:59 as in GetPagedAsync.
                selectQry = selectQry.Where(x => x.CreatedDate >= search_FirstDate && x.CreatedDate <= search_LastDate);
            }
            #endregion

            // Callers receive the query unpaged and unordered.
            return selectQry;
        }
      }
}

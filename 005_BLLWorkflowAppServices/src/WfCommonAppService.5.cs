/*
 * Gathers lookup data for workflow request screens and counts the signatures waiting for a user,
 * for the class's other request services to use. The new-job lookups merge the conditions already
 * chosen for a master request with the ones still free, then group them by category. Notification
 * building reads one configuration flag and asks each request type for its pending count. It then
 * adds counts from the client's other branches, found by matching the user's client code in each
 * branch database. GetRequestsAllCommon sends a request type number to the one lookup builder that
 * fills the matching property of its result.
 */
using AutoMapper;
using BLL.Workflow._IAppServices;
using Dapper;
using DAL.Workflow;
using DAL.Workflow.ApplicationContext;
using SharedKernel.Global;
using SharedKernel.Global.Dto;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.BasicData;
using DAL.Workflow.Entities.RecruitRequests;
using DAL.Workflow.Models;
using Models.Workflow;
using Models.Workflow.AdministrativeRequests.Dto;
using Models.Workflow.BasicData.Dto;
using Models.Workflow.RecruitRequests.Dto;
using DALTATO.Dapper;
using DALTATO.ExtensionMethods;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace BLL.Workflow.AppServices
{
    public partial class WfCommonAppService : WFCommonRequestFunctions, IWfCommonAppService
    {
        #region METHODS

        #region  new_job_request lookups

        /// <summary>
        /// FOR  new_jobrequest create and Edit 
        /// </summary>
        public NewJobRequestAllCommonDto GetAllCommonNewJobRequest(int actionBy)
        {
            // Each list below is built by a separate helper call, and the DTO is filled
            // afterwards. Nothing here depends on actionBy, so every caller gets the same lookups.
            var newJobRequestAllCommonDto = new NewJobRequestAllCommonDto();

            var levelList = GetLeveles();

            var employeeGradesList = GetEmployeeGrade();

            var generalType = GetGeneralType();

            // Zero is passed as the master request code because this screen serves a new request.
            // The selected part of GetListNewJobCondition is looked up under code 0, and every
            // free condition is stamped with MasterRequestCode 0.
            int masterRequestCode = 0;

            // The result already holds NewJobRequestConditionDto items; the mapper call below
            // turns it into a fresh list of the same type before grouping.
            var condition = this.GetListNewJobCondition(masterRequestCode);

            var conditionList = _mapper.Map<List<NewJobRequestConditionDto>>(condition);

            newJobRequestAllCommonDto.LevelListDto = levelList;
            newJobRequestAllCommonDto.EmployeeGradesListDto = employeeGradesList;
            newJobRequestAllCommonDto.GeneralTypeListDto = generalType;

            newJobRequestAllCommonDto.SectionListDto = GetSection();

            // Conditions are grouped on both category code and category name, so rows with the
            // same code but a different or missing name fall into separate groups. For example,
            // codes 1, 1 and 2, all named, give two groups: one holding two conditions and one
            // holding a single condition.
            newJobRequestAllCommonDto.NewJobRequestConditionListDto = conditionList.GroupBy(c => new { c.ConditionCategoryCode, c.ConditionCategoryName }).Select(g => new GroupedConditions
            {
                CategoryCode = g.Key.ConditionCategoryCode,
                CategoryName = g.Key.ConditionCategoryName,
                Conditions = g.ToList()
            }).ToList();



            return newJobRequestAllCommonDto;
        }

        public List<DAL.Workflow.Entities.BasicData.ConditionCategoryDto> GetAllConditionCategory()
        {
            // The repository returns ConditionCategory entities, and the mapper then turns them
            // into ConditionCategoryDto items of the same namespace.
            var list = _unitOfWork.WfCommenRepo.GetAllConditionCategory() ;
            return _mapper.Map<List<DAL.Workflow.Entities.BasicData.ConditionCategory>, List<DAL.Workflow.Entities.BasicData.ConditionCategoryDto>>(list);
        }

        public List<NewJobRequestConditionDto> GetListNewJobCondition(int masterRequestCode)
        {

            //Get Selected Conditions 
            var selectedNewConditions = _unitOfWork.WfCommenRepo.GetNewJobRequestCondition(masterRequestCode);

            // Stored conditions for the master request are marked IsSelected = true. Their display
            // name comes from the linked condition record and follows the current language: the
            // English name, or the Arabic name otherwise. The category code is read through the
            // same link, but ConditionCategoryName is not filled for these rows.
            var result = selectedNewConditions.Select(p => new NewJobRequestConditionDto
            {
                IsSelected = true,
                ConditionCode = p.ConditionCode,

                ConditionName = AppConfiguration.CurrentLanguage == Languages.English ? p.ConditionCodeNavigation.Name : p.ConditionCodeNavigation.Arabic_Name,

                MasterRequestCode = p.MasterRequestCode,

                ConditionCategoryCode = p.ConditionCodeNavigation.ConditioncategoryCode,

            }).ToList();

            // The codes already selected are handed to GetCondition together with the master
            // request code. Judging by the IsSelected = false below, the result holds the
            // remaining choices.
            var conditionIds = selectedNewConditions.Select(p => p.ConditionCode).ToList();
            var allNewConditions = _unitOfWork.WfCommenRepo.GetCondition(conditionIds, masterRequestCode);
            // Free conditions carry the caller's masterRequestCode and read both the condition
            // name and the category name in the current language.
            var conditions = allNewConditions.Select(x => new NewJobRequestConditionDto
            {
                IsSelected = false,
                ConditionCode = x.ConditionCode,
                ConditionName = AppConfiguration.CurrentLanguage == Languages.English ? x.Name : x.Arabic_Name,
                MasterRequestCode = masterRequestCode,
                ConditionCategoryCode = x.ConditioncategoryCode,
                ConditionCategoryName = AppConfiguration.CurrentLanguage == Languages.English ? x.ConditionCategoryCodeNavgation.Name : x.ConditionCategoryCodeNavgation.Arabic_Name,


            }).ToList();


            // Selected conditions come first and free ones follow. A screen can therefore show
            // both kinds in one list and tell them apart by IsSelected.
            result.AddRange(conditions);

            return result;

        }


        /// <summary>
        /// get employee data
        /// </summary>
        public EmployeeRequestDataDto GetEmployeeOldData(int employeeCode)
        {
            // The repository takes a list of employee codes, so the single code is wrapped in a
            // one-item list.
            var employeeData = _unitOfWork.WfCommenRepo.GetEmployeeOldData(new List<int> { employeeCode });

            // Both name fields are prefixed with the employee code, so code 15 with name "X"
            // becomes "15 - X". FirstOrDefault returns null when no employee matches and the first
            // row when several do.
            return employeeData.Select(s => new EmployeeRequestDataDto
            {
                EmployeeCode = s.EmployeeCode,
                Name = s.EmployeeCode + " - " + s.Name,
                Arabic_Name = s.EmployeeCode + " - " + s.Arabic_Name,
                BirthDate = s.BirthDate,
                BankCode = s.BankCode,
                BankAccountNumber = s.BankAccountNumber,
                ArabicFullAddress = s.ArabicFullAddress,
                EngFullAddress = s.EngFullAddress,
                EMail = s.EMail,
                Mobile = s.Mobile,
                MaritalCode = s.MaritalCode,
                ExtensionNumber = s.ExtensionNumber
            }).FirstOrDefault();
        }

        #endregion


        #region UserNotifications

        /// <summary>
        /// Returns the number of pending signatures for one request type and user. Master request
        /// types are all counted by one repository with the type passed in. Other types each pick
        /// their own signature repository, and a type with no case leaves the count at 0.
        /// </summary>
        public int GetWorkFlowNotificationsCount(int requestType,bool? isMasterRequest, bool isSymphony,int actionBy )

        {
            int requestTypeCounter = 0;
            // The nullable flag is read through Value, so callers are expected to pass a value;
            // GetWorkFlowRequestTypes always supplies true or false.
            if (isMasterRequest.Value)
            {
                requestTypeCounter = _unitOfWork.MasterRequestRepo.GetCountByUser(actionBy, requestType);
            }

            else
            {
                switch (requestType)
                {

                    case (int)EnumWFRequestTypes.AirTicket:
                        requestTypeCounter = _unitOfWork.AirTicketRequestSignatureRepo.GetCountByUser(actionBy);
                        break;
                    case (int)EnumWFRequestTypes.Disclaimer:
                        requestTypeCounter = _unitOfWork.DisclaimerRequestSignatureRepo.GetCountByUser(actionBy);
                        break;
                    case (int)EnumWFRequestTypes.Overtime:
                        // Overtime is the only type whose repository depends on the configuration.
                        // isSymphony, worked out in GetWorkFlowNotifications, chooses between the
                        // two overtime signature tables.
                        requestTypeCounter = isSymphony
                            ? _unitOfWork.OverTimeSymphonyRequestSignatureRepo.GetCountByUser(actionBy)
                            : _unitOfWork.OverTimeRequestSignatureRepo.GetCountByUser(actionBy);

                        break;
                    case (int)EnumWFRequestTypes.OvertimeFinalSignature:
                        requestTypeCounter = _unitOfWork.OverTimeRequestFinalSignatureRepo.GetCountByUser(actionBy);
                        break;
                    case (int)EnumWFRequestTypes.Penalty:
                        requestTypeCounter = _unitOfWork.PenaltyRequestSignaturesRepo.GetCountByUser(actionBy);
                        break;
                    case (int)EnumWFRequestTypes.Resignation:
                        requestTypeCounter = _unitOfWork.ResignationRequestSignatureRepo.GetCountByUser(actionBy);
                        break;
                    case (int)EnumWFRequestTypes.Vacation:
                        requestTypeCounter = _unitOfWork.CombinedVacationsRequestSignatureRepo.GetCountByUser(actionBy);
                        break;
                    case (int)EnumWFRequestTypes.CompensationDayOf:
                        requestTypeCounter = _unitOfWork.CompensationDayOfRequestSignatureRepo.GetCountByUser(actionBy);
                        break;
                    case (int)EnumWFRequestTypes.CompensationDayOfFinalSignature:
                        requestTypeCounter = _unitOfWork.CompensationDayOfRequestFinalSignatureRepo.GetCountByUser(actionBy);
                        break;
                    case (int)EnumWFRequestTypes.FingerPrint:
                        requestTypeCounter = _unitOfWork.FingerPrintRequestSignatureRepo.GetCountByUser(actionBy);
                        break;
                    case (int)EnumWFRequestTypes.Permission:
                        requestTypeCounter = _unitOfWork.PermissionRequestSignatureRepo.GetCountByUser(actionBy);
                        break;

                    case (int)EnumWFRequestTypes.Loan:
                        requestTypeCounter = _unitOfWork.LoanRequestSignatureRepo.GetCountByUser(actionBy);
                        break;
                    case (int)EnumWFRequestTypes.Promotion:
                        requestTypeCounter = _unitOfWork.PromotionRequestSignaturRepo.GetCountByUser(actionBy);
                        break;
                    case (int)EnumWFRequestTypes.Recruitment:
                        requestTypeCounter = _unitOfWork.NewEmployeesRequestSignatureRepo.GetCountByUser(actionBy);


                        break;
                    case (int)EnumWFRequestTypes.Hiring:
                        requestTypeCounter = _unitOfWork.NewHireRequestSignatureRepo.GetCountByUser(actionBy);


                        break;
                    case (int)EnumWFRequestTypes.Casual:
                        requestTypeCounter = _unitOfWork.CasualRequestSignatureRepo.GetCountByUser(actionBy);


                        break;
                    case (int)EnumWFRequestTypes.ChangeDayOff:
                        requestTypeCounter = _unitOfWork.ChangeDayOffRequestSignatureRepo.GetCountByUser(actionBy);
                        break;

                }
            }

            return requestTypeCounter;
        }

        /// <summary>
        /// Builds the user's notification list. It reads the overtime table flag once, asks each
        /// request type for its count, and keeps only the types whose count is above 0. Branch
        /// vacation and promotion entries are added the same way, and the whole list is then sorted
        /// by count.
        /// </summary>
        public WorkFlowNotificationDto GetWorkFlowNotifications(int actionBy,bool isMobile,int? requestTypeId)
        {
            WorkFlowNotificationDto result = new WorkFlowNotificationDto();

            // The configuration value is read once per call, not once per request type. Any stored
            // value other than "1" selects the Symphony overtime repository.
            Object tableValue = _unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey("WFOvertimeTable");
            bool isSymphony = tableValue.ToString()!="1";

            // The request types can be narrowed to mobile ones and to a single type id, so the
            // mobile list or a single badge can reuse this method.
            GetWorkFlowRequestTypes(isMobile,requestTypeId).ForEach(r =>
            {
                var workFlowRequestDto = new WorkFlowRequestTypeNotificationDto
                {
                    RequestTypeId = r.RequestTypeId,
                    RequestTypeName = AppConfiguration.CurrentLanguage == Languages.English ? r.RequestTypeNameEn : r.RequestTypeName,
                    RequestTypeCount = GetWorkFlowNotificationsCount(r.RequestTypeId, r.IsMasterRequest, isSymphony, actionBy),
                    NotifSignCountAction = r.NotifSignCountAction,
                    NotifSignCountController = r.NotifSignCountController,
                    NotifSignCountArea = r.NotifSignCountArea

                };

                // Types with a zero count are left out, so the result lists only the types that
                // have work waiting.
                if (workFlowRequestDto.RequestTypeCount > 0)
                {
                    result.WorkFlowRequestTypesList.Add(workFlowRequestDto);
                }
            });

            // The branch count is worked out from the current client code, branch and ERP
            // connection on ConnectionManager. It is shown under the Vacation type id but with a
            // fixed name and route that point to the client vacations signature screen.
            var vacationCountByUser = GetVacationCountByUser(actionBy
                                                          , ConnectionManager.ClientCode.ToString()
                                                         , ConnectionManager.BranchId
                                                         , ConnectionManager.ErpClientConnectionString);
            if (vacationCountByUser > 0)
            {
                result.WorkFlowRequestTypesList.Add(new WorkFlowRequestTypeNotificationDto
                {
                    RequestTypeId = (int)EnumWFRequestTypes.Vacation,
                    RequestTypeName = AppConfiguration.CurrentLanguage == Languages.Arabic ?  "طلب اجازة الفروع " :"Branches Vacation Request",
                    RequestTypeCount = vacationCountByUser,
                    NotifSignCountAction = "Index",
                    NotifSignCountController = "ClientVacationsRequestSignature",
                    NotifSignCountArea = "WorkFlow"
                });
            }

            // Promotions from other branches follow the same pattern as vacations, routed to the
            // client promotions signature screen.
            var promotionCountByUser = GetPromotionCountByUser(actionBy, ConnectionManager.ClientCode.ToString()
                                                             , ConnectionManager.BranchId
                                                             , ConnectionManager.ErpClientConnectionString);
            if (promotionCountByUser > 0)
            {
                result.WorkFlowRequestTypesList.Add(new WorkFlowRequestTypeNotificationDto
                {
                    RequestTypeId = (int)EnumWFRequestTypes.Promotion,
                    RequestTypeName = AppConfiguration.CurrentLanguage == Languages.Arabic ?  "طلب ترقية الفروع " : "Branches Promotion Request",
                    RequestTypeCount = promotionCountByUser,
                    NotifSignCountAction = "Index",
                    NotifSignCountController = "ClientPromotionsRequestSignature",
                    NotifSignCountArea = "WorkFlow"
                });
            }
            // Sorting puts the largest counts first. For example, counts 3, 7 and 5 come out in
            // the order 7, 5, 3, and the branch entries are sorted in with the rest.
            result.WorkFlowRequestTypesList = result.WorkFlowRequestTypesList.OrderByDescending(p => p.RequestTypeCount).ToList();
            return result;
        }

        /// <summary>
        /// Counts vacation signatures waiting for this user in the client's other branches. The
        /// user must be general and have a client user code; otherwise 0 is returned. In each
        /// branch the user is found again by ClientUserCode, and that branch's own security user
        /// code is used in the count.
        /// </summary>
        public int GetVacationCountByUser(int userId, string clientCode, int currentBranchId, string appConnectionString)
        {

            var count = 0;

            var securityUser = _unitOfWork.SecurityUserRepo.GetById(userId);

            if (securityUser.IsGeneral && securityUser.ClientUserCode != null)
            {
                // The count query is built once and run against each branch database. It counts
                // signatures with Turn, department approval and HR approval all equal to 0.
                StringBuilder query = new StringBuilder();
                query.AppendLine("  SELECT COUNT(*)  FROM WF_VacationRequestSignature vrs ");
                query.AppendLine("  INNER JOIN WF_VacationRequest vr ON vrs.VacationRequestId = vr.VacationRequestId ");
                query.AppendLine("  WHERE vrs.Turn =  @Turn AND vrs.UserId = @UserId ");
                query.AppendLine("  AND vr.DepartmentApproval = @DeptApprovalStatus  AND vr.HRApproval = @HRApprovalStatus ");


                // Only visible branches of the same client are read, and the current branch is
                // left out. Its own signatures are already counted by the per-type counts above.
                var branches = DapperDataLayer.Query<BranchModel>(appConnectionString
                    , "SELECT * FROM Branches WHERE IsVisible=1 and [BranchId]!=@BranchId and [ClientCode]=@ClientCode"
                    , new Dictionary<string, object> { { "BranchId", currentBranchId }, { "ClientCode", clientCode } });


                foreach (var branch in branches)
                {
                    // Each branch runs inside its own try. If a connection or query fails there,
                    // that branch adds nothing and the loop goes on to the next one.
                    try
                    {

                        var connectionString = ConnectionManager.GetConnectionStringByBranch(branch.BranchId);

                        StringBuilder query2 = new StringBuilder();
                        query2.AppendLine("Select SecurityUserCode ");
                        query2.AppendLine("from");
                        query2.AppendLine("SecurityUser ");
                        query2.AppendLine("where ");
                        query2.AppendLine("ClientUserCode=@ClientUserCode");

                        // FirstOrDefault on an int query gives 0 when the branch has no user with
                        // this client user code. The check below uses that 0 to skip the branch.
                        var userCode = DapperDataLayer.Query<int>(connectionString
                           , query2.ToString(), new Dictionary<string, object> { { "ClientUserCode", securityUser.ClientUserCode } }).FirstOrDefault();


                        if (userCode != 0)
                        {
                            // The anonymous object supplies the named parameters of the count
                            // query: UserId is the user code found in this branch, and the other
                            // three are 0.
                            var sqlParams = new
                            {
                                Turn = 0,

                                UserId = userCode,

                                DeptApprovalStatus = 0,

                                HRApprovalStatus = 0

                            };

                            var count2 = 0;
                            using (SqlConnection conn = new SqlConnection(connectionString))
                            {
                                count2 = conn.QuerySingle<int>(query.ToString(), sqlParams);

                            }

                            // Branch counts add up. For example, branches returning 2 and 3, plus
                            // a third that throws, give 5.
                            count += count2;
                        }

                    }
                    catch (Exception)
                    {


                    }

                }
            }

            return count;
        }

        /// <summary>
        /// Counts promotion signatures waiting for this user in the client's other branches. The
        /// steps and rules are the same as in GetVacationCountByUser. The query joins on
        /// PromotionRequestCode and matches the user in the UserCode column.
        /// </summary>
        public int GetPromotionCountByUser(int userId, string clientCode, int currentBranchId, string appConnectionString)
        {

            var count = 0;


            var securityUser = _unitOfWork.SecurityUserRepo.GetById(userId);


            // Users that are not general, or that have no client user code, get 0 without any
            // other branch being contacted.
            if (securityUser.IsGeneral && securityUser.ClientUserCode != null)
            {

                StringBuilder query = new StringBuilder();
                query.AppendLine("  SELECT COUNT(*)  FROM WF_PromotionRequestSignature prs ");
                query.AppendLine("  INNER JOIN WF_PromotionRequest pr ON prs.PromotionRequestCode = pr.PromotionRequestCode ");
                query.AppendLine("  WHERE prs.Turn =  @Turn AND prs.UserCode = @UserId ");
                query.AppendLine("  AND pr.DepartmentApproval = @DeptApprovalStatus  AND pr.HRApproval = @HRApprovalStatus ");
                // The branch list uses the same filter as the vacation count: visible branches of
                // this client, not counting the current one.
                var branches = DapperDataLayer.Query<BranchModel>(appConnectionString
                    , "SELECT * FROM Branches WHERE IsVisible=1 and [BranchId]!=@BranchId and [ClientCode]=@ClientCode"
                    , new Dictionary<string, object> { { "BranchId", currentBranchId }, { "ClientCode", clientCode } });


                foreach (var branch in branches)
                {
                    try
                    {
                        var connectionString = ConnectionManager.GetConnectionStringByBranch(branch.BranchId);

                        StringBuilder query2 = new StringBuilder();
                        query2.AppendLine("Select SecurityUserCode ");
                        query2.AppendLine("from");
                        query2.AppendLine("SecurityUser ");
                        query2.AppendLine("where ");
                        query2.AppendLine("ClientUserCode=@ClientUserCode");

                        // A result of 0 means the user does not exist in that branch, and the
                        // branch is skipped.
                        var userCode = DapperDataLayer.Query<int>(connectionString
                           , query2.ToString(), new Dictionary<string, object> { { "ClientUserCode", securityUser.ClientUserCode } }).FirstOrDefault();



                        if (userCode != 0)
                        {
                            var selectedParams = new
                            {
                                Turn = 0,

                                UserId = userCode,

                                DeptApprovalStatus = 0,

                                HRApprovalStatus = 0

                            };
                            var count2 = 0;
                            using (SqlConnection conn = new SqlConnection(connectionString))
                            {
                                // QuerySingle expects exactly one row, which COUNT(*) always
                                // returns. The value is added to the running total.
                                count2 = conn.QuerySingle<int>(query.ToString(), selectedParams);

                            }
                            count += count2;

                        }
                    }
                    catch (Exception)
                    {


                    }

                }
            }

            return count;
        }

        /// <summary>
        /// Lists workflow request types as DTOs. WhereIf applies each filter only when its
        /// condition is true, so isMobile false and a null requestTypeId return every type. A null
        /// IsMasterRequest becomes false, so callers always get a value.
        /// </summary>
        public List<WfRequestTypeDto> GetWorkFlowRequestTypes(bool isMobile,int? requestTypeId)
        {
            var results = _unitOfWork.WfCommenRepo.GetRequestTypes().WhereIf(isMobile, x => x.IsMobile).WhereIf(requestTypeId.HasValue, x => x.RequestTypeId == requestTypeId).Select(x => new WfRequestTypeDto
            {
                RequestTypeId = x.RequestTypeId,
                RequestTypeName = x.RequestTypeName,
                RequestTypeNameEn = x.RequestTypeNameEn,
                IsMasterRequest = x.IsMasterRequest ?? false,
                NotifSignCountAction = x.NotifSignCountAction,
                NotifSignCountController = x.NotifSignCountController,
                NotifSignCountArea = x.NotifSignCountArea
                
            });

            // The projection already produces WfRequestTypeDto, and the mapper turns it into a
            // list of the same type.
            return _mapper.Map<List<WfRequestTypeDto>>(results);
        }

        #endregion

        /// <summary>
        /// Fills the one property of RequestsAllCommonDto that matches the request type, by calling
        /// that type's builder. A type with no case returns an empty DTO with every property at its
        /// default.
        /// </summary>
        public RequestsAllCommonDto GetRequestsAllCommon(int actionBy,DateTime clientDateTime, int requestType)
        {
            // The employee is loaded for every call, but only the Transfer case uses it, passing
            // its EmployeeCode.
            var employee  = _unitOfWork.SecurityUserRepo.GetEmployeeByUserCode(actionBy);


            RequestsAllCommonDto result = new RequestsAllCommonDto();

            switch (requestType)
            {
                case (int)EnumWFRequestTypes.AirTicket:
                    result.AirTicketRequestAllCommonDto = GetAllCommonAirTicketRequest(actionBy, clientDateTime);
                    break;

             
                case (int)EnumWFRequestTypes.ChangeEmployeeData:
                    result.ChangeEmployeeDataRequestAllCommonDto = GetAllCommonChangeEmployeeDataRequest(actionBy);
                    break;
                case (int)EnumWFRequestTypes.General:
                    result.GeneralRequestAllCommonDto = GetAllCommonGeneralRequest(actionBy);
                    break;
                case (int)EnumWFRequestTypes.IntroductionLetter:
                    result.IntroductionLetterRequestAllCommonDto = GetAllIntroductionLetterRequestAllCommon(actionBy);
                    break;
                // Both medical insurance types share one builder and fill the same property.
                case (int)EnumWFRequestTypes.MedicalInsuranceAddFamily:
                case (int)EnumWFRequestTypes.MedicalInsuranceRequest:
                    result.MedicalInsuranceRequestAllCommonDto = GetAllCommonMedicalInsuranceRequest(actionBy);
                    break;
                case (int)EnumWFRequestTypes.Overtime:
                    result.OverTimeRequestAllCommonDto = GetAllCommonOverTimeRequest(actionBy);
                    break;
                case (int)EnumWFRequestTypes.Penalty:
                    result.PenaltyRequestAllCommonDto = GetAllCommonPenaltyRequest(actionBy);
                    break;
                case (int)EnumWFRequestTypes.Residence:
                    result.ResidenceRequestAllCommonDto = GetAllCommonResidenceRequest(actionBy);
                    break;
                case (int)EnumWFRequestTypes.Resignation:
                    result.ResignationRequestAllCommonDto = GetAllCommonResignationRequest(actionBy, clientDateTime);
                    break;
                case (int)EnumWFRequestTypes.Vehicle:
                    result.VehicleRequestAllCommonDto = GetAllVehicleRequestAllCommon(actionBy);
                    break;
                case (int)EnumWFRequestTypes.Vacation:
                    result.CombinedVacationRequestAllCommonDto = GetAllCommonCombinedVacationRequest(actionBy);
                    break;
                case (int)EnumWFRequestTypes.CompensationDayOf:
                    result.CompensationRequestForADayOfRestAllCommonDto = GetAllCommonCompensationRequestForADayOfRest(actionBy);
                    break;
                case (int)EnumWFRequestTypes.FingerPrint:
                    result.FingerPrintRequestAllCommonDto = GetAllCommonFingerPrintRequest(actionBy);
                    break;
                case (int)EnumWFRequestTypes.Permission:
                    result.PermissionRequestAllCommonDto = GetAllCommonPermissionRequest(actionBy);
                    break;
                case (int)EnumWFRequestTypes.Bonus:
                    result.BonusRequestAllCommonDto = GetAllCommonBonusesRequest(actionBy);
                    break;
                
                case (int)EnumWFRequestTypes.FinancialPaymentHr:
                    result.FinancialPaymentHrRequestAllCommonDto = GetAllCommonFinancialPaymentHrRequest(actionBy);
                    break;
                case (int)EnumWFRequestTypes.FinancialPayment:
                    result.FinancialPaymentRequestAllCommonDto = GetAllCommonFinancialPaymentRequest(actionBy);
                    break;
                case (int)EnumWFRequestTypes.Loan:
                    result.LoanRequestAllCommonDto = GetAllCommonLoanRequest(actionBy);
                    break;
                case (int)EnumWFRequestTypes.Promotion:
                    result.PromotionRequestAllCommonDto = GetAllPromotionRequestAllCommon(actionBy);
                    break;
                case (int)EnumWFRequestTypes.Recruitment:
                    result.NewEmployeesRequestAllCommonDto = GetAllNewEmployeesRequest(actionBy);
                    break;
                case (int)EnumWFRequestTypes.BudgetedPosition:
                    // BudgetedPosition requests get the new-job lookups built by
                    // GetAllCommonNewJobRequest in this file.
                    result.NewJobRequestAllCommonDto = GetAllCommonNewJobRequest(actionBy);
                    break;
                case (int)EnumWFRequestTypes.Transfer:
                    result.TransferRequestAllCommonDto = GetAllTransferRequestAllCommon(employee.EmployeeCode, actionBy);
                    break;
                case (int)EnumWFRequestTypes.MedicalInsuranceSocial:
                    result.SocialCareRequestAllCommonDto = GetAllCommonSocialCareRequest(actionBy);
                    break;
                case (int)EnumWFRequestTypes.RenewContract:
                    result.RenewContractRequestAllCommonDto = GetAllCommonRenewContractRequest(actionBy);
                    break;
            }

            // Only the property chosen by the switch is set; all the others keep their default
            // values.
            return result;
        }
        #endregion
    }
}

/*
 * Gathers the workflow signature rows that are waiting at a given turn or user for one kind of
 * employee request, and returns them as one flat list of ChangeRequestsSignaturesDto.
 * GetRequestSignaturesByRequestType reads the request-type code and hands the search filters to
 * one helper per type, or to the master-request helper when no type matches. Each helper queries
 * its own repository through the shared _unitOfWork and maps each row to the common DTO. The
 * permission helper shows that mapping: names are picked by the current UI language and a fixed
 * RequestTypeCode is stamped on every row.
 */
using BLL.Workflow._IAppServices;
using DAL.Workflow;
using DAL.Workflow.ApplicationContext;
using SharedKernel.Global;
using SharedKernel.Global.Log;
using Models.Workflow;
using System.Collections.Generic;
using System.Linq;

namespace BLL.Workflow.AppServices
{
    public partial class ChangeRequestsSignaturesAppService : IChangeRequestsSignaturesAppService, ILogData
    {
        #region GetRequestSignaturesByRequestType

        /// <summary>
        /// Runs exactly one branch of the if/else chain, matched against ERequestType values in
        /// order. A null srchRequestTypeCode matches no branch, because comparing a null int? with
        /// an int is false, so it falls through to the final else. Any unlisted code does the same,
        /// and that else is the only call that also receives srchRequestTypeCode. Not every helper
        /// takes every filter. NewHire ignores notActiveEmpsCheckBox and country. Casual and
        /// NewEmployee receive only srchTurn and srchUserCode. Disclaimer drops srchDepartmentCode
        /// and srchGeneralTypeCode. For those types, the dropped arguments have no effect on the
        /// result.
        /// </summary>
        public List<ChangeRequestsSignaturesDto> GetRequestSignaturesByRequestType(int? srchRequestTypeCode, int? srchTurn, int? srchUserCode, int? srchEmployeeCode, string srchDepartmentCode, int? srchGeneralTypeCode, bool notActiveEmpsCheckBox, string country)
        {
            // The if/else chain ends in an unconditional else, so every path replaces this list
            // with the chosen helper's result before it is returned.
            List<ChangeRequestsSignaturesDto> requestsSignatures = new List<ChangeRequestsSignaturesDto>();

            //permission
            if (srchRequestTypeCode == (int)ERequestType.PermissionRequest)
                requestsSignatures = GetPermissionRequestSignatures(srchTurn, srchUserCode, srchEmployeeCode, srchDepartmentCode, srchGeneralTypeCode, notActiveEmpsCheckBox, country);


            //High Over Time
            else if (srchRequestTypeCode == (int)ERequestType.HighOverTimeRequest)
                requestsSignatures = GetOvertimeRequestSignatures(srchTurn, srchUserCode, srchEmployeeCode, srchDepartmentCode, srchGeneralTypeCode, notActiveEmpsCheckBox, country);

            //Air Ticket 
            else if (srchRequestTypeCode == (int)ERequestType.AirTicketRequest)
                requestsSignatures = GetAirticketRequestSignatures(srchTurn, srchUserCode, srchEmployeeCode, srchDepartmentCode, srchGeneralTypeCode, notActiveEmpsCheckBox, country);

            //NewHire
            else if (srchRequestTypeCode == (int)ERequestType.NewHireRequest)
                requestsSignatures = GetNewHireRequestSignatures(srchTurn, srchUserCode, srchEmployeeCode, srchDepartmentCode, srchGeneralTypeCode);

            //Finger Print
            else if (srchRequestTypeCode == (int)ERequestType.FingerPrintRequest)
                requestsSignatures = GetFingerprintRequestSignatures(srchTurn, srchUserCode, srchEmployeeCode, srchDepartmentCode, srchGeneralTypeCode, notActiveEmpsCheckBox, country);

            //Resignation
            else if (srchRequestTypeCode == (int)ERequestType.ResignationRequest)
                requestsSignatures = GetResignationRequestSignatures(srchTurn, srchUserCode, srchEmployeeCode, srchDepartmentCode, srchGeneralTypeCode, notActiveEmpsCheckBox, country);

            //Casuals
            else if (srchRequestTypeCode == (int)ERequestType.CasualRequest)
                requestsSignatures = GetCasualRequestSignatures(srchTurn, srchUserCode);

            //Loan
            else if (srchRequestTypeCode == (int)ERequestType.LoanRequest)
                requestsSignatures = GetLoanRequestSignatures(srchTurn, srchUserCode, srchEmployeeCode, srchDepartmentCode, srchGeneralTypeCode, notActiveEmpsCheckBox, country);

            //Promotion
            else if (srchRequestTypeCode == (int)ERequestType.PromotionRequest)
                requestsSignatures = GetPromotionRequestSignatures(srchTurn, srchUserCode, srchEmployeeCode, srchDepartmentCode, srchGeneralTypeCode, notActiveEmpsCheckBox, country);

            //Vacation
            else if (srchRequestTypeCode == (int)ERequestType.VacationRequest)
                requestsSignatures = GetVacationRequestSignatures(srchTurn, srchUserCode, srchEmployeeCode, srchDepartmentCode, srchGeneralTypeCode, notActiveEmpsCheckBox, country);

            //Penalty
            else if (srchRequestTypeCode == (int)ERequestType.PenaltyRequest)
                requestsSignatures = GetPenaltyRequestSignatures(srchTurn, srchUserCode, srchEmployeeCode, srchDepartmentCode, srchGeneralTypeCode, notActiveEmpsCheckBox, country);

            //New Employee
            else if (srchRequestTypeCode == (int)ERequestType.NewEmployeeRequest)
                requestsSignatures = GetNewEmployeesRequestSignatures(srchTurn, srchUserCode);

            //Disclaimer
            else if (srchRequestTypeCode == (int)ERequestType.DisclaimerRequest)
                requestsSignatures = GetDisclaimerRequestSignatures(srchTurn, srchUserCode, srchEmployeeCode, notActiveEmpsCheckBox, country);

            //Change Day Off
            else if (srchRequestTypeCode == (int)ERequestType.ChangeDayOffRequest)
                requestsSignatures = GetChangeDayoffRequestSignatures(srchTurn, srchUserCode, srchEmployeeCode, srchDepartmentCode, srchGeneralTypeCode, notActiveEmpsCheckBox, country);

            //Final Approval For Overtime
            else if (srchRequestTypeCode == (int)ERequestType.FinalApprovalForOvertimeRequest)
                requestsSignatures = GetFinalApprovalForOvertimeRequestSignatures(srchTurn, srchUserCode, srchEmployeeCode, srchDepartmentCode, srchGeneralTypeCode, notActiveEmpsCheckBox, country);

            //Compensation Request For A Day Of Rest
            else if (srchRequestTypeCode == (int)ERequestType.CompensationRequestForADayOfRest)
                requestsSignatures = GetCompensationRequestForADayOfRestSignatures(srchTurn, srchUserCode, srchEmployeeCode, srchDepartmentCode, srchGeneralTypeCode, notActiveEmpsCheckBox, country);

            //Final Approval For Compensation Request
            else if (srchRequestTypeCode == (int)ERequestType.FinalApprovalForCompensationRequest)
                requestsSignatures = GetFinalApprovalForCompensationRequestSignatures(srchTurn, srchUserCode, srchEmployeeCode, srchDepartmentCode, srchGeneralTypeCode, notActiveEmpsCheckBox, country);

            //Bonus
            else if (srchRequestTypeCode == (int)ERequestType.BonusRequest)
                requestsSignatures = GetBonuseRequestSignatures(srchTurn, srchUserCode, srchEmployeeCode, srchDepartmentCode, srchGeneralTypeCode, notActiveEmpsCheckBox, country);

            //Vehicle
            else if (srchRequestTypeCode == (int)ERequestType.VehicleRequest)
                requestsSignatures = GetVehicleRequestSignatures(srchTurn, srchUserCode, srchEmployeeCode, srchDepartmentCode, srchGeneralTypeCode, notActiveEmpsCheckBox, country);

            //General
            else if (srchRequestTypeCode == (int)ERequestType.GeneralRequest)
                requestsSignatures = GetGeneralRequestSignatures(srchTurn, srchUserCode, srchEmployeeCode, srchDepartmentCode, srchGeneralTypeCode, notActiveEmpsCheckBox, country);

            //New Job
            else if (srchRequestTypeCode == (int)ERequestType.NewJobRequest)
                requestsSignatures = GetNewJobRequestSignatures(srchTurn, srchUserCode, srchEmployeeCode, srchDepartmentCode, srchGeneralTypeCode, notActiveEmpsCheckBox, country);

            //Monthly Effect
            else if (srchRequestTypeCode == (int)ERequestType.MonthlyEffectsRequest)
                requestsSignatures = GetMonthlyEffectsRequestSignatures(srchTurn, srchUserCode, srchEmployeeCode, srchDepartmentCode, srchGeneralTypeCode, notActiveEmpsCheckBox, country);

            //Residence
            else if (srchRequestTypeCode == (int)ERequestType.ResidenceRequest)
                requestsSignatures = GetResidenceRequestSignatures(srchTurn, srchUserCode, srchEmployeeCode, srchDepartmentCode, srchGeneralTypeCode, notActiveEmpsCheckBox, country);

            //Finance Payment
            else if (srchRequestTypeCode == (int)ERequestType.FinancialPaymentRequest)
                requestsSignatures = GetFinancialPaymentRequestSignatures(srchTurn, srchUserCode, srchEmployeeCode, srchDepartmentCode, srchGeneralTypeCode, notActiveEmpsCheckBox, country);

            //Finance Payment Hr
            else if (srchRequestTypeCode == (int)ERequestType.FinancialPaymentHrRequest)
                requestsSignatures = GetFinancialPaymentHrRequestSignatures(srchTurn, srchUserCode, srchEmployeeCode, srchDepartmentCode, srchGeneralTypeCode, notActiveEmpsCheckBox, country);
            else
            {
                //Master Request All
                requestsSignatures = GetMasterRequestRequestSignatures(srchTurn, srchUserCode, srchRequestTypeCode, srchEmployeeCode, srchDepartmentCode, srchGeneralTypeCode, notActiveEmpsCheckBox, country);
            }

            // The list returned here is whatever the single selected helper produced, with no
            // further filtering or sorting applied in this method.
            return requestsSignatures;
        }

        /// <summary>
        /// Passes all seven filters straight to PermissionRequestSignatureRepo and turns each
        /// returned signature row into a DTO. Any filtering by turn, user, employee, department,
        /// general type, inactive employees or country is therefore done in the repository, not
        /// here.
        /// </summary>
        private List<ChangeRequestsSignaturesDto> GetPermissionRequestSignatures(int? srchTurn, int? srchUserCode, int? srchEmployeeCode, string srchDepartmentCode, int? srchGeneralTypeCode, bool notActiveEmpsCheckBox, string country)
        {
            // Each DTO combines the signature row (Turn, SignatureId, UserId, SignatureComment and
            // the pending user's names) with its parent PermissionRequest and that request's
            // employee, permission kind, permission type and track. For each localized field,
            // AppConfiguration.CurrentLanguage is checked separately. With Arabic, the employee,
            // user, kind and type use their ArabicName/Arabic_Name properties, while TrackName
            // uses Name. With any other language they use Name, while TrackName uses NameEn.
            // FromDate fills both RequestDate and TimeFrom, and ToDate fills TimeTo.
            // RequestTypeCode is always the PermissionRequest constant, so rows from this helper
            // can still be told apart when shown next to rows of other types. OldUserCode holds
            // the signature row's current UserId. DepartmentCode and GeneralTypeCode are copied
            // from the employee, not from the request. ToList builds the complete list before the
            // method returns it to the dispatcher.
            return _unitOfWork.PermissionRequestSignatureRepo.GetPermissionRequestSignatures(srchTurn, srchUserCode, srchEmployeeCode, srchDepartmentCode, srchGeneralTypeCode, notActiveEmpsCheckBox, country).Select(p => new ChangeRequestsSignaturesDto
       {
           EmployeeCode = p.PermissionRequest.EmployeeId,
           EmployeeName = AppConfiguration.CurrentLanguage == Languages.Arabic ? p.PermissionRequest.EmployeeCodeNavigation.ArabicName : p.PermissionRequest.EmployeeCodeNavigation.Name,
           RequestDate = p.PermissionRequest.FromDate,
           CreationDate = p.PermissionRequest.AddDate,

           //مشوار مأمورية, وظيفي, خاص
           MainType = p.PermissionRequest.MainType,
           //position
           Turn = p.Turn,
           //request type
           RequestTypeCode = (int)ERequestType.PermissionRequest,
           //next user
           PendingUserName = AppConfiguration.CurrentLanguage == Languages.Arabic ? p.UserCodeNavigation.Arabic_Name : p.UserCodeNavigation.Name,
           UserName = p.UserCodeNavigation.UserName,

           //تأخير, انصراف مبكر, إذن صباحي, غياب
           PermissionStatus = AppConfiguration.CurrentLanguage == Languages.Arabic ? p.PermissionRequest.TimePermissionsKindNavigation.Arabic_Name : p.PermissionRequest.TimePermissionsKindNavigation.Name,
           //(لحظة, أقل من ساعة, أكثر من ساعة) - (تحديد وقت, خلال اليوم, خلال اليوم مع احتساب تأمينات, يوم كامل) - (سداد إجازة, بدون مرتب, بدون تكييف إداري, بمرتب)
           PermissionType = AppConfiguration.CurrentLanguage == Languages.Arabic ? p.PermissionRequest.PermissionType.Arabic_Name : p.PermissionRequest.PermissionType.Name,

           //type == تحديد وقت
           TimeFrom = p.PermissionRequest.FromDate,
           TimeTo = p.PermissionRequest.ToDate,

           RequestSignatureCode = p.SignatureId,
           OldUserCode = p.UserId,

           Notes = p.PermissionRequest.Notes,
           Comment = p.SignatureComment,
           TrackName = AppConfiguration.CurrentLanguage == Languages.Arabic ? p.PermissionRequest.TrackCodeNavigation.Name : p.PermissionRequest.TrackCodeNavigation.NameEn,
           DepartmentCode = p.PermissionRequest.EmployeeCodeNavigation.DepartmentCode,
           GeneralTypeCode = p.PermissionRequest.EmployeeCodeNavigation.GeneralTypeCode
       }).ToList<ChangeRequestsSignaturesDto>();
        }

        #endregion
    }
}

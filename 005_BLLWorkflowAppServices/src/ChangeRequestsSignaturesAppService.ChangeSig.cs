/*
 * Builds lists of signature steps in one shape, ChangeRequestsSignaturesDto, across many request
 * types, filtered by turn, signer, employee, department, staff category and active flag. Most
 * types are projected into two private row shapes and handed to GetEmployeeRequestSignatures. That
 * method joins them to employee, security user and track, applies the filters and maps the result.
 * New-employees and penalty steps are mapped directly instead. The current language chooses
 * between Arabic and English names in every list.
 */
using DAL.Workflow;
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities;
using Models.Workflow;
using SharedKernel.Global;
using SharedKernel.Global.Entities;
using SharedKernel.Global.Log;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BLL.Workflow.AppServices
{
    public partial class ChangeRequestsSignaturesAppService
    {
        private readonly IUnitOfWork _unitOfWork;

        public LogData LogData { get; set; }

        public ChangeRequestsSignaturesAppService(IUnitOfWork unitOfWork)
        {
            _unitOfWork = unitOfWork;
        }

        /// <summary>A signature step, as the request types' chains share it.</summary>
        private class SignatureRow
        {
            public long Code { get; set; }
            public long RequestCode { get; set; }
            public int RequestTypeCode { get; set; }
            public int UserCode { get; set; }
            public int Turn { get; set; }
            public string Comment { get; set; }
        }

        /// <summary>A request of an employee, as the request types' tables share it.</summary>
        private class RequestRow
        {
            public long RequestCode { get; set; }
            public int RequestTypeCode { get; set; }
            public int? EmployeeCode { get; set; }
            public DateTime? RequestDate { get; set; }
            public DateTime? CreationDate { get; set; }
            public byte? MainType { get; set; }
            public string Notes { get; set; }
            public int TrackCode { get; set; }
        }

        /// <summary>
        /// The steps of the turn and signer given (null: any) on requests of employees of the
        /// employee, department and staff category given, active ones only unless notActiveEmps.
        /// </summary>
        private List<ChangeRequestsSignaturesDto> GetEmployeeRequestSignatures(IQueryable<SignatureRow> signatures, IQueryable<RequestRow> requests, int? srchTurn, int? srchUserCode, int? srchEmployeeCode, string srchDepartmentCode, int? srchGeneralTypeCode, bool notActiveEmps)
        {
            // The language is read once, before the query, so the query holds a constant.
            bool arabic = AppConfiguration.CurrentLanguage == Languages.Arabic;
            // The join matches both type and code, so two sources that reuse the same code under
            // different types stay apart. All four joins are inner joins. A step is dropped when
            // its request is missing, has a null or unknown employee, names no known user, or has
            // a track not in the track table.
            return (from s in signatures
                    join r in requests on new { s.RequestTypeCode, s.RequestCode } equals new { r.RequestTypeCode, r.RequestCode }
                    join e in _unitOfWork.EmployeeRepo.GetAll() on r.EmployeeCode equals e.EmployeeCode
                    join u in _unitOfWork.SecurityUserRepo.GetAll() on s.UserCode equals u.SecurityUserCode
                    join t in _unitOfWork.TrackRepo.GetAll() on r.TrackCode equals t.TrackId
                    where (srchTurn == null || s.Turn == srchTurn) && (srchUserCode == null || s.UserCode == srchUserCode)
                        && (srchEmployeeCode == null || e.EmployeeCode == srchEmployeeCode) && (string.IsNullOrEmpty(srchDepartmentCode) || e.DepartmentCode == srchDepartmentCode)
                        && (srchGeneralTypeCode == null || e.GeneralTypeCode == srchGeneralTypeCode) && (notActiveEmps || e.Active == 1)
                    select new ChangeRequestsSignaturesDto
                    {
                        EmployeeCode = e.EmployeeCode,
                        EmployeeName = arabic ? e.ArabicName : e.Name,
                        RequestDate = r.RequestDate,
                        CreationDate = r.CreationDate,
                        MainType = r.MainType,
                        Turn = s.Turn,
                        RequestTypeCode = s.RequestTypeCode,
                        PendingUserName = arabic ? u.Arabic_Name : u.Name,
                        UserName = u.UserName,
                        RequestSignatureCode = s.Code,
                        OldUserCode = s.UserCode,
                        Notes = r.Notes,
                        Comment = s.Comment,
                        TrackName = arabic ? t.Name : t.NameEn,
                        DepartmentCode = e.DepartmentCode,
                        GeneralTypeCode = e.GeneralTypeCode
                    }).ToList();
        }

        /// <summary>Overtime requests under the type code of the chain read with them (the requests' or their final approvals').</summary>
        private IQueryable<RequestRow> OvertimeRequests(ERequestType chain) => _unitOfWork.OverTimeRequestRepo.GetAll().Select(r => new RequestRow { RequestCode = r.OverTimeRequestId, RequestTypeCode = (int)chain, EmployeeCode = r.EmployeeId, RequestDate = r.RequestDate, CreationDate = r.RecordAddDate, Notes = r.Notes, TrackCode = r.TrackCode });

        /// <summary>
        /// The HighOverTimeRequest code is stamped on both the steps and the requests, so the
        /// composite join pairs them. MainType stays null for overtime rows.
        /// </summary>
        private List<ChangeRequestsSignaturesDto> GetOvertimeRequestSignatures(int? srchTurn, int? srchUserCode, int? srchEmployeeCode, string srchDepartmentCode, int? srchGeneralTypeCode, bool notActiveEmpsCheckBox, string country)
            => GetEmployeeRequestSignatures(_unitOfWork.OverTimeRequestSignatureRepo.GetAll().Select(s => new SignatureRow { Code = s.OverTimeRequestSignatureId, RequestCode = s.OverTimeRequestId, RequestTypeCode = (int)ERequestType.HighOverTimeRequest, UserCode = s.UserId, Turn = s.Turn, Comment = s.SignatureComment }),
                OvertimeRequests(ERequestType.HighOverTimeRequest), srchTurn, srchUserCode, srchEmployeeCode, srchDepartmentCode, srchGeneralTypeCode, notActiveEmpsCheckBox);

        /// <summary>
        /// The same overtime requests are stamped with the final-approval code here, so this second
        /// chain pairs with them without mixing with the first.
        /// </summary>
        private List<ChangeRequestsSignaturesDto> GetFinalApprovalForOvertimeRequestSignatures(int? srchTurn, int? srchUserCode, int? srchEmployeeCode, string srchDepartmentCode, int? srchGeneralTypeCode, bool notActiveEmpsCheckBox, string country)
            => GetEmployeeRequestSignatures(_unitOfWork.OverTimeRequestFinalSignatureRepo.GetAll().Select(s => new SignatureRow { Code = s.OverTimeRequestFinalSignatureId, RequestCode = s.OverTimeRequestId, RequestTypeCode = (int)ERequestType.FinalApprovalForOvertimeRequest, UserCode = s.UserId, Turn = s.Turn, Comment = s.SignatureComment }),
                OvertimeRequests(ERequestType.FinalApprovalForOvertimeRequest), srchTurn, srchUserCode, srchEmployeeCode, srchDepartmentCode, srchGeneralTypeCode, notActiveEmpsCheckBox);

        /// <summary>
        /// Vacation steps and requests are paired by VacationRequestId, that is, one per line, and
        /// RequestDate shows the line's FromDate.
        /// </summary>
        private List<ChangeRequestsSignaturesDto> GetVacationRequestSignatures(int? srchTurn, int? srchUserCode, int? srchEmployeeCode, string srchDepartmentCode, int? srchGeneralTypeCode, bool notActiveEmpsCheckBox, string country)
            => GetEmployeeRequestSignatures(_unitOfWork.CombinedVacationsRequestSignatureRepo.GetAll().Select(s => new SignatureRow { Code = s.SignatureId, RequestCode = s.VacationRequestId, RequestTypeCode = (int)ERequestType.VacationRequest, UserCode = s.UserId, Turn = s.Turn, Comment = s.SignatureComment }),
                _unitOfWork.CombinedVacationRequestRepo.GetAll().Select(r => new RequestRow { RequestCode = r.VacationRequestId, RequestTypeCode = (int)ERequestType.VacationRequest, EmployeeCode = r.EmployeeId, RequestDate = r.FromDate, CreationDate = r.AddDate, MainType = r.MainType, Notes = r.Notes, TrackCode = r.TrackCode }),
                srchTurn, srchUserCode, srchEmployeeCode, srchDepartmentCode, srchGeneralTypeCode, notActiveEmpsCheckBox);

        /// <summary>Disclaimer steps of resignations and of vacations (one row per vacation, the first line of its unit).</summary>
        private List<ChangeRequestsSignaturesDto> GetDisclaimerRequestSignatures(int? srchTurn, int? srchUserCode, int? srchEmployeeCode, bool notActiveEmpsCheckBox, string country)
        {
            // The query is reused in the subquery below, which picks one line per unit.
            var vacations = _unitOfWork.CombinedVacationRequestRepo.GetAll();
            var requests = _unitOfWork.ResignationRequestRepo.GetAll().Select(r => new RequestRow { RequestCode = r.ResignationRequestCode, RequestTypeCode = (int)ERequestType.ResignationRequest, EmployeeCode = r.EmployeeCode, RequestDate = r.ResignationDate, CreationDate = r.CreationDate, MainType = r.MainType, Notes = r.Comment, TrackCode = r.DisclaimerTrackCode ?? r.TrackCode })
                .Concat(vacations.Where(r => r.VacationRequestId == vacations.Where(v => v.UnitNumber == r.UnitNumber).Min(v => v.VacationRequestId))
                    .Select(r => new RequestRow { RequestCode = r.UnitNumber, RequestTypeCode = (int)ERequestType.VacationRequest, EmployeeCode = r.EmployeeId, RequestDate = r.FromDate, CreationDate = r.AddDate, MainType = r.MainType, Notes = r.Notes, TrackCode = r.DisclaimerTrackCode ?? r.TrackCode }));
            // Turn and signer are filtered by the repository and again in the common join.
            // Department and staff category are passed as null, so they never narrow this list.
            List<ChangeRequestsSignaturesDto> data = GetEmployeeRequestSignatures(_unitOfWork.DisclaimerRequestSignatureRepo.GetDisclaimerRequestSignatures(srchTurn, srchUserCode).Select(s => new SignatureRow { Code = s.DisclaimerRequestSignatureCode, RequestCode = s.RequestCode, RequestTypeCode = s.RequestTypeId, UserCode = s.UserCode, Turn = s.Turn, Comment = s.SignatureComment }),
                requests, srchTurn, srchUserCode, srchEmployeeCode, null, null, notActiveEmpsCheckBox);
            // The join needed the source type (resignation or vacation) to pair the rows; only
            // then is every row relabelled as a disclaimer for display.
            data.ForEach(p => p.RequestTypeCode = (int)ERequestType.DisclaimerRequest);
            return data;
        }

        /// <summary>Master requests of the type given (null: any type); each row carries its request's type.</summary>
        private List<ChangeRequestsSignaturesDto> GetMasterRequestRequestSignatures(int? srchTurn, int? srchUserCode, int? srchRequestTypeCode, int? srchEmployeeCode, string srchDepartmentCode, int? srchGeneralTypeCode, bool notActiveEmpsCheckBox, string country)
        {
            // With a null type every master request is kept. The steps below come from the same
            // filtered requests, so both sides share one filter.
            var requests = _unitOfWork.MasterRequestRepo.GetAll().Where(r => srchRequestTypeCode == null || r.RequestTypeCode == srchRequestTypeCode);
            // Each step takes its type from its own request through the navigation, so it always
            // equals the RequestRow's type. Comment is not set, so it stays null.
            return GetEmployeeRequestSignatures(requests.SelectMany(r => r.WfMasterRequestsSignatures).Select(s => new SignatureRow { Code = s.MasterRequestSignatureCode, RequestCode = s.MasterRequestCode, RequestTypeCode = s.MasterRequestCodeNavigation.RequestTypeCode, UserCode = s.UserCode, Turn = s.Turn }),
                requests.Select(r => new RequestRow { RequestCode = r.MasterRequestCode, RequestTypeCode = r.RequestTypeCode, EmployeeCode = r.EmployeeCode, RequestDate = r.RequestDate, CreationDate = r.CreationDate, MainType = r.MainType, TrackCode = r.TrackCode }),
                srchTurn, srchUserCode, srchEmployeeCode, srchDepartmentCode, srchGeneralTypeCode, notActiveEmpsCheckBox);
        }

        /// <summary>
        /// Change-day-off and compensation requests hang on a master request (RequestCode) but keep
        /// their chains in their own signature tables, the ones the notification counts read.
        /// </summary>
        private List<ChangeRequestsSignaturesDto> GetOwnChainSignatures<T>(IQueryable<T> signatures, ERequestType chain, int? srchTurn, int? srchUserCode, int? srchEmployeeCode, string srchDepartmentCode, int? srchGeneralTypeCode, bool notActiveEmpsCheckBox) where T : RequestSignature
            => GetEmployeeRequestSignatures(signatures.Select(s => new SignatureRow { Code = s.Id, RequestCode = s.RequestCode, RequestTypeCode = (int)chain, UserCode = s.UserCode, Turn = s.Turn, Comment = s.SignatureComment }),
                _unitOfWork.MasterRequestRepo.GetAll().Select(r => new RequestRow { RequestCode = r.MasterRequestCode, RequestTypeCode = (int)chain, EmployeeCode = r.EmployeeCode, RequestDate = r.RequestDate, CreationDate = r.CreationDate, MainType = r.MainType, TrackCode = r.TrackCode }),
                srchTurn, srchUserCode, srchEmployeeCode, srchDepartmentCode, srchGeneralTypeCode, notActiveEmpsCheckBox);

        /// <summary>
        /// Change-day-off steps are paired with master requests under the ChangeDayOffRequest code.
        /// </summary>
        private List<ChangeRequestsSignaturesDto> GetChangeDayoffRequestSignatures(int? srchTurn, int? srchUserCode, int? srchEmployeeCode, string srchDepartmentCode, int? srchGeneralTypeCode, bool notActiveEmpsCheckBox, string country)
            => GetOwnChainSignatures(_unitOfWork.ChangeDayOffRequestSignatureRepo.GetAll(), ERequestType.ChangeDayOffRequest, srchTurn, srchUserCode, srchEmployeeCode, srchDepartmentCode, srchGeneralTypeCode, notActiveEmpsCheckBox);

        /// <summary>
        /// Same pairing, for the compensation chain's own signature table.
        /// </summary>
        private List<ChangeRequestsSignaturesDto> GetCompensationRequestForADayOfRestSignatures(int? srchTurn, int? srchUserCode, int? srchEmployeeCode, string srchDepartmentCode, int? srchGeneralTypeCode, bool notActiveEmpsCheckBox, string country)
            => GetOwnChainSignatures(_unitOfWork.CompensationDayOfRequestSignatureRepo.GetAll(), ERequestType.CompensationRequestForADayOfRest, srchTurn, srchUserCode, srchEmployeeCode, srchDepartmentCode, srchGeneralTypeCode, notActiveEmpsCheckBox);

        /// <summary>
        /// The final-approval chain is paired with the same master requests under a separate code,
        /// keeping its rows apart from the first compensation chain.
        /// </summary>
        private List<ChangeRequestsSignaturesDto> GetFinalApprovalForCompensationRequestSignatures(int? srchTurn, int? srchUserCode, int? srchEmployeeCode, string srchDepartmentCode, int? srchGeneralTypeCode, bool notActiveEmpsCheckBox, string country)
            => GetOwnChainSignatures(_unitOfWork.CompensationDayOfRequestFinalSignatureRepo.GetAll(), ERequestType.FinalApprovalForCompensationRequest, srchTurn, srchUserCode, srchEmployeeCode, srchDepartmentCode, srchGeneralTypeCode, notActiveEmpsCheckBox);

        // The request types below are master requests of the engine (their chains are the master request's).
        private List<ChangeRequestsSignaturesDto> GetBonuseRequestSignatures(int? srchTurn, int? srchUserCode, int? srchEmployeeCode, string srchDepartmentCode, int? srchGeneralTypeCode, bool notActiveEmpsCheckBox, string country)
            => GetMasterRequestRequestSignatures(srchTurn, srchUserCode, (int)ERequestType.BonusRequest, srchEmployeeCode, srchDepartmentCode, srchGeneralTypeCode, notActiveEmpsCheckBox, country);

        /// <summary>
        /// Like the bonus getter, this pins one master request type and leaves the join to
        /// GetMasterRequestRequestSignatures.
        /// </summary>
        private List<ChangeRequestsSignaturesDto> GetVehicleRequestSignatures(int? srchTurn, int? srchUserCode, int? srchEmployeeCode, string srchDepartmentCode, int? srchGeneralTypeCode, bool notActiveEmpsCheckBox, string country)
            => GetMasterRequestRequestSignatures(srchTurn, srchUserCode, (int)ERequestType.VehicleRequest, srchEmployeeCode, srchDepartmentCode, srchGeneralTypeCode, notActiveEmpsCheckBox, country);

        private List<ChangeRequestsSignaturesDto> GetGeneralRequestSignatures(int? srchTurn, int? srchUserCode, int? srchEmployeeCode, string srchDepartmentCode, int? srchGeneralTypeCode, bool notActiveEmpsCheckBox, string country)
            => GetMasterRequestRequestSignatures(srchTurn, srchUserCode, (int)ERequestType.GeneralRequest, srchEmployeeCode, srchDepartmentCode, srchGeneralTypeCode, notActiveEmpsCheckBox, country);

        private List<ChangeRequestsSignaturesDto> GetNewJobRequestSignatures(int? srchTurn, int? srchUserCode, int? srchEmployeeCode, string srchDepartmentCode, int? srchGeneralTypeCode, bool notActiveEmpsCheckBox, string country)
            => GetMasterRequestRequestSignatures(srchTurn, srchUserCode, (int)ERequestType.NewJobRequest, srchEmployeeCode, srchDepartmentCode, srchGeneralTypeCode, notActiveEmpsCheckBox, country);

        /// <summary>
        /// Monthly-effects requests go through the same master-request path; only the type code
        /// differs.
        /// </summary>
        private List<ChangeRequestsSignaturesDto> GetMonthlyEffectsRequestSignatures(int? srchTurn, int? srchUserCode, int? srchEmployeeCode, string srchDepartmentCode, int? srchGeneralTypeCode, bool notActiveEmpsCheckBox, string country)
            => GetMasterRequestRequestSignatures(srchTurn, srchUserCode, (int)ERequestType.MonthlyEffectsRequest, srchEmployeeCode, srchDepartmentCode, srchGeneralTypeCode, notActiveEmpsCheckBox, country);

        private List<ChangeRequestsSignaturesDto> GetResidenceRequestSignatures(int? srchTurn, int? srchUserCode, int? srchEmployeeCode, string srchDepartmentCode, int? srchGeneralTypeCode, bool notActiveEmpsCheckBox, string country)
            => GetMasterRequestRequestSignatures(srchTurn, srchUserCode, (int)ERequestType.ResidenceRequest, srchEmployeeCode, srchDepartmentCode, srchGeneralTypeCode, notActiveEmpsCheckBox, country);

        private List<ChangeRequestsSignaturesDto> GetFinancialPaymentRequestSignatures(int? srchTurn, int? srchUserCode, int? srchEmployeeCode, string srchDepartmentCode, int? srchGeneralTypeCode, bool notActiveEmpsCheckBox, string country)
            => GetMasterRequestRequestSignatures(srchTurn, srchUserCode, (int)ERequestType.FinancialPaymentRequest, srchEmployeeCode, srchDepartmentCode, srchGeneralTypeCode, notActiveEmpsCheckBox, country);

        /// <summary>
        /// The HR variant of financial payment has its own type code, so its rows stay apart from
        /// FinancialPaymentRequest.
        /// </summary>
        private List<ChangeRequestsSignaturesDto> GetFinancialPaymentHrRequestSignatures(int? srchTurn, int? srchUserCode, int? srchEmployeeCode, string srchDepartmentCode, int? srchGeneralTypeCode, bool notActiveEmpsCheckBox, string country)
            => GetMasterRequestRequestSignatures(srchTurn, srchUserCode, (int)ERequestType.FinancialPaymentHrRequest, srchEmployeeCode, srchDepartmentCode, srchGeneralTypeCode, notActiveEmpsCheckBox, country);

        /// <summary>New-employees requests are for positions, not employees: only the step and signer filter them.</summary>
        private List<ChangeRequestsSignaturesDto> GetNewEmployeesRequestSignatures(int? srchTurn, int? srchUserCode)
            => _unitOfWork.NewEmployeesRequestSignatureRepo.GetAll().Where(p => (srchTurn == null || p.Turn == srchTurn) && (srchUserCode == null || p.UserCode == srchUserCode)).Select(p => new ChangeRequestsSignaturesDto
            {
                RequestDate = p.NewEmployeesRequestCodeNavigation.RequestDate,
                CreationDate = p.NewEmployeesRequestCodeNavigation.CreationDate,
                MainType = p.NewEmployeesRequestCodeNavigation.MainType,
                Turn = p.Turn,
                RequestTypeCode = (int)ERequestType.NewEmployeeRequest,
                PendingUserName = AppConfiguration.CurrentLanguage == Languages.Arabic ? p.UserCodeNavigation.Arabic_Name : p.UserCodeNavigation.Name,
                UserName = p.UserCodeNavigation.UserName,
                RequestSignatureCode = p.NewEmployeesRequestSignatureCode,
                OldUserCode = p.UserCode,
                Notes = p.NewEmployeesRequestCodeNavigation.Notes,
                Comment = p.SignatureComment
            }).ToList();

        /// <summary>
        /// Every filter, including department, staff category, active flag and country, is applied
        /// by GetPenaltyRequestSignatures. Here the rows are only mapped: RequestDate is the
        /// penalty date and Notes is the penalty's comment.
        /// </summary>
        private List<ChangeRequestsSignaturesDto> GetPenaltyRequestSignatures(int? srchTurn, int? srchUserCode, int? srchEmployeeCode, string srchDepartmentCode, int? srchGeneralTypeCode, bool notActiveEmpsCheckBox, string country)
            => _unitOfWork.PenaltyRequestSignaturesRepo.GetPenaltyRequestSignatures(srchTurn, srchUserCode, srchEmployeeCode, srchDepartmentCode, srchGeneralTypeCode, notActiveEmpsCheckBox, country).Select(p => new ChangeRequestsSignaturesDto
            {
                EmployeeCode = p.PenaltyRequestCodeNavigation.EmployeeCode,
                EmployeeName = AppConfiguration.CurrentLanguage == Languages.Arabic ? p.PenaltyRequestCodeNavigation.EmployeeCodeNavigation.ArabicName : p.PenaltyRequestCodeNavigation.EmployeeCodeNavigation.Name,
                RequestDate = p.PenaltyRequestCodeNavigation.PenaltyDate,
                CreationDate = p.PenaltyRequestCodeNavigation.CreationDate,
                MainType = p.PenaltyRequestCodeNavigation.MainType,
                Turn = p.Turn,
                RequestTypeCode = (int)ERequestType.PenaltyRequest,
                PendingUserName = AppConfiguration.CurrentLanguage == Languages.Arabic ? p.UserCodeNavigation.Arabic_Name : p.UserCodeNavigation.Name,
                UserName = p.UserCodeNavigation.UserName,
                RequestSignatureCode = p.PenaltyRequestSignatureCode,
                OldUserCode = p.UserCode,
                Notes = p.PenaltyRequestCodeNavigation.Comment,
                Comment = p.SignatureComment,
                TrackName = AppConfiguration.CurrentLanguage == Languages.Arabic ? p.PenaltyRequestCodeNavigation.TrackCodeNavigation.Name : p.PenaltyRequestCodeNavigation.TrackCodeNavigation.NameEn,
                DepartmentCode = p.PenaltyRequestCodeNavigation.EmployeeCodeNavigation.DepartmentCode,
                GeneralTypeCode = p.PenaltyRequestCodeNavigation.EmployeeCodeNavigation.GeneralTypeCode
            }).ToList();
    }
}

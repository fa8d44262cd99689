/*
 * Builds flat lists of workflow signature rows for seven request kinds: air ticket, new hire,
 * fingerprint, resignation, casual, loan and promotion. All seven share one row shape,
 * ChangeRequestsSignaturesDto. Each private method passes its search arguments unchanged to a
 * matching repository reached through _unitOfWork. It then projects each returned signature, with
 * its request, employee, track and assigned user, into that shape and materialises the result with
 * ToList. Every row is tagged with a RequestTypeCode from ERequestType and carries the signature
 * key and the user code on the signature, so lists of different kinds can be merged and each row
 * traced back to its source. Display names follow AppConfiguration.CurrentLanguage, read while
 * each list is built.
 */
using DAL.Workflow;
using DAL.Workflow.ApplicationContext;
using SharedKernel.Global;
using SharedKernel.Global.Log;
using Microsoft.EntityFrameworkCore;
using Models.Workflow;
using System.Linq;

namespace BLL.Workflow.AppServices
{
    public partial class ChangeRequestsSignaturesAppService : _IAppServices.IChangeRequestsSignaturesAppService, ILogData
    {
        #region Old Methods

        /// <summary>
        /// Returns signature rows for air ticket requests. All seven filter arguments go to the
        /// repository as they are, so how each one narrows the result, including the
        /// inactive-employees flag and the country, is decided there and not in this method.
        /// </summary>
        private System.Collections.Generic.List<ChangeRequestsSignaturesDto> GetAirticketRequestSignatures(int? srchTurn, int? srchUserCode, int? srchEmployeeCode, string srchDepartmentCode, int? srchGeneralTypeCode, bool notActiveEmpsCheckBox, string country)
        {
            // Most name lookups take the Arabic_Name or ArabicName column when the current
            // language is Arabic and Name otherwise. The track lookup in every method is the
            // exception: it takes Name for Arabic and NameEn for any other language. ToList runs
            // the query here, so the caller gets a fixed list whose names match the language set
            // at call time.
            var data = (from p in _unitOfWork.AirTicketRequestSignatureRepo.GetAirticketRequestSignatures(srchTurn, srchUserCode, srchEmployeeCode, srchDepartmentCode, srchGeneralTypeCode, notActiveEmpsCheckBox, country)
                        select new ChangeRequestsSignaturesDto
                        {
                            // For this kind, RequestDate is filled from TicketFromDate, so
                            // RequestDate and TicketFromDate hold the same value. Each method
                            // picks its own source for RequestDate (ticket from-date, creation
                            // date, request date, resignation date, event start, effect date).
                            // Keep this in mind when rows of several kinds are sorted or filtered
                            // by RequestDate together.
                            EmployeeCode = p.AirTicketRequestCodeNavigation.EmployeeCode,
                            EmployeeName = AppConfiguration.CurrentLanguage == Languages.Arabic ? p.AirTicketRequestCodeNavigation.EmployeeCodeNavigation.ArabicName : p.AirTicketRequestCodeNavigation.EmployeeCodeNavigation.Name,
                            RequestDate = p.AirTicketRequestCodeNavigation.TicketFromDate,
                            CreationDate = p.AirTicketRequestCodeNavigation.CreationDate,
                            TicketFromDate = p.AirTicketRequestCodeNavigation.TicketFromDate,
                            TicketToDate = p.AirTicketRequestCodeNavigation.TicketToDate,
                            AirTicketConditionName = AppConfiguration.CurrentLanguage == Languages.Arabic ? p.AirTicketRequestCodeNavigation.AirTicketConditionCodeNavigation.Arabic_Name : p.AirTicketRequestCodeNavigation.AirTicketConditionCodeNavigation.Name,
                            GoingAirlineName = AppConfiguration.CurrentLanguage == Languages.Arabic ? p.AirTicketRequestCodeNavigation.GoingAirlineCodeNavigation.Arabic_Name : p.AirTicketRequestCodeNavigation.GoingAirlineCodeNavigation.Name,
                            BackAirlineName = AppConfiguration.CurrentLanguage == Languages.Arabic ? p.AirTicketRequestCodeNavigation.BackAirlineCodeNavigation.Arabic_Name : p.AirTicketRequestCodeNavigation.BackAirlineCodeNavigation.Name,
                            MainType = p.AirTicketRequestCodeNavigation.MainType,
                            Turn = p.Turn,
                            PendingUserName = AppConfiguration.CurrentLanguage == Languages.Arabic ? p.UserCodeNavigation.Arabic_Name : p.UserCodeNavigation.Name,
                            UserName = p.UserCodeNavigation.UserName,
                            RequestTypeCode = (int)ERequestType.AirTicketRequest,
                            RequestSignatureCode = p.AirTicketRequestSignatureCode,
                            OldUserCode = p.UserCode,
                            Notes = p.AirTicketRequestCodeNavigation.Comment,
                            Comment = p.SignatureComment,
                            TrackName = AppConfiguration.CurrentLanguage == Languages.Arabic ? p.AirTicketRequestCodeNavigation.TrackCodeNavigation.Name : p.AirTicketRequestCodeNavigation.TrackCodeNavigation.NameEn,
                            DepartmentCode = p.AirTicketRequestCodeNavigation.EmployeeCodeNavigation.DepartmentCode,
                            GeneralTypeCode = p.AirTicketRequestCodeNavigation.EmployeeCodeNavigation.GeneralTypeCode
                        }).ToList();
            // The list is returned as built. When the repository yields no rows, the caller gets
            // an empty list, not null.
            return data;
        }

        /// <summary>
        /// Returns signature rows for new hire requests. Unlike the air ticket, fingerprint,
        /// resignation, loan and promotion methods, it takes no inactive-employees flag and no
        /// country, so those two filters are never applied to this kind.
        /// </summary>
        private System.Collections.Generic.List<ChangeRequestsSignaturesDto> GetNewHireRequestSignatures(int? srchTurn, int? srchUserCode, int? srchEmployeeCode, string srchDepartmentCode, int? srchGeneralTypeCode)
        {
            // Only the five search values are forwarded here. The projection below reads the
            // request and the assigned user through navigation properties on each signature.
            var data = (from p in _unitOfWork.NewHireRequestSignatureRepo.GetNewHireRequestSignatures(srchTurn, srchUserCode, srchEmployeeCode, srchDepartmentCode, srchGeneralTypeCode)
                        select new ChangeRequestsSignaturesDto
                        {
                            // No employee navigation is read for this kind. EmployeeName,
                            // DepartmentCode and GeneralTypeCode come straight from the new hire
                            // request. RequestDate falls back to the request's CreationDate, so
                            // both date fields hold the same value, and Notes is not set.
                            EmployeeCode = p.NewHireRequestCodeNavigation.EmployeeCode,
                            EmployeeName = AppConfiguration.CurrentLanguage == Languages.Arabic ? p.NewHireRequestCodeNavigation.Arabic_Name : p.NewHireRequestCodeNavigation.Name,
                            RequestDate = p.NewHireRequestCodeNavigation.CreationDate,
                            CreationDate = p.NewHireRequestCodeNavigation.CreationDate,
                            MainType = p.NewHireRequestCodeNavigation.MainType,
                            Turn = p.Turn,
                            PendingUserName = AppConfiguration.CurrentLanguage == Languages.Arabic ? p.UserCodeNavigation.Arabic_Name : p.UserCodeNavigation.Name,
                            UserName = p.UserCodeNavigation.UserName,
                            RequestTypeCode = (int)ERequestType.NewHireRequest,
                            Comment = p.SignatureComment,
                            RequestSignatureCode = p.NewHireRequestSignatureCode,
                            OldUserCode = p.UserCode,
                            TrackName = AppConfiguration.CurrentLanguage == Languages.Arabic ? p.NewHireRequestCodeNavigation.TrackCodeNavigation.Name : p.NewHireRequestCodeNavigation.TrackCodeNavigation.NameEn,
                            DepartmentCode = p.NewHireRequestCodeNavigation.DepartmentCode,
                            GeneralTypeCode = p.NewHireRequestCodeNavigation.GeneralTypeCode
                        }).ToList();
            return data;
        }

        /// <summary>
        /// Returns signature rows for fingerprint requests, passing all seven filter arguments
        /// unchanged to the fingerprint signature repository.
        /// </summary>
        private System.Collections.Generic.List<ChangeRequestsSignaturesDto> GetFingerprintRequestSignatures(int? srchTurn, int? srchUserCode, int? srchEmployeeCode, string srchDepartmentCode, int? srchGeneralTypeCode, bool notActiveEmpsCheckBox, string country)
        {
            var data = (from p in _unitOfWork.FingerPrintRequestSignatureRepo.GetFingerprintRequestSignatures(srchTurn, srchUserCode, srchEmployeeCode, srchDepartmentCode, srchGeneralTypeCode, notActiveEmpsCheckBox, country)
                        select new ChangeRequestsSignaturesDto
                        {
                            // This kind uses Id-named columns. EmployeeId feeds EmployeeCode,
                            // UserId feeds OldUserCode, and FingerPrintRequestSignatureId feeds
                            // RequestSignatureCode. CreationDate comes from RecordAddDate.
                            // Direction and RequestTime are set only by this method; no other
                            // method in this file sets them.
                            EmployeeCode = p.FingerPrintRequestCodeNavigation.EmployeeId,
                            EmployeeName = AppConfiguration.CurrentLanguage == Languages.Arabic ? p.FingerPrintRequestCodeNavigation.EmployeeCodeNavigation.ArabicName : p.FingerPrintRequestCodeNavigation.EmployeeCodeNavigation.Name,
                            RequestDate = p.FingerPrintRequestCodeNavigation.RequestDate,
                            CreationDate = p.FingerPrintRequestCodeNavigation.RecordAddDate,
                            Direction = p.FingerPrintRequestCodeNavigation.Direction,
                            RequestTime = p.FingerPrintRequestCodeNavigation.RequestTime,
                            MainType = p.FingerPrintRequestCodeNavigation.MainType,
                            Turn = p.Turn,
                            PendingUserName = AppConfiguration.CurrentLanguage == Languages.Arabic ? p.UserCodeNavigation.Arabic_Name : p.UserCodeNavigation.Name,
                            UserName = p.UserCodeNavigation.UserName,
                            RequestTypeCode = (int)ERequestType.FingerPrintRequest,
                            RequestSignatureCode = p.FingerPrintRequestSignatureId,
                            OldUserCode = p.UserId,
                            Notes = p.FingerPrintRequestCodeNavigation.Notes,
                            Comment = p.SignatureComment,
                            TrackName = AppConfiguration.CurrentLanguage == Languages.Arabic ? p.FingerPrintRequestCodeNavigation.TrackCodeNavigation.Name : p.FingerPrintRequestCodeNavigation.TrackCodeNavigation.NameEn,
                            DepartmentCode = p.FingerPrintRequestCodeNavigation.EmployeeCodeNavigation.DepartmentCode,
                            GeneralTypeCode = p.FingerPrintRequestCodeNavigation.EmployeeCodeNavigation.GeneralTypeCode
                        }).ToList();
            return data;
        }

        /// <summary>
        /// Returns signature rows for resignation requests. The assigned user comes through
        /// SecurityUserNavigation instead of UserCodeNavigation, but it fills the same
        /// PendingUserName and UserName fields as in the other methods.
        /// </summary>
        private System.Collections.Generic.List<ChangeRequestsSignaturesDto> GetResignationRequestSignatures(int? srchTurn, int? srchUserCode, int? srchEmployeeCode, string srchDepartmentCode, int? srchGeneralTypeCode, bool notActiveEmpsCheckBox, string country)
        {
            var data = (from p in _unitOfWork.ResignationRequestSignatureRepo.GetResignationRequestSignatures(srchTurn, srchUserCode, srchEmployeeCode, srchDepartmentCode, srchGeneralTypeCode, notActiveEmpsCheckBox, country)
                        select new ChangeRequestsSignaturesDto
                        {
                            // RequestDate holds the ResignationDate, and PostingDate and
                            // ResignationName are set only for this kind. As in every method here,
                            // Comment takes the signature's own SignatureComment. Notes, where a
                            // method sets it, takes a text field from the request.
                            EmployeeCode = p.ResignationRequestNavigation.EmployeeCode,
                            EmployeeName = AppConfiguration.CurrentLanguage == Languages.Arabic ? p.ResignationRequestNavigation.EmployeesCodeNavigation.ArabicName : p.ResignationRequestNavigation.EmployeesCodeNavigation.Name,
                            RequestDate = p.ResignationRequestNavigation.ResignationDate,
                            CreationDate = p.ResignationRequestNavigation.CreationDate,
                            PostingDate = p.ResignationRequestNavigation.PostingDate,
                            ResignationName = AppConfiguration.CurrentLanguage == Languages.Arabic ? p.ResignationRequestNavigation.ResignationReasonCodeNavigation.Arabic_Name : p.ResignationRequestNavigation.ResignationReasonCodeNavigation.Name,
                            Notes = p.ResignationRequestNavigation.Comment,
                            Comment = p.SignatureComment,
                            MainType = p.ResignationRequestNavigation.MainType,
                            Turn = p.Turn,
                            PendingUserName = AppConfiguration.CurrentLanguage == Languages.Arabic ? p.SecurityUserNavigation.Arabic_Name : p.SecurityUserNavigation.Name,
                            UserName = p.SecurityUserNavigation.UserName,
                            RequestTypeCode = (int)ERequestType.ResignationRequest,
                            RequestSignatureCode = p.ResignationRequestSignatureCode,
                            OldUserCode = p.UserCode,
                            TrackName = AppConfiguration.CurrentLanguage == Languages.Arabic ? p.ResignationRequestNavigation.TrackCodeNavigation.Name : p.ResignationRequestNavigation.TrackCodeNavigation.NameEn,
                            DepartmentCode = p.ResignationRequestNavigation.EmployeesCodeNavigation.DepartmentCode,
                            GeneralTypeCode = p.ResignationRequestNavigation.EmployeesCodeNavigation.GeneralTypeCode
                        }).ToList();
            return data;
        }

        /// <summary>
        /// Returns signature rows for casual requests, filtered only by turn and user. No employee,
        /// department, general type, inactive-employees or country filter exists for this kind.
        /// </summary>
        private System.Collections.Generic.List<ChangeRequestsSignaturesDto> GetCasualRequestSignatures(int? srchTurn, int? srchUserCode)
        {
            // The navigations here are WF_CasualRequest, SecurityUser and WF_Track. They fill the
            // same fields that the differently named navigations fill in the other methods.
            var data = (from p in _unitOfWork.CasualRequestSignatureRepo.GetCasualRequestSignatures(srchTurn, srchUserCode)
                        select new ChangeRequestsSignaturesDto
                        {
                            // Casual requests carry no employee link in this projection.
                            // EmployeeCode, EmployeeName, DepartmentCode and GeneralTypeCode are
                            // never set, so any later filter or grouping on them sees whatever the
                            // DTO holds by default for these rows. RequestDate and EventDateFrom
                            // both take the event start.
                            RequestDate = p.WF_CasualRequest.EventDateFrom,
                            CreationDate = p.WF_CasualRequest.CreationDate,
                            EventDateFrom = p.WF_CasualRequest.EventDateFrom,
                            EventDateTo = p.WF_CasualRequest.EventDateTo,
                            EventLocation = p.WF_CasualRequest.EventLocation,
                            AttendeesCount = p.WF_CasualRequest.AttendeesCount,
                            Notes = p.WF_CasualRequest.Comment,
                            Comment = p.SignatureComment,
                            MainType = p.WF_CasualRequest.MainType,
                            Turn = p.Turn,
                            PendingUserName = AppConfiguration.CurrentLanguage == Languages.Arabic ? p.SecurityUser.Arabic_Name : p.SecurityUser.Name,
                            UserName = p.SecurityUser.UserName,
                            RequestTypeCode = (int)ERequestType.CasualRequest,
                            RequestSignatureCode = p.CasualRequestSignatureCode,
                            OldUserCode = p.UserCode,
                            TrackName = AppConfiguration.CurrentLanguage == Languages.Arabic ? p.WF_CasualRequest.WF_Track.Name : p.WF_CasualRequest.WF_Track.NameEn
                        }).ToList();
            return data;
        }

        /// <summary>
        /// Returns signature rows for loan requests, forwarding all seven filter arguments to the
        /// loan signature repository as they are.
        /// </summary>
        private System.Collections.Generic.List<ChangeRequestsSignaturesDto> GetLoanRequestSignatures(int? srchTurn, int? srchUserCode, int? srchEmployeeCode, string srchDepartmentCode, int? srchGeneralTypeCode, bool notActiveEmpsCheckBox, string country)
        {
            var data = (from p in _unitOfWork.LoanRequestSignatureRepo.GetLoanRequestSignatures(srchTurn, srchUserCode, srchEmployeeCode, srchDepartmentCode, srchGeneralTypeCode, notActiveEmpsCheckBox, country)
                        select new ChangeRequestsSignaturesDto
                        {
                            // Notes holds the loan's RequestReason, not a comment column.
                            // LoanType, LoanAmount and NumberOfInstallments are set only by this
                            // method. As with fingerprints, the employee, user and signature keys
                            // come from Id-named columns, and CreationDate comes from
                            // RecordAddDate.
                            EmployeeCode = p.LoanRequestCodeNavigation.EmployeeId,
                            EmployeeName = AppConfiguration.CurrentLanguage == Languages.Arabic ? p.LoanRequestCodeNavigation.EmployeeCodeNavigation.ArabicName : p.LoanRequestCodeNavigation.EmployeeCodeNavigation.Name,
                            RequestDate = p.LoanRequestCodeNavigation.RequestDate,
                            CreationDate = p.LoanRequestCodeNavigation.RecordAddDate,
                            Notes = p.LoanRequestCodeNavigation.RequestReason,
                            Comment = p.SignatureComment,
                            LoanType = AppConfiguration.CurrentLanguage == Languages.Arabic ? p.LoanRequestCodeNavigation.LoanTypeCodeNavigation.Arabic_Name : p.LoanRequestCodeNavigation.LoanTypeCodeNavigation.Name,
                            LoanAmount = p.LoanRequestCodeNavigation.LoanAmount,
                            NumberOfInstallments = p.LoanRequestCodeNavigation.NumberOfInstallments,
                            MainType = p.LoanRequestCodeNavigation.MainType,
                            Turn = p.Turn,
                            PendingUserName = AppConfiguration.CurrentLanguage == Languages.Arabic ? p.UserCodeNavigation.Arabic_Name : p.UserCodeNavigation.Name,
                            UserName = p.UserCodeNavigation.UserName,
                            RequestTypeCode = (int)ERequestType.LoanRequest,
                            RequestSignatureCode = p.LoanRequestSignatureId,
                            OldUserCode = p.UserId,
                            TrackName = AppConfiguration.CurrentLanguage == Languages.Arabic ? p.LoanRequestCodeNavigation.TrackCodeNavigation.Name : p.LoanRequestCodeNavigation.TrackCodeNavigation.NameEn,
                            DepartmentCode = p.LoanRequestCodeNavigation.EmployeeCodeNavigation.DepartmentCode,
                            GeneralTypeCode = p.LoanRequestCodeNavigation.EmployeeCodeNavigation.GeneralTypeCode
                        }).ToList();
            return data;
        }

        /// <summary>
        /// Returns signature rows for promotion requests through PromotionRequestSignaturRepo, with
        /// all seven filter arguments forwarded unchanged.
        /// </summary>
        private System.Collections.Generic.List<ChangeRequestsSignaturesDto> GetPromotionRequestSignatures(int? srchTurn, int? srchUserCode, int? srchEmployeeCode, string srchDepartmentCode, int? srchGeneralTypeCode, bool notActiveEmpsCheckBox, string country)
        {
            var data = (from p in _unitOfWork.PromotionRequestSignaturRepo.GetPromotionRequestSignatures(srchTurn, srchUserCode, srchEmployeeCode, srchDepartmentCode, srchGeneralTypeCode, notActiveEmpsCheckBox, country)
                        select new ChangeRequestsSignaturesDto
                        {
                            // RequestDate and EffectDate both hold the promotion's EffectDate, and
                            // PromotionReasonName is set only for this kind. The employee,
                            // department and general type values come through the employee
                            // navigation, and the pending user comes through the security user
                            // navigation.
                            EmployeeCode = p.WfPromotionRequestCodeNavgation.EmployeeCode,
                            EmployeeName = AppConfiguration.CurrentLanguage == Languages.Arabic ? p.WfPromotionRequestCodeNavgation.EmployeesCodeNavgation.ArabicName : p.WfPromotionRequestCodeNavgation.EmployeesCodeNavgation.Name,
                            RequestDate = p.WfPromotionRequestCodeNavgation.EffectDate,
                            CreationDate = p.WfPromotionRequestCodeNavgation.CreationDate,
                            Notes = p.WfPromotionRequestCodeNavgation.Comment,
                            Comment = p.SignatureComment,
                            EffectDate = p.WfPromotionRequestCodeNavgation.EffectDate,
                            PromotionReasonName = AppConfiguration.CurrentLanguage == Languages.Arabic ? p.WfPromotionRequestCodeNavgation.PromotionReasonsCodeNagation.Arabic_Name : p.WfPromotionRequestCodeNavgation.PromotionReasonsCodeNagation.Name,
                            MainType = p.WfPromotionRequestCodeNavgation.MainType,
                            Turn = p.Turn,
                            PendingUserName = AppConfiguration.CurrentLanguage == Languages.Arabic ? p.SecurityUserCodeNavgation.Arabic_Name : p.SecurityUserCodeNavgation.Name,
                            UserName = p.SecurityUserCodeNavgation.UserName,
                            RequestTypeCode = (int)ERequestType.PromotionRequest,
                            RequestSignatureCode = p.PromotionRequestSignatureCode,
                            OldUserCode = p.UserCode,
                            TrackName = AppConfiguration.CurrentLanguage == Languages.Arabic ? p.WfPromotionRequestCodeNavgation.TrackCodeNavgation.Name : p.WfPromotionRequestCodeNavgation.TrackCodeNavgation.NameEn,
                            DepartmentCode = p.WfPromotionRequestCodeNavgation.EmployeesCodeNavgation.DepartmentCode,
                            GeneralTypeCode = p.WfPromotionRequestCodeNavgation.EmployeesCodeNavgation.GeneralTypeCode
                        }).ToList();
            // Like the other methods, this returns the materialised list. A caller merging kinds
            // can tell the rows apart by RequestTypeCode and act on a row through
            // RequestSignatureCode and OldUserCode.
            return data;
        }

        #endregion
    }
}

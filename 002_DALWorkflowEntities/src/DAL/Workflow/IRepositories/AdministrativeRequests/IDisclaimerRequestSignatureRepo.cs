/*
 * Declares the data access for disclaimer request signatures: saving signatures and their files,
 * reading a user's signatures as a page or as a query, counts and pending lists per request, and
 * track and step look-ups. The same file adds plain IRepository contracts for resignation requests
 * and their signatures.
 */
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.AdministrativeRequests;
using DAL.Workflow.Entities.AttendanceRequests;
using DAL.Workflow.Models;
using DALTATO.ExtensionMethods.Paging;
using SharedKernel.Global;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DAL.Workflow.IRepositories.AdministrativeRequests
{
    public partial interface IDisclaimerRequestSignatureRepo : IDisposable
    {
        void SaveDisclaimerRequestSignFromReq(List<DisclaimerRequestSignature> entities);
        long GetSignatureIdForNotificationFirstSign(long RequestCode);
        PagingResult<DisclaimerRequestModel> GetDisclaimerRequestSignaturesByUser(RequestSearchModel searchModel);
        /// <summary>
        /// Takes and returns IQueryable&lt;DisclaimerRequestModel&gt;, so it can be chained onto
        /// the query from GetDisclaimerRequestSignaturesByUserQueryable.
        /// </summary>
        IQueryable<DisclaimerRequestModel> ApplayQuickSearch(RequestSearchModel search, IQueryable<DisclaimerRequestModel> lstRequests);
        IQueryable<DisclaimerRequestModel> GetDisclaimerRequestSignaturesByUserQueryable(RequestSearchModel searchModel);
        DisclaimerRequestSignature GetDisclaimerSignatureById(int disclaimerRequestSignatureCode);
        /// <summary>
        /// Returns text in the given language rather than a list of signatures.
        /// </summary>
        string GetPendingDisclaimerRequestSignatures(int requestCode, Languages languages);
        int GetCountByUser(int userId);
        void SaveDisclaimerSignaturFils(List<RequestSignaturesFile> RequestSignaturesFiles);
        /// <summary>
        /// Returns an int and sets nextSignId through out, so the caller also gets the following
        /// signature's id. The code list is optional and defaults to null.
        /// </summary>
        int SaveDisclaimerSignatures(DisclaimerRequestSignature entity, out long nextSignId, List<int> disclaimerRequestSignatureCodes = null);
        List<DisclaimerRequestSignature> GetDisclaimerRequestSignatures(int requestCode);
        List<DisclaimerRequestSignature> GetAllDisclaimerRequestSignatures();
        int GetSignatureStepNumber(long signatureCode);
        bool CheckHavePendingRequestByTrackId(int trackId);
        void SaveDisclaimerRequestSignatures(DisclaimerRequestSignature model, int delegatedUserCode, int changedBy, DateTime changeDate, int oldUserCode);
        void UpdateDisclaimerRequestSignaturesForNotActiveEmps(DisclaimerRequestSignature model);
        List<VacationRequest> GetVacationRequests(int unitNumber);
    }

    public partial interface IResignationRequestRepo : IRepository<ResignationRequest> { }

    public partial interface IResignationRequestSignatureRepo : IRepository<ResignationRequestSignature> { }
}

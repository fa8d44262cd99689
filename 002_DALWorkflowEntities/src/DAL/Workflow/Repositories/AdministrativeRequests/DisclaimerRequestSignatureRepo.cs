/*
 * Keeps the disclaimer signature records attached to resignation and vacation requests, reading
 * and updating them through one EF Core WorkflowContext. The read side builds a per-user list as a
 * union of two joins (signature with resignation, signature with vacation), then narrows it with
 * an optional quick search and pages it, and adds counts and lookups. The write side centres on
 * SaveDisclaimerSignatures: it copies one signer's decision onto the tracked row, then passes the
 * turn to the next ordered step, closes out an unordered track, or sets the parent request's
 * DisclaimerDepartmentApproval to Approved or Refused. A resignation is matched by
 * ResignationRequestCode and vacations by UnitNumber, which can match several rows. No method here
 * calls SaveChanges, so every Added or Modified entity reaches the database only when the shared
 * context is saved.
 */
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.AdministrativeRequests;
using DAL.Workflow.Entities.AttendanceRequests;
using DAL.Workflow.IRepositories.AdministrativeRequests;
using DAL.Workflow.Models;
using Microsoft.EntityFrameworkCore;
using DALTATO.ExtensionMethods.Paging;
using SharedKernel.Global;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace DAL.Workflow.Repositories.AdministrativeRequests
{
    public partial class DisclaimerRequestSignatureRepo : IDisclaimerRequestSignatureRepo
    {
        /// <summary>
        /// Every method uses this one context, so all tracked edits made by different methods land
        /// in the same unit of work. Dispose sets it to null, so any call after disposal throws
        /// NullReferenceException.
        /// </summary>
        protected WorkflowContext _context;
        public DisclaimerRequestSignatureRepo(WorkflowContext context)
        {
            _context = context;
        }

        /// <summary>
        /// Runs the managed cleanup through the virtual overload. A second call does nothing
        /// because it finds _context already null.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// On the finalizer path (disposing false) the managed context is left untouched.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposing)
            {
                return;
            }
            if (_context == null)
            {
                return;
            }
            _context.Dispose();
            _context = null;
        }

        /// <summary>
        /// The rows are only queued as Added in the context; nothing is written until the context
        /// is saved.
        /// </summary>
        public void SaveDisclaimerRequestSignFromReq(List<DisclaimerRequestSignature> entities)
        {
            _context.DisclaimerRequestSignatures.AddRange(entities);
        }

        public long GetSignatureIdForNotificationFirstSign(long RequestCode)
        {
            // Returns the code of the step-1 signature of the request, or 0 from FirstOrDefault
            // when the request has none.
            return _context.DisclaimerRequestSignatures.Where(p => p.RequestCode == RequestCode && p.StepNumber == 1).Select(p =>  p.DisclaimerRequestSignatureCode ).FirstOrDefault();
        }


        public PagingResult<DisclaimerRequestModel> GetDisclaimerRequestSignaturesByUser(RequestSearchModel searchModel)
        {

            // The query is still unexecuted here, so the quick-search filter composes into the
            // same SQL before paging.
            IQueryable<DisclaimerRequestModel> lstRequests = GetDisclaimerRequestSignaturesByUserQueryable(searchModel);
            // The quick search applies only when the flag is set and the text is non-empty;
            // otherwise any search text is ignored.
            if (searchModel.IsQuickSearch && !string.IsNullOrEmpty(searchModel.SrchQuickSearch))
            {
                lstRequests = ApplayQuickSearch(searchModel, lstRequests);
            }
            return lstRequests.ToPagingResult(searchModel.PagingRequest);
        }

        /// <summary>
        /// Adds an OR filter over the text fields, the employee code and the creation day to the
        /// query it is given, and returns the narrowed query without running it.
        /// </summary>
        public IQueryable<DisclaimerRequestModel> ApplayQuickSearch(RequestSearchModel search, IQueryable<DisclaimerRequestModel> lstRequests)
        {

            // Stays null unless the text parses exactly as yyyy-MM-dd. For ordinary text such as a
            // name, the day comparison then tests against null and only the string fields can
            // match.
            DateTime? dateNewFromat = null;

            if (DateTime.TryParseExact(search.SrchQuickSearch,
          "yyyy-MM-dd",
            CultureInfo.InvariantCulture,
            DateTimeStyles.AdjustToUniversal, out DateTime dateValue))
            {
                dateNewFromat = dateValue;


            }



            // A row passes if the text is a substring of the employee name, type name or comment,
            // equals the employee code written as text, or gives the same calendar day as the
            // creation date. For example, the text 1234 matches employee code 1234 exactly, but
            // also any name or comment containing those digits.
            lstRequests = lstRequests.Where(p => p.EmployeeName.Contains(search.SrchQuickSearch) || p.RequestTypeName.Contains(search.SrchQuickSearch) || p.SignatureComment.Contains(search.SrchQuickSearch) || p.RequestTypeName.Contains(search.SrchQuickSearch) || p.EmployeeCode.ToString() == search.SrchQuickSearch || p.CreationDate.Date == dateNewFromat).AsQueryable();
            return lstRequests;
        }


        public IQueryable<DisclaimerRequestModel> GetDisclaimerRequestSignaturesByUserQueryable(RequestSearchModel searchModel)
        {
            // The language is read once into a local bool, so the ternaries in both projections
            // pick a column using a constant instead of reading configuration per row.
            bool isArabicLanguage = AppConfiguration.CurrentLanguage == Languages.Arabic;
            // Loads only the request types with ids 7 and 11 into memory. Their display names then
            // enter the query as constants rather than as an extra join.
            List<WfRequestType> lstRequestsType = _context.WfRequestTypes.Where(p => p.RequestTypeId == 7 || p.RequestTypeId == 11).ToList();
            string resignationRequestTypeName = lstRequestsType.Where(p => p.RequestTypeId == 7).Select(crq => isArabicLanguage ? crq.RequestTypeName : crq.RequestTypeNameEn).FirstOrDefault();
            string vacationRequestTypeName = lstRequestsType.Where(p => p.RequestTypeId == 11).Select(crr => isArabicLanguage ? crr.RequestTypeName : crr.RequestTypeNameEn).FirstOrDefault();
            // Each branch keeps the user's signatures with Turn 0 or 1 and applies optional
            // filters, where a null or empty value skips the filter. The two status groups are ORs
            // of flags, so at least one Dept flag and one Signature flag must be true or no row
            // matches. For example, with DeptPending and SignatureAccepted set, a row needs a
            // department-pending parent and Approved == 1. A pending signature also needs the
            // parent still department-pending. Union is a set operation, so identical projected
            // rows from the two branches collapse into one.
            var queryable =
               (from disclaimer in _context.DisclaimerRequestSignatures
                join resignationRequest in (_context.ResignationRequests
                                            .Include(p => p.EmployeesCodeNavigation)
                                            .Include(p => p.HRApprovalStatusNavigation)
                                            .Include(p => p.DisclaimerDepartmentApprovalNavigation))
                on disclaimer.RequestCode equals resignationRequest.ResignationRequestCode
                where (disclaimer.Turn == 0 || disclaimer.Turn == 1) && disclaimer.UserCode == searchModel.SrchUserId
                      && (!searchModel.SrchMainType.HasValue || resignationRequest.MainType == searchModel.SrchMainType)
                      && (!searchModel.FromCreationDate.HasValue || resignationRequest.CreationDate >= searchModel.FromCreationDate)
                      && (!searchModel.ToCreationDate.HasValue || resignationRequest.CreationDate <= searchModel.ToCreationDate)
                      && (!searchModel.SrchEmployeeId.HasValue || resignationRequest.EmployeeCode == searchModel.SrchEmployeeId)
                      && (string.IsNullOrEmpty(searchModel.SrchSection) || resignationRequest.EmployeesCodeNavigation.SectionCode == searchModel.SrchSection)
                      && ((searchModel.DeptPending && resignationRequest.DisclaimerDepartmentApproval == (byte)RequestStatus.Pending)
                          || (searchModel.DeptAccepted && resignationRequest.DisclaimerDepartmentApproval == (byte)RequestStatus.Approved)
                          || (searchModel.DeptRefused && resignationRequest.DisclaimerDepartmentApproval == (byte)RequestStatus.Refused))
                      && ((searchModel.SignaturePending && disclaimer.Approved == 0 && resignationRequest.DisclaimerDepartmentApproval == (byte)RequestStatus.Pending)
                          || (searchModel.SignatureAccepted && disclaimer.Approved == 1)
                          || (searchModel.SignatureRefused && disclaimer.Approved == 2))

                select new DisclaimerRequestModel
                {
                    // The resignation branch's type name comes from the name loaded above, not
                    // from the signature's own RequestTypeId.
                    RequestCode = disclaimer.RequestCode,
                    DisclaimerRequestSignatureCode = disclaimer.DisclaimerRequestSignatureCode,
                    SignatureApprove = disclaimer.Approved,
                    EmployeeCode = resignationRequest.EmployeeCode,
                    EmployeeName = isArabicLanguage ? resignationRequest.EmployeesCodeNavigation.ArabicName : resignationRequest.EmployeesCodeNavigation.Name,
                    CreationDate = resignationRequest.CreationDate,
                    DepartmentApprovalName = isArabicLanguage ? resignationRequest.DisclaimerDepartmentApprovalNavigation.RequestStatusName : resignationRequest.DisclaimerDepartmentApprovalNavigation.RequestStatusNameEn,
                    HRApprovalName = isArabicLanguage ? resignationRequest.HRApprovalStatusNavigation.RequestStatusName : resignationRequest.HRApprovalStatusNavigation.RequestStatusNameEn,
                    SignatureComment = disclaimer.SignatureComment,
                    MainType = resignationRequest.MainType,
                    RequestTypeId = disclaimer.RequestTypeId,
                    RequestTypeName = resignationRequestTypeName,
                    CreatedBy = resignationRequest.CreatedBy
                })
                .Union(

                (from disclaimer in _context.DisclaimerRequestSignatures
                 join vacationRequest in (_context.VacationRequests
                                            .Include(p => p.EmployeeCodeNavigation))
                 on disclaimer.RequestCode equals vacationRequest.UnitNumber

                 where (disclaimer.Turn == 0 || disclaimer.Turn == 1) && disclaimer.UserCode == searchModel.SrchUserId
                       && (!searchModel.SrchMainType.HasValue || vacationRequest.MainType == searchModel.SrchMainType)
                       && (!searchModel.FromCreationDate.HasValue || vacationRequest.AddDate >= searchModel.FromCreationDate)
                       && (!searchModel.ToCreationDate.HasValue || vacationRequest.AddDate <= searchModel.ToCreationDate)
                       && (!searchModel.SrchEmployeeId.HasValue || vacationRequest.EmployeeId == searchModel.SrchEmployeeId)
                       && (string.IsNullOrEmpty(searchModel.SrchSection) || vacationRequest.EmployeeCodeNavigation.SectionCode == searchModel.SrchSection)
                       && ((searchModel.DeptPending && vacationRequest.DisclaimerDepartmentApproval == (byte)RequestStatus.Pending)
                           || (searchModel.DeptAccepted && vacationRequest.DisclaimerDepartmentApproval == (byte)RequestStatus.Approved)
                           || (searchModel.DeptRefused && vacationRequest.DisclaimerDepartmentApproval == (byte)RequestStatus.Refused))
                       && ((searchModel.SignaturePending && disclaimer.Approved == 0 && vacationRequest.DisclaimerDepartmentApproval == (byte)RequestStatus.Pending)
                           || (searchModel.SignatureAccepted && disclaimer.Approved == 1)
                           || (searchModel.SignatureRefused && disclaimer.Approved == 2))

                 select new DisclaimerRequestModel
                 {
                     // The vacation branch maps EmployeeId, AddDate and AddBy onto the same member
                     // names and order as the resignation branch. Union needs both projections to
                     // have an identical shape. One signature joins every vacation row with the
                     // same UnitNumber.
                     RequestCode = disclaimer.RequestCode,
                     DisclaimerRequestSignatureCode = disclaimer.DisclaimerRequestSignatureCode,
                     SignatureApprove = disclaimer.Approved,
                     EmployeeCode = vacationRequest.EmployeeId,
                     EmployeeName = isArabicLanguage ? vacationRequest.EmployeeCodeNavigation.ArabicName : vacationRequest.EmployeeCodeNavigation.Name,
                     CreationDate = vacationRequest.AddDate,
                     DepartmentApprovalName = isArabicLanguage ? vacationRequest.DisclaimerDepartmentApprovalNavigation.RequestStatusName : vacationRequest.DisclaimerDepartmentApprovalNavigation.RequestStatusNameEn,
                     HRApprovalName = isArabicLanguage ? vacationRequest.HRApprovalStatusNavigation.RequestStatusName : vacationRequest.HRApprovalStatusNavigation.RequestStatusNameEn,
                     SignatureComment = disclaimer.SignatureComment,
                     MainType = vacationRequest.MainType,
                     RequestTypeId = disclaimer.RequestTypeId,
                     RequestTypeName = vacationRequestTypeName,
                     CreatedBy = vacationRequest.AddBy
                 }));

            return queryable.AsQueryable();
        }



        /// <summary>
        /// Returns the signature with its user and status navigations loaded, or null when no row
        /// has that code.
        /// </summary>
        public DisclaimerRequestSignature GetDisclaimerSignatureById(int disclaimerRequestSignatureCode)
        {
            return _context.DisclaimerRequestSignatures
                 .Include(p => p.SecurityUserNavigation)
                 .Include(x => x.WFRequestStatusNavigation)
                 .FirstOrDefault(p => p.DisclaimerRequestSignatureCode == disclaimerRequestSignatureCode);
        }


        /// <summary>
        /// Finds the signer who currently holds the turn (Turn 0, not yet approved) and returns
        /// that employee's Arabic or other name, chosen by the passed language rather than the app
        /// configuration. With no such row it returns an empty string; with several, the first one
        /// the database returns.
        /// </summary>
        public string GetPendingDisclaimerRequestSignatures(int requestCode, Languages languages)
        {
            var model = _context.DisclaimerRequestSignatures
                .Where(w => w.Turn == 0 && w.Approved == 0 && w.RequestCode == requestCode)
                .Include(x => x.SecurityUserNavigation)
                .ThenInclude(x => x.EmployeeCodeNavigation)
                .FirstOrDefault();
            if (model == null)
                return string.Empty;
            return languages == Languages.Arabic ? model.SecurityUserNavigation.EmployeeCodeNavigation.ArabicName : model.SecurityUserNavigation.EmployeeCodeNavigation.Name;
        }

        /// <summary>
        /// Copies only the decision fields (turn, approval, comment, dates, time, amount) from the
        /// incoming entity onto the tracked row. UserCode, StepNumber and RequestCode keep their
        /// stored values.
        /// </summary>
        private void SetSignatureValues(DisclaimerRequestSignature entity,
       DisclaimerRequestSignature requestSignature)
        {
            requestSignature.Turn = entity.Turn;
            requestSignature.Approved = entity.Approved;
            requestSignature.SignatureComment = entity.SignatureComment;
            requestSignature.SignatureDate = entity.SignatureDate;
            requestSignature.SignatureDateHijri = entity.SignatureDateHijri;
            requestSignature.SignatureTime = entity.SignatureTime;
            requestSignature.SignatureTime = entity.SignatureTime;
            requestSignature.AmountRemaining = entity.AmountRemaining;
            _context.Entry(requestSignature).State = EntityState.Modified;
        }

        /// <summary>
        /// Called for a refused signature. A refusal ends the disclaimer for the parent request
        /// immediately, whatever step it came from; when no vacation row shares the UnitNumber, the
        /// loop simply changes nothing.
        /// </summary>
        private void HandleLastStepRequestEffect(DisclaimerRequestSignature entity)
        {
            // A refusal refuses the resignation, or every vacation row sharing the UnitNumber.
            if (entity.RequestTypeId == RequestType.ResignationRequest.Value())
            {
                ResignationRequest resignationRequest = _context.ResignationRequests.FirstOrDefault(p => p.ResignationRequestCode == entity.RequestCode);
                resignationRequest.DisclaimerDepartmentApproval = (byte)RequestStatus.Refused;
                _context.Entry(resignationRequest).State = EntityState.Modified;
            }
            else
            {
                foreach (VacationRequest vacationRequest in _context.VacationRequests.Where(p => p.UnitNumber == entity.RequestCode).ToList())
                {
                    vacationRequest.DisclaimerDepartmentApproval = (byte)RequestStatus.Refused;
                    _context.Entry(vacationRequest).State = EntityState.Modified;
                }
            }
        }

        private void HandleNextApprovedUnOrderedStep(DisclaimerRequestSignature entity,
            List<int> disclaimerRequestSignatureCodes,
            bool allowDoMultiSignatureForSameRequest,
            DisclaimerRequestSignature requestSignature)
        {
            // Reads the WFAllUserMustApprove parameter through a raw scalar query. When it is
            // present and parses as false, this single approval is enough to mark the parent
            // Approved, whether or not other signers remain. Text that Convert.ToBoolean cannot
            // parse throws FormatException.
            string result = _context.GetSqlQueryScalar(string.Format(ConfigParametersKeys.QueryGetConfigParameterValueByKey, ConfigParametersKeys.WFAllUserMustApprove)).ToString();
            if (!string.IsNullOrEmpty(result) && !Convert.ToBoolean(result))
            {
                if (entity.RequestTypeId == ((int)RequestType.ResignationRequest))
                {
                    ResignationRequest resignationRequest = _context.ResignationRequests.Where(p => p.ResignationRequestCode == entity.RequestCode).FirstOrDefault();
                    resignationRequest.DisclaimerDepartmentApproval = (byte)RequestStatus.Approved;
                    _context.Entry(resignationRequest).State = EntityState.Modified;
                }
                else
                {
                    foreach (VacationRequest vacationRequest in _context.VacationRequests.Where(p => p.UnitNumber == entity.RequestCode).ToList())
                    {
                        vacationRequest.DisclaimerDepartmentApproval = (byte)RequestStatus.Approved;
                        _context.Entry(vacationRequest).State = EntityState.Modified;

                    }
                }
            }

            // When one user may not sign a request several times, all of this user's matching
            // records get the same decision and are marked Turn 1. The request is then closed if
            // no record is left with a Turn other than 1, counting the tracked (unsaved) changes.
            if (!allowDoMultiSignatureForSameRequest)
            {
                foreach (DisclaimerRequestSignature item in _context.DisclaimerRequestSignatures.Where(p => p.RequestCode == entity.RequestCode && p.UserCode == entity.UserCode).ToList())
                {
                    item.SignatureComment = requestSignature.SignatureComment;
                    item.Approved = requestSignature.Approved;
                    item.SignatureDate = requestSignature.SignatureDate;
                    item.SignatureTime = requestSignature.SignatureTime;
                    item.SignatureDateHijri = requestSignature.SignatureDateHijri;
                    item.Turn = 1;
                    _context.Entry(item).State = EntityState.Modified;
                }

                // ToList below matters as well. A tracked query returns the tracked instances with
                // their in-memory Turn, so counting in memory sees the Turn 1 values just set,
                // whereas a database-side Count would see only the stored values.
                _context.ChangeTracker.DetectChanges();
                if (_context.DisclaimerRequestSignatures.Where(b => b.RequestCode == entity.RequestCode).ToList().Count(b => b.Turn != 1) == 0)
                {
                    if (entity.RequestTypeId == ((int)RequestType.ResignationRequest))
                    {
                        // Single requires exactly one resignation with this code and throws on
                        // zero or on several.
                        ResignationRequest resignationRequest = _context.ResignationRequests.Single(p => p.ResignationRequestCode == entity.RequestCode);
                        resignationRequest.DisclaimerDepartmentApproval = (byte)RequestStatus.Approved;
                        _context.Entry(resignationRequest).State = EntityState.Modified;
                    }
                    else
                    {
                        foreach (VacationRequest vacationRequest in _context.VacationRequests.Where(p => p.UnitNumber == entity.RequestCode).ToList())
                        {
                            vacationRequest.DisclaimerDepartmentApproval = (byte)RequestStatus.Approved;
                            _context.Entry(vacationRequest).State = EntityState.Modified;

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reached when the approving signature is the last open one (at most one row counted as
        /// open), so the whole disclaimer becomes Approved. For vacations, every row with the
        /// UnitNumber is updated.
        /// </summary>
        private void HandleNextApproved(DisclaimerRequestSignature entity)
        {
            if (entity.RequestTypeId == ((int)RequestType.ResignationRequest))
            {
                ResignationRequest resignationRequest = _context.ResignationRequests.Single(p => p.ResignationRequestCode == entity.RequestCode);
                resignationRequest.DisclaimerDepartmentApproval = (byte)RequestStatus.Approved;
                _context.Entry(resignationRequest).State = EntityState.Modified;

            }
            else
            {
                foreach (VacationRequest vacationRequest in _context.VacationRequests.Where(p => p.UnitNumber == entity.RequestCode).ToList())
                {
                    vacationRequest.DisclaimerDepartmentApproval = (byte)RequestStatus.Approved;
                    _context.Entry(vacationRequest).State = EntityState.Modified;

                }
            }
        }

        /// <summary>
        /// Hands the turn to StepNumber + 1 of the same request; First throws when no such step
        /// exists. A delegation active on the request's creation date can replace the next signer.
        /// The chosen signer and the next signature id are returned through the out parameters, and
        /// they may come from deeper recursive calls.
        /// </summary>
        private void HandleNextApprovedOrderedStep(RequestType requestType,
            DateTime creationDate,
            out int nextUserCode,
            DisclaimerRequestSignature requestSignature,
            bool allowDoMultiSignatureForSameRequest,
            List<int> disclaimerRequestSignatureCodes,
            WfTrack track, out long nextSignId)
        {
            DisclaimerRequestSignature nextSignature = _context.DisclaimerRequestSignatures.First(p => p.StepNumber == requestSignature.StepNumber + 1 && p.RequestCode == requestSignature.RequestCode);
            nextUserCode = nextSignature.UserCode;
            // Returns 0 when there is no delegation, so the original next signer is kept.
            int delegatorUserCode = GetDelegatorUserCode(requestType, creationDate, nextUserCode);

            if (delegatorUserCode > 0)
            {
                nextUserCode = delegatorUserCode;
            }
            // Turn 0 marks this step as the one now waiting, which is also the state
            // GetPendingDisclaimerRequestSignatures and GetCountByUser look for.
            nextSignature.Turn = 0;
            nextSignature.UserCode = nextUserCode;



            nextSignId = nextSignature.DisclaimerRequestSignatureCode;

            _context.Entry(nextSignature).State = EntityState.Modified;


            // If the same user signs the next step and signing one request several times is
            // disallowed, the next step takes this decision and the method recurses through
            // SaveDisclaimerSignatures. The step chain is processed that way until the signer
            // changes; the recursion's next user goes with its next signature id.
            int userCode = nextUserCode;
            // Example: steps 1 and 2 belong to user A and step 3 to user B, with multi-signing
            // disallowed. When A approves step 1, step 2 takes that decision, step 1's code is
            // added to the exclusion list, and the method recurses on step 2. There step 3 is next
            // with user B, so B is returned with step 3's id.
            if (nextUserCode == requestSignature.UserCode && !allowDoMultiSignatureForSameRequest)
            {
                _context.ChangeTracker.DetectChanges();
                nextSignature.Approved = requestSignature.Approved;
                nextSignature.SignatureDate = requestSignature.SignatureDate;
                nextSignature.SignatureTime = requestSignature.SignatureTime;
                nextSignature.SignatureDateHijri = requestSignature.SignatureDateHijri;
                nextSignature.Turn = 1;
                nextSignature.UserCode = nextUserCode;
                nextSignature.AmountRemaining = requestSignature.AmountRemaining;

                // The database-side count in SaveDisclaimerSignatures cannot see unsaved Turn
                // changes. Listing this code makes the recursive count ignore the step just
                // decided.
                disclaimerRequestSignatureCodes.Add(requestSignature.DisclaimerRequestSignatureCode);
                // Inside the recursion the tracked nextSignature is found again by its code and
                // user, so SetSignatureValues writes onto this same instance.
                nextUserCode = SaveDisclaimerSignatures(nextSignature, out nextSignId, disclaimerRequestSignatureCodes);
            }
            else if (track.AutoApproveSigSequence && userCode > 0)
            {
                // Auto-approval needs an approval by this same user on a different step of the
                // request; that earlier approval's comment and decision are then reused for the
                // next step.
                if (_context.DisclaimerRequestSignatures.Any(p => p.RequestCode == requestSignature.RequestCode && p.UserCode == userCode && p.Approved == 1 && p.StepNumber != requestSignature.StepNumber))
                {
                    _context.ChangeTracker.DetectChanges();
                    DisclaimerRequestSignature disclaimerApprove = _context.DisclaimerRequestSignatures.FirstOrDefault(p => p.RequestCode == requestSignature.RequestCode && p.UserCode == userCode && p.Approved == 1);
                    nextSignature.SignatureComment = disclaimerApprove.SignatureComment;
                    nextSignature.Approved = disclaimerApprove.Approved;
                    nextSignature.SignatureDate = requestSignature.SignatureDate;
                    nextSignature.SignatureTime = requestSignature.SignatureTime;
                    nextSignature.SignatureDateHijri = requestSignature.SignatureDateHijri;
                    nextSignature.Turn = 1;
                    nextSignature.UserCode = userCode;
                    nextSignature.AmountRemaining = requestSignature.AmountRemaining;
                    // Here the next signature's own code goes on the exclusion list before
                    // recursing, unlike the same-user branch, which adds the current one.
                    disclaimerRequestSignatureCodes.Add(nextSignature.DisclaimerRequestSignatureCode);
                    nextUserCode = SaveDisclaimerSignatures(nextSignature, out nextSignId, disclaimerRequestSignatureCodes);
                }
            }
        }

        /// <summary>
        /// Looks up the employee behind nextUserCode (First throws if that user does not exist),
        /// then an active delegation (RowStatusCode not 0) of that employee. The delegation's
        /// From–To range must include the creation date and it must cover the given type. It
        /// returns the security user of DelegatorId, or 0 when there is no delegation or that
        /// employee has no user.
        /// </summary>
        private int GetDelegatorUserCode(RequestType requestType,
            DateTime creationDate,
            int nextUserCode)
        {
            int returnVal = 0;

            int? employeeId = _context.SecurityUsers.First(p => p.SecurityUserCode == nextUserCode).EmployeeCode;
            EmpDelegation delegatorEmployee = _context.EmpDelegations
                .Where(p => p.RowStatusCode != 0)
                .Where(w => w.EmployeeId == employeeId
                            && creationDate >= w.FromDate && creationDate <= w.ToDate
                            && w.EmpDelegationDetails.Any(p => p.DelegationTypeId == (int)requestType)).FirstOrDefault();

            if (delegatorEmployee != null)
            {
                SecurityUser securityUser = _context.SecurityUsers.FirstOrDefault(p => p.EmployeeCode == delegatorEmployee.DelegatorId);
                if (securityUser != null)
                {
                    returnVal = securityUser.SecurityUserCode;
                }
            }

            return returnVal;
        }

        /// <summary>
        /// Counts the user's waiting signatures (Turn 0) whose parent is department-approved while
        /// the disclaimer and HR approvals are still pending. Vacations must also have no
        /// disclaimer signature date or one already reached by local DateTime.Now. Each vacation
        /// row sharing a UnitNumber adds to the count, and the result is the sum of both branches.
        /// </summary>
        public int GetCountByUser(int userId)
        {
            int resignationRequestCount = (from disclaimer in _context.DisclaimerRequestSignatures
                                           join resignationRequest in _context.ResignationRequests
                                           on disclaimer.RequestCode equals resignationRequest.ResignationRequestCode
                                           where
                                              disclaimer.Turn == 0
                                              && disclaimer.UserCode == userId
                                              && resignationRequest.DepartmentApproval == (byte)RequestStatus.Approved
                                              && resignationRequest.DisclaimerDepartmentApproval == (byte)RequestStatus.Pending
                                              && resignationRequest.HRApproval == (byte)RequestStatus.Pending
                                           select new ResignationRequest { ResignationRequestCode = disclaimer.RequestCode }).Count();

            int vacationRequestCount = (from disclaimer in _context.DisclaimerRequestSignatures
                                        join vacationRequest in _context.VacationRequests
                                        on disclaimer.RequestCode equals (int)vacationRequest.UnitNumber
                                        where
                                           disclaimer.Turn == 0
                                           && disclaimer.UserCode == userId
                                           && vacationRequest.DepartmentApproval == (byte)RequestStatus.Approved
                                           && vacationRequest.DisclaimerDepartmentApproval == (byte)RequestStatus.Pending
                                           && vacationRequest.Hrapproval == (byte)RequestStatus.Pending
                                           && (vacationRequest.DisclaimerSignatureDate == null || vacationRequest.DisclaimerSignatureDate <= DateTime.Now)
                                        select new ResignationRequest { ResignationRequestCode = disclaimer.RequestCode }).Count();

            return resignationRequestCount + vacationRequestCount;

        }

        /// <summary>
        /// The file rows are only queued as Added and are written when the context is saved.
        /// </summary>
        public void SaveDisclaimerSignaturFils(List<RequestSignaturesFile> RequestSignaturesFiles)
        {
            _context.RequestSignaturesFiles.AddRange(RequestSignaturesFiles);
        }


        /// <summary>
        /// Records one signer's decision and works out its effect on the parent request. It returns
        /// the next signer's user code, or 0 when the decision closes, refuses or does not advance
        /// the request. nextSignId is non-zero only when an ordered step handed over the turn. The
        /// parent lookups use FirstOrDefault, and the track must exist exactly once because Single
        /// is used.
        /// </summary>
        public int SaveDisclaimerSignatures(DisclaimerRequestSignature entity, out long nextSignId,
            List<int> disclaimerRequestSignatureCodes = null)
        {

            // An external call can omit the list, while the recursive calls from the ordered path
            // pass the growing list down.
            disclaimerRequestSignatureCodes ??= new List<int>();
            nextSignId = 0;
            // The multi-signature parameter decides whether consecutive or duplicate signatures of
            // the same user are settled automatically. The setting is read again on each recursive
            // call.
            bool allowDoMultiSignatureForSameRequest = Convert.ToBoolean(_context
.GetSqlQueryScalar(string.Format(ConfigParametersKeys.QueryGetConfigParameterValueByKey,
ConfigParametersKeys.WFAllowDoMultiSignatureForSameRequest)));
            int? disclaimerTrackCode;
            DateTime creationDate;
            if (entity.RequestTypeId == ((int)RequestType.ResignationRequest))
            {
                ResignationRequest resignationRequest =
                _context.ResignationRequests.FirstOrDefault(p => p.ResignationRequestCode == entity.RequestCode);

                disclaimerTrackCode = resignationRequest.DisclaimerTrackCode;
                creationDate = resignationRequest.CreationDate;

            }

            else
            {
                VacationRequest vacationRequest = _context
               .VacationRequests
               .FirstOrDefault(p => p.UnitNumber == entity.RequestCode);

                disclaimerTrackCode = vacationRequest.DisclaimerTrackCode;
                creationDate = vacationRequest.AddDate;
            }
            WfTrack track = _context.WfTracks.Single(p => p.TrackId == disclaimerTrackCode);
            int nextUserCode = 0;
            // The row must match both the signature code and the submitting user, so a mismatched
            // UserCode finds no row.
            DisclaimerRequestSignature requestSignature = _context
                .DisclaimerRequestSignatures.FirstOrDefault(p => p.DisclaimerRequestSignatureCode == entity.DisclaimerRequestSignatureCode
                && p.UserCode == entity.UserCode);

            // Fixed to DisclaimerRequest; it is used only to select which delegations apply.
            RequestType requestType = RequestType.DisclaimerRequest;

            SetSignatureValues(entity, requestSignature);
            if (entity.Approved == ((int)RequestStatus.Approved))
            {
                // Counts open rows (Turn not 1) in the database, skipping signatures already
                // settled earlier in this call chain. More than one means someone besides the
                // current signer remains. For example, two open rows lead to the next-step
                // handling, while one open row (the current signer) makes this the final approval.
                if (_context.DisclaimerRequestSignatures.Count(b =>
                b.RequestCode == entity.RequestCode && b.Turn != 1 && !disclaimerRequestSignatureCodes.Contains(b.DisclaimerRequestSignatureCode)) > 1)
                {
                    if (track.IsOrdered)
                    {
                        HandleNextApprovedOrderedStep(requestType, creationDate, out nextUserCode, requestSignature, allowDoMultiSignatureForSameRequest, disclaimerRequestSignatureCodes, track, out nextSignId);
                    }
                    else
                    {
                        HandleNextApprovedUnOrderedStep(entity, disclaimerRequestSignatureCodes, allowDoMultiSignatureForSameRequest, requestSignature);
                    }

                }
                else
                {
                    HandleNextApproved(entity);
                }
            }
            else if (entity.Approved == ((int)RequestStatus.Refused))
            {
                HandleLastStepRequestEffect(entity);
            }

            // Makes the tracker pick up property edits on tracked entities before control returns.
            _context.ChangeTracker.DetectChanges();
            return nextUserCode;

        }


        /// <summary>
        /// Returns every signature of the request with its user, employee and status loaded, in
        /// database order.
        /// </summary>
        public List<DisclaimerRequestSignature> GetDisclaimerRequestSignatures(int requestCode)
        {
            return _context.DisclaimerRequestSignatures
            .Include(x => x.SecurityUserNavigation)
            .ThenInclude(x => x.EmployeeCodeNavigation)
            .Include(x => x.WFRequestStatusNavigation)
            .Where(p => p.RequestCode == requestCode)
            .ToList();
        }

        /// <summary>
        /// Has no filter, so it loads the whole signature table with its navigations.
        /// </summary>
        public List<DisclaimerRequestSignature> GetAllDisclaimerRequestSignatures()
        {
            return _context.DisclaimerRequestSignatures
            .Include(x => x.SecurityUserNavigation)
            .ThenInclude(x => x.EmployeeCodeNavigation)
            .Include(x => x.WFRequestStatusNavigation)
            .ToList();
        }

        /// <summary>
        /// Returns 0 when the code is not found.
        /// </summary>
        public int GetSignatureStepNumber(long signatureCode)
        {
            return _context.DisclaimerRequestSignatures.Where(p => p.DisclaimerRequestSignatureCode == signatureCode).Select(p => p.StepNumber).SingleOrDefault();
        }


        /// <summary>
        /// The vacation query runs only when no resignation on the track still has a pending
        /// disclaimer.
        /// </summary>
        public bool CheckHavePendingRequestByTrackId(int trackId)
        {
            if (_context.ResignationRequests.Any(w => w.DisclaimerTrackCode == trackId && w.DisclaimerDepartmentApproval == (byte)RequestStatus.Pending))
            {
                return true;
            }
            return _context.VacationRequests.Any(w => w.DisclaimerTrackCode == trackId && w.DisclaimerDepartmentApproval == (byte)RequestStatus.Pending);
        }

        /// <summary>
        /// Has two modes. A non-zero delegatedUserCode moves the row to the delegated user and
        /// records the previous one. Zero resets the row to waiting (Turn 0, not approved) and
        /// refuses the parent request. A null model does nothing, and in both modes the change
        /// stamp is set.
        /// </summary>
        public void SaveDisclaimerRequestSignatures(DisclaimerRequestSignature model, int delegatedUserCode,
            int changedBy, DateTime changeDate, int oldUserCode)
        {
            if (model == null)
            {
                return;
            }

            model.ChangedBy = changedBy;
            model.ChangeDate = changeDate;
            if (delegatedUserCode != 0)
            {
                model.UserCode = delegatedUserCode;
                model.OldUserCode = oldUserCode;
            }
            else
            {
                model.Turn = 0;
                model.Approved = 0;
                // Vacation requests are found here by UnitNumber. A missing request is skipped
                // without error.
                if (model.RequestTypeId == 11)
                {
                    // SingleOrDefault expects at most one vacation row per UnitNumber here and
                    // throws if there are more.
                    VacationRequest vacationRequest = _context.VacationRequests.SingleOrDefault(p => p.UnitNumber == model.RequestCode);
                    if (vacationRequest != null)
                    {
                        vacationRequest.DisclaimerDepartmentApproval = (byte)RequestStatus.Refused;
                        _context.Entry(vacationRequest).State = EntityState.Modified;
                    }
                }
                else if (model.RequestTypeId == RequestType.ResignationRequest.Value())
                {
                    ResignationRequest resignationRequest = _context.ResignationRequests.SingleOrDefault(p => p.ResignationRequestCode == model.RequestCode);
                    if (resignationRequest != null)
                    {
                        resignationRequest.DisclaimerDepartmentApproval = (byte)RequestStatus.Refused;
                        _context.Entry(resignationRequest).State = EntityState.Modified;
                    }
                }
            }
            _context.Entry(model).State = EntityState.Modified;
        }

        /// <summary>
        /// Refuses the parent request in the same way as the reset branch above, but leaves the
        /// signature row itself untracked and unchanged. A null model or an unmatched type does
        /// nothing.
        /// </summary>
        public void UpdateDisclaimerRequestSignaturesForNotActiveEmps(DisclaimerRequestSignature model)
        {
            if (model == null)
            {
                return;
            }

            if (model.RequestTypeId == 11)
            {
                VacationRequest vacationRequest = _context.VacationRequests.SingleOrDefault(p => p.UnitNumber == model.RequestCode);
                if (vacationRequest != null)
                {
                    vacationRequest.DisclaimerDepartmentApproval = (byte)RequestStatus.Refused;
                    _context.Entry(vacationRequest).State = EntityState.Modified;
                }
            }
            else if (model.RequestTypeId == RequestType.ResignationRequest.Value())
            {
                ResignationRequest resignationRequest = _context.ResignationRequests.SingleOrDefault(p => p.ResignationRequestCode == model.RequestCode);
                if (resignationRequest != null)
                {
                    resignationRequest.DisclaimerDepartmentApproval = (byte)RequestStatus.Refused;
                    _context.Entry(resignationRequest).State = EntityState.Modified;
                }
            }
        }
    }
}

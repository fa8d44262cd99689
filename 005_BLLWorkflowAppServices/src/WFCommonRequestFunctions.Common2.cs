/*
 * Turns the signature rows of each request type into one list of RequestSignatureDto for display.
 * Each method filters its type's signature table by request id and projects the rows into
 * SignatureRow, taking the request's employee through a navigation where the table offers one.
 * Tables whose entity derives from RequestSignature go through a generic overload that leaves the
 * employee unset. Both routes end in the private Signatures, which runs the query, loads the
 * signers' users in one query and each row's employee and status, and picks Arabic or English
 * names by IsArabic. The work is synchronous, so each Task is already completed when returned.
 */
using DAL.Workflow.Entities;
using Models.Workflow;
using SharedKernel.Global.Helper;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace BLL.Workflow.AppServices
{
    /// <summary>The signatures of a request per request type, in the one shape the signature states show.</summary>
    public partial class WFCommonRequestFunctions
    {
        /// <summary>
        /// The employee comes from the fingerprint request behind each row, and the long id is
        /// compared with FingerPrintRequestId.
        /// </summary>
        protected Task<List<RequestSignatureDto>> GetFingerPrintRequestSignature(long id) => Signatures(_unitOfWork.FingerPrintRequestSignatureRepo.GetAll().Where(p => p.FingerPrintRequestId == id)
            .Select(p => new SignatureRow { EmployeeCode = p.FingerPrintRequestCodeNavigation.EmployeeId, UserCode = p.UserId, UserTypeCode = p.UserTypeCode, StepNumber = p.StepNumber, Approved = p.Approved, SignatureDate = p.SignatureDate, SignatureComment = p.SignatureComment }));
        /// <summary>
        /// Change-day-off and both compensation tables use the generic overload, so their rows
        /// carry no employee and EmployeeName stays null.
        /// </summary>
        protected Task<List<RequestSignatureDto>> GetChangeDayOffRequestSignatures(long id) => Signatures(_unitOfWork.ChangeDayOffRequestSignatureRepo.GetAll().Where(p => p.RequestCode == id));
        protected Task<List<RequestSignatureDto>> GetCompensationRequestsSignatures(long id) => Signatures(_unitOfWork.CompensationDayOfRequestSignatureRepo.GetAll().Where(p => p.RequestCode == id));
        protected Task<List<RequestSignatureDto>> GetCompensationRequestsFinalSignatures(long id) => Signatures(_unitOfWork.CompensationDayOfRequestFinalSignatureRepo.GetAll().Where(p => p.RequestCode == id));
        /// <summary>
        /// Air ticket, penalty, loan and promotion rows are projected explicitly so that the
        /// request's employee is included.
        /// </summary>
        protected Task<List<RequestSignatureDto>> GetAirTicketRequestsSignatures(int id) => Signatures(_unitOfWork.AirTicketRequestSignatureRepo.GetAll().Where(p => p.AirTicketRequestCode == id)
            .Select(p => new SignatureRow { EmployeeCode = p.AirTicketRequestCodeNavigation.EmployeeCode, UserCode = p.UserCode, UserTypeCode = p.UserTypeCode, StepNumber = p.StepNumber, Approved = p.Approved, SignatureDate = p.SignatureDate, SignatureComment = p.SignatureComment }));
        protected Task<List<RequestSignatureDto>> GetPenaltyRequestSignature(int id) => Signatures(_unitOfWork.PenaltyRequestSignaturesRepo.GetAll().Where(p => p.PenaltyRequestCode == id)
            .Select(p => new SignatureRow { EmployeeCode = p.PenaltyRequestCodeNavigation.EmployeeCode, UserCode = p.UserCode, UserTypeCode = p.UserTypeCode, StepNumber = p.StepNumber, Approved = p.Approved, SignatureDate = p.SignatureDate, SignatureComment = p.SignatureComment }));
        protected Task<List<RequestSignatureDto>> GetLoanRequestsSignatures(int id) => Signatures(_unitOfWork.LoanRequestSignatureRepo.GetAll().Where(p => p.LoanRequestId == id)
            .Select(p => new SignatureRow { EmployeeCode = p.LoanRequestCodeNavigation.EmployeeId, UserCode = p.UserId, UserTypeCode = p.UserTypeCode, StepNumber = p.StepNumber, Approved = p.Approved, SignatureDate = p.SignatureDate, SignatureComment = p.SignatureComment }));
        protected Task<List<RequestSignatureDto>> GetPromotionRequestSignatures(int id) => Signatures(_unitOfWork.PromotionRequestSignaturRepo.GetAll().Where(p => p.PromotionRequestCode == id)
            .Select(p => new SignatureRow { EmployeeCode = p.WfPromotionRequestCodeNavgation.EmployeeCode, UserCode = p.UserCode, UserTypeCode = p.UserTypeCode, StepNumber = p.StepNumber, Approved = p.Approved, SignatureDate = p.SignatureDate, SignatureComment = p.SignatureComment }));
        /// <summary>
        /// Casual rows carry no employee code, so EmployeeName is null.
        /// </summary>
        protected Task<List<RequestSignatureDto>> GetCasualRequestSignature(int id) => Signatures(_unitOfWork.CasualRequestSignatureRepo.GetAll().Where(p => p.CasualRequestCode == id)
            .Select(p => new SignatureRow { UserCode = p.UserCode, UserTypeCode = p.UserTypeCode, StepNumber = p.StepNumber, Approved = p.Approved, SignatureDate = p.SignatureDate, SignatureComment = p.SignatureComment }));

        /// <summary>
        /// Permission and overtime rows reach the employee through the request navigation, whose
        /// employee field is EmployeeId.
        /// </summary>
        protected Task<List<RequestSignatureDto>> GetPermissionRequestsSignatures(long id) => Signatures(_unitOfWork.PermissionRequestSignatureRepo.GetAll().Where(p => p.PermissionRequestId == id)
            .Select(p => new SignatureRow { EmployeeCode = p.PermissionRequest.EmployeeId, UserCode = p.UserId, UserTypeCode = p.UserTypeCode, StepNumber = p.StepNumber, Approved = p.Approved, SignatureDate = p.SignatureDate, SignatureComment = p.SignatureComment }));
        protected Task<List<RequestSignatureDto>> GetOverTimeRequestsSignatures(long id) => Signatures(_unitOfWork.OverTimeRequestSignatureRepo.GetAll().Where(p => p.OverTimeRequestId == id)
            .Select(p => new SignatureRow { EmployeeCode = p.OverTimeRequest.EmployeeId, UserCode = p.UserId, UserTypeCode = p.UserTypeCode, StepNumber = p.StepNumber, Approved = p.Approved, SignatureDate = p.SignatureDate, SignatureComment = p.SignatureComment }));
        /// <summary>
        /// Final overtime signatures carry no employee code.
        /// </summary>
        protected Task<List<RequestSignatureDto>> GetOverTimeRequestsFinalSignatures(long id) => Signatures(_unitOfWork.OverTimeRequestFinalSignatureRepo.GetAll().Where(p => p.OverTimeRequestId == id)
            .Select(p => new SignatureRow { UserCode = p.UserId, UserTypeCode = p.UserTypeCode, StepNumber = p.StepNumber, Approved = p.Approved, SignatureDate = p.SignatureDate, SignatureComment = p.SignatureComment }));
        /// <summary>The signatures of a symphony overtime request (the table used when WFOvertimeTable is not 1).</summary>
        protected Task<List<RequestSignatureDto>> GetAllSignaturesByOverTimeRequestId(long id) => Signatures(_unitOfWork.OverTimeSymphonyRequestSignatureRepo.GetAll().Where(p => p.OverTimeRequestId == id)
            .Select(p => new SignatureRow { EmployeeCode = p.OverTimeRequest.EmployeeCode, UserCode = p.UserId, UserTypeCode = p.UserTypeCode, StepNumber = p.StepNumber, Approved = p.Approved, SignatureDate = p.SignatureDate, SignatureComment = p.SignatureComment }));
        /// <summary>The vacation request's signatures; with onlyUser, the user's own only.</summary>
        protected Task<List<RequestSignatureDto>> GetCombinedVacationsRequestSignature(int actionBy, long id, bool onlyUser) => Signatures(_unitOfWork.CombinedVacationsRequestSignatureRepo.GetAll()
            .Where(p => p.VacationRequestId == id && (!onlyUser || p.UserId == actionBy))
            .Select(p => new SignatureRow { EmployeeCode = p.VacationRequest.EmployeeId, UserCode = p.UserId, UserTypeCode = p.UserTypeCode, StepNumber = p.StepNumber, Approved = p.Approved, SignatureDate = p.SignatureDate, SignatureComment = p.SignatureComment }));
        /// <summary>
        /// Resignation rows take the employee through ResignationRequestNavigation.
        /// </summary>
        protected Task<List<RequestSignatureDto>> GetResignationRequestsSignatures(int id) => Signatures(_unitOfWork.ResignationRequestSignatureRepo.GetAll().Where(p => p.ResignationRequestCode == id)
            .Select(p => new SignatureRow { EmployeeCode = p.ResignationRequestNavigation.EmployeeCode, UserCode = p.UserCode, UserTypeCode = p.UserTypeCode, StepNumber = p.StepNumber, Approved = p.Approved, SignatureDate = p.SignatureDate, SignatureComment = p.SignatureComment }));
        /// <summary>
        /// Disclaimer rows come from a repository method and are made queryable over the loaded
        /// list. Only user, step, action, date and comment are projected, so UserTypeCode and
        /// EmployeeCode are left unset.
        /// </summary>
        protected Task<List<RequestSignatureDto>> GetCommonDisclaimerRequestSignatures(int id) => Signatures(_unitOfWork.DisclaimerRequestSignatureRepo.GetDisclaimerRequestSignatures(id).AsQueryable()
            .Select(p => new SignatureRow { UserCode = p.UserCode, StepNumber = p.StepNumber, Approved = p.Approved, SignatureDate = p.SignatureDate, SignatureComment = p.SignatureComment }));
        /// <summary>
        /// New-employees rows carry no employee, the same as the new-hire rows below.
        /// </summary>
        protected Task<List<RequestSignatureDto>> GetNewEmployeesRequestSignature(int id) => Signatures(_unitOfWork.NewEmployeesRequestSignatureRepo.GetAll().Where(p => p.NewEmployeesRequestCode == id)
            .Select(p => new SignatureRow { UserCode = p.UserCode, UserTypeCode = p.UserTypeCode, StepNumber = p.StepNumber, Approved = p.Approved, SignatureDate = p.SignatureDate, SignatureComment = p.SignatureComment }));
        /// <summary>
        /// This is the only variant that returns a list rather than a Task. Signatures has already
        /// finished when it returns, so reading Result does not wait.
        /// </summary>
        protected List<RequestSignatureDto> GetNewHireRequestSignature(int id) => Signatures(_unitOfWork.NewHireRequestSignatureRepo.GetAll().Where(p => p.NewHireRequestCode == id)
            .Select(p => new SignatureRow { UserCode = p.UserCode, UserTypeCode = p.UserTypeCode, StepNumber = p.StepNumber, Approved = p.Approved, SignatureDate = p.SignatureDate, SignatureComment = p.SignatureComment })).Result;
        /// <summary>The master request's signatures; with onlyPending, those still waiting only.</summary>
        protected Task<List<RequestSignatureDto>> GetMasterRequestsSignatures(int id, bool onlyPending) => Signatures(_unitOfWork.MasterRequestRepo.GetAll().Where(p => p.MasterRequestCode == id)
            .SelectMany(p => p.WfMasterRequestsSignatures).Where(p => !onlyPending || p.Turn != 1)
            .Select(p => new SignatureRow { EmployeeCode = p.MasterRequestCodeNavigation.EmployeeCode, UserCode = p.UserCode, UserTypeCode = p.UserTypeCode, StepNumber = p.StepNumber, Approved = p.Approved }));

        /// <summary>
        /// T must derive from RequestSignature, which supplies the shared properties the projection
        /// reads; EmployeeCode is not set.
        /// </summary>
        private Task<List<RequestSignatureDto>> Signatures<T>(IQueryable<T> signatures) where T : RequestSignature
            => Signatures(signatures.Select(p => new SignatureRow { UserCode = p.UserCode, UserTypeCode = p.UserTypeCode, StepNumber = p.StepNumber, Approved = p.Approved, SignatureDate = p.SignatureDate, SignatureComment = p.SignatureComment }));

        /// <summary>Each row with its signer's user name, the name of the request's employee (when the source knows it), the signer's user type as position and the status of its action.</summary>
        private Task<List<RequestSignatureDto>> Signatures(IQueryable<SignatureRow> rows)
        {
            // Materializes the rows once, so the lookups below work on the list.
            var list = rows.ToList();
            var userCodes = list.Select(p => p.UserCode).ToList();
            // The users of all signers come from one query over the collected codes.
            var users = _unitOfWork.SecurityUserRepo.GetAll().Where(p => userCodes.Contains(p.SecurityUserCode)).ToList();
            return Task.FromResult(list.Select(p =>
            {
                // A signer with no security user row gets a null UserName.
                var user = users.FirstOrDefault(u => u.SecurityUserCode == p.UserCode);
                // Each row with an employee code loads that employee with its own GetById call, so
                // n such rows make n lookups.
                var employee = p.EmployeeCode == null ? null : _unitOfWork.EmployeeRepo.GetById(p.EmployeeCode.Value);
                // The status is looked up by the Approved code. An unknown code gives a null
                // ApprovalName, while RequestStatusId still carries the code.
                var status = _unitOfWork.WfRequestStatusRepo.GetById(p.Approved);
                // A row without a SignatureDate gets a null date, Hijri date and time. A signature
                // at 14:05 shows its time as 14:05 in 24-hour form.
                return new RequestSignatureDto
                {
                    UserName = IsArabic ? user?.Arabic_Name : user?.Name,
                    EmployeeName = IsArabic ? employee?.ArabicName : employee?.Name,
                    PositionName = GetUserTypeName(p.UserTypeCode),
                    SignatureDate = p.SignatureDate,
                    SignatureDateHijri = p.SignatureDate?.ConvertDateToHijri(),
                    SignatureTime = p.SignatureDate?.ToString("HH:mm"),
                    SignatureComment = p.SignatureComment,
                    ApprovalName = IsArabic ? status?.RequestStatusName : status?.RequestStatusNameEn,
                    RequestStatusId = p.Approved,
                    StepNumber = p.StepNumber
                };
            }).ToList());
        }
    }
}

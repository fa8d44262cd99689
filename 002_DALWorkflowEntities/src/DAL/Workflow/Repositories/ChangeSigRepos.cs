/*
 * Declares, for each request type, the search method of its signature repository and implements it
 * over the shared context, alongside the pending-signature counts. Every search returns an
 * IQueryable built from one Where whose clauses each read "filter is null or matches". Nothing
 * runs until the caller enumerates it, after adding any ordering or paging of its own, and the
 * context must still be alive then. Several implementations are partial classes or interfaces
 * added to repositories declared elsewhere. Signer and employee fields differ by entity: UserCode
 * or UserId, EmployeeCode or EmployeeId.
 */
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.AdministrativeRequests;
using DAL.Workflow.Entities.AttendanceRequests;
using DAL.Workflow.Entities.ChangeSig;
using DAL.Workflow.Entities.RecruitRequests;
using DAL.Workflow.IRepositories;
using DAL.Workflow.IRepositories.AdministrativeRequests;
using DAL.Workflow.Entities.BasicData;
using System.Collections.Generic;
using System.Linq;

namespace DAL.Workflow.IRepositories
{
    // The signatures of each request type, narrowed by the filters given (a null or empty filter
    // narrows nothing): turn, signer, the request's employee, the employee's department and staff
    // category; employees not active only when notActiveEmps is set.
    public interface IAirTicketRequestSignatureRepo : ISignatureRepo<AirTicketRequestSignature>
    {
        /// <summary>
        /// Returns the whole airline company table as a list.
        /// </summary>
        List<AirlinesCompany> GetAirlinesCompanies();
        IQueryable<AirTicketRequestSignature> GetAirticketRequestSignatures(int? turn, int? userCode, int? employeeCode, string departmentCode, int? generalTypeCode, bool notActiveEmps, string country);
    }
    public interface IFingerPrintRequestSignatureRepo : ISignatureRepo<FingerPrintRequestSignature> { IQueryable<FingerPrintRequestSignature> GetFingerprintRequestSignatures(int? turn, int? userCode, int? employeeCode, string departmentCode, int? generalTypeCode, bool notActiveEmps, string country); }
    /// <summary>
    /// Casual requests carry no employee filters: only turn and signer narrow them.
    /// </summary>
    public interface ICasualRequestSignatureRepo : ISignatureRepo<CasualRequestSignature> { IQueryable<CasualRequestSignature> GetCasualRequestSignatures(int? turn, int? userCode); }
    public interface ILoanRequestSignatureRepo : ISignatureRepo<LoanRequestSignature> { IQueryable<LoanRequestSignature> GetLoanRequestSignatures(int? turn, int? userCode, int? employeeCode, string departmentCode, int? generalTypeCode, bool notActiveEmps, string country); }
    public interface IPromotionRequestSignaturRepo : ISignatureRepo<PromotionRequestSignature> { IQueryable<PromotionRequestSignature> GetPromotionRequestSignatures(int? turn, int? userCode, int? employeeCode, string departmentCode, int? generalTypeCode, bool notActiveEmps, string country); }
    public interface IPenaltyRequestSignaturesRepo : ISignatureRepo<PenaltyRequestSignature> { IQueryable<PenaltyRequestSignature> GetPenaltyRequestSignatures(int? turn, int? userCode, int? employeeCode, string departmentCode, int? generalTypeCode, bool notActiveEmps, string country); }
    public partial interface INewHireRequestSignatureRepo { IQueryable<NewHireRequestSignature> GetNewHireRequestSignatures(int? turn, int? userCode, int? employeeCode, string departmentCode, int? generalTypeCode); }
}

namespace DAL.Workflow.Repositories
{
    // A user's pending signatures are those of its turn not yet acted on.
    public class AirTicketRequestSignatureRepo : Repository<AirTicketRequestSignature>, IAirTicketRequestSignatureRepo
    {
        /// <summary>
        /// Each repository passes the context to the base Repository, which exposes it as _context.
        /// </summary>
        public AirTicketRequestSignatureRepo(WorkflowContext context) : base(context) { }

        /// <summary>
        /// Only rows where Turn and Approved are both 0 count; UserCode is this entity's signer
        /// field, and a user with no such rows gets 0.
        /// </summary>
        public int GetCountByUser(int userId) => _context.AirTicketRequestSignatures.Count(p => p.UserCode == userId && p.Turn == 0 && p.Approved == 0);

        public List<AirlinesCompany> GetAirlinesCompanies() => _context.Set<AirlinesCompany>().ToList();

        /// <summary>
        /// A null filter makes its clause true for every row. For example, turn 0 and userCode 15,
        /// with everything else null and notActiveEmps false, gives that user's turn-0 signatures
        /// on requests of employees whose Active is 1. Department and staff category are read
        /// through the request's employee navigation, so filtering on them reaches that employee
        /// row.
        /// </summary>
        public IQueryable<AirTicketRequestSignature> GetAirticketRequestSignatures(int? turn, int? userCode, int? employeeCode, string departmentCode, int? generalTypeCode, bool notActiveEmps, string country)
            => _context.AirTicketRequestSignatures.Where(p => (turn == null || p.Turn == turn) && (userCode == null || p.UserCode == userCode)
                && (employeeCode == null || p.AirTicketRequestCodeNavigation.EmployeeCode == employeeCode)
                && (string.IsNullOrEmpty(departmentCode) || p.AirTicketRequestCodeNavigation.EmployeeCodeNavigation.DepartmentCode == departmentCode)
                && (generalTypeCode == null || p.AirTicketRequestCodeNavigation.EmployeeCodeNavigation.GeneralTypeCode == generalTypeCode)
                && (notActiveEmps || p.AirTicketRequestCodeNavigation.EmployeeCodeNavigation.Active == 1));
    }

    /// <summary>
    /// Same shape as the air ticket search, but the signer is UserId and the employee is matched on
    /// the request's EmployeeId.
    /// </summary>
    public class FingerPrintRequestSignatureRepo : Repository<FingerPrintRequestSignature>, IFingerPrintRequestSignatureRepo
    {
        public FingerPrintRequestSignatureRepo(WorkflowContext context) : base(context) { }

        /// <summary>
        /// The count matches the signer on UserId, where air tickets use UserCode.
        /// </summary>
        public int GetCountByUser(int userId) => _context.FingerPrintRequestSignatures.Count(p => p.UserId == userId && p.Turn == 0 && p.Approved == 0);

        /// <summary>
        /// With notActiveEmps false, a signature whose request has no matching employee row fails
        /// the Active check and drops out, as do signatures of employees whose Active is not 1.
        /// </summary>
        public IQueryable<FingerPrintRequestSignature> GetFingerprintRequestSignatures(int? turn, int? userCode, int? employeeCode, string departmentCode, int? generalTypeCode, bool notActiveEmps, string country)
            => _context.FingerPrintRequestSignatures.Where(p => (turn == null || p.Turn == turn) && (userCode == null || p.UserId == userCode)
                && (employeeCode == null || p.FingerPrintRequestCodeNavigation.EmployeeId == employeeCode)
                && (string.IsNullOrEmpty(departmentCode) || p.FingerPrintRequestCodeNavigation.EmployeeCodeNavigation.DepartmentCode == departmentCode)
                && (generalTypeCode == null || p.FingerPrintRequestCodeNavigation.EmployeeCodeNavigation.GeneralTypeCode == generalTypeCode)
                && (notActiveEmps || p.FingerPrintRequestCodeNavigation.EmployeeCodeNavigation.Active == 1));
    }

    public class CasualRequestSignatureRepo : Repository<CasualRequestSignature>, ICasualRequestSignatureRepo
    {
        public CasualRequestSignatureRepo(WorkflowContext context) : base(context) { }

        /// <summary>
        /// Casual counts match the signer on UserCode.
        /// </summary>
        public int GetCountByUser(int userId) => _context.CasualRequestSignatures.Count(p => p.UserCode == userId && p.Turn == 0 && p.Approved == 0);

        /// <summary>
        /// Both filters null returns every casual signature.
        /// </summary>
        public IQueryable<CasualRequestSignature> GetCasualRequestSignatures(int? turn, int? userCode)
            => _context.CasualRequestSignatures.Where(p => (turn == null || p.Turn == turn) && (userCode == null || p.UserCode == userCode));
    }

    public class LoanRequestSignatureRepo : Repository<LoanRequestSignature>, ILoanRequestSignatureRepo
    {
        public LoanRequestSignatureRepo(WorkflowContext context) : base(context) { }

        /// <summary>
        /// Loan counts match the signer on UserId.
        /// </summary>
        public int GetCountByUser(int userId) => _context.LoanRequestSignatures.Count(p => p.UserId == userId && p.Turn == 0 && p.Approved == 0);

        /// <summary>
        /// Loan signatures match the signer on UserId and the employee on the request's EmployeeId;
        /// department, category and Active come from the request's employee.
        /// </summary>
        public IQueryable<LoanRequestSignature> GetLoanRequestSignatures(int? turn, int? userCode, int? employeeCode, string departmentCode, int? generalTypeCode, bool notActiveEmps, string country)
            => _context.LoanRequestSignatures.Where(p => (turn == null || p.Turn == turn) && (userCode == null || p.UserId == userCode)
                && (employeeCode == null || p.LoanRequestCodeNavigation.EmployeeId == employeeCode)
                && (string.IsNullOrEmpty(departmentCode) || p.LoanRequestCodeNavigation.EmployeeCodeNavigation.DepartmentCode == departmentCode)
                && (generalTypeCode == null || p.LoanRequestCodeNavigation.EmployeeCodeNavigation.GeneralTypeCode == generalTypeCode)
                && (notActiveEmps || p.LoanRequestCodeNavigation.EmployeeCodeNavigation.Active == 1));
    }

    public class PromotionRequestSignaturRepo : Repository<PromotionRequestSignature>, IPromotionRequestSignaturRepo
    {
        public PromotionRequestSignaturRepo(WorkflowContext context) : base(context) { }

        /// <summary>
        /// Promotion counts match the signer on UserCode.
        /// </summary>
        public int GetCountByUser(int userId) => _context.PromotionRequestSignatures.Count(p => p.UserCode == userId && p.Turn == 0 && p.Approved == 0);

        /// <summary>
        /// The request is reached through WfPromotionRequestCodeNavgation and its employee through
        /// EmployeesCodeNavgation; the employee filter compares the request's EmployeeCode.
        /// </summary>
        public IQueryable<PromotionRequestSignature> GetPromotionRequestSignatures(int? turn, int? userCode, int? employeeCode, string departmentCode, int? generalTypeCode, bool notActiveEmps, string country)
            => _context.PromotionRequestSignatures.Where(p => (turn == null || p.Turn == turn) && (userCode == null || p.UserCode == userCode)
                && (employeeCode == null || p.WfPromotionRequestCodeNavgation.EmployeeCode == employeeCode)
                && (string.IsNullOrEmpty(departmentCode) || p.WfPromotionRequestCodeNavgation.EmployeesCodeNavgation.DepartmentCode == departmentCode)
                && (generalTypeCode == null || p.WfPromotionRequestCodeNavgation.EmployeesCodeNavgation.GeneralTypeCode == generalTypeCode)
                && (notActiveEmps || p.WfPromotionRequestCodeNavgation.EmployeesCodeNavgation.Active == 1));
    }

    public class PenaltyRequestSignaturesRepo : Repository<PenaltyRequestSignature>, IPenaltyRequestSignaturesRepo
    {
        public PenaltyRequestSignaturesRepo(WorkflowContext context) : base(context) { }

        /// <summary>
        /// Penalty counts match the signer on UserCode.
        /// </summary>
        public int GetCountByUser(int userId) => _context.PenaltyRequestSignatures.Count(p => p.UserCode == userId && p.Turn == 0 && p.Approved == 0);

        /// <summary>
        /// Same shape as the air ticket search: UserCode for the signer, the request's EmployeeCode
        /// for the employee.
        /// </summary>
        public IQueryable<PenaltyRequestSignature> GetPenaltyRequestSignatures(int? turn, int? userCode, int? employeeCode, string departmentCode, int? generalTypeCode, bool notActiveEmps, string country)
            => _context.PenaltyRequestSignatures.Where(p => (turn == null || p.Turn == turn) && (userCode == null || p.UserCode == userCode)
                && (employeeCode == null || p.PenaltyRequestCodeNavigation.EmployeeCode == employeeCode)
                && (string.IsNullOrEmpty(departmentCode) || p.PenaltyRequestCodeNavigation.EmployeeCodeNavigation.DepartmentCode == departmentCode)
                && (generalTypeCode == null || p.PenaltyRequestCodeNavigation.EmployeeCodeNavigation.GeneralTypeCode == generalTypeCode)
                && (notActiveEmps || p.PenaltyRequestCodeNavigation.EmployeeCodeNavigation.Active == 1));
    }

    public partial class NewHireRequestSignatureRepo
    {
        /// <summary>New hires have no employee record yet: the request holds the department and staff category.</summary>
        public IQueryable<NewHireRequestSignature> GetNewHireRequestSignatures(int? turn, int? userCode, int? employeeCode, string departmentCode, int? generalTypeCode)
            => _context.NewHireRequestSignatures.Where(p => (turn == null || p.Turn == turn) && (userCode == null || p.UserCode == userCode)
                && (employeeCode == null || p.NewHireRequestCodeNavigation.EmployeeCode == employeeCode)
                && (string.IsNullOrEmpty(departmentCode) || p.NewHireRequestCodeNavigation.DepartmentCode == departmentCode)
                && (generalTypeCode == null || p.NewHireRequestCodeNavigation.GeneralTypeCode == generalTypeCode));
    }
}

namespace DAL.Workflow.IRepositories
{
    public partial interface IPermissionRequestSignatureRepo { IQueryable<PermissionRequestSignature> GetPermissionRequestSignatures(int? turn, int? userCode, int? employeeCode, string departmentCode, int? generalTypeCode, bool notActiveEmps, string country); }
}

namespace DAL.Workflow.IRepositories.AdministrativeRequests
{
    public partial interface IResignationRequestSignatureRepo { IQueryable<ResignationRequestSignature> GetResignationRequestSignatures(int? turn, int? userCode, int? employeeCode, string departmentCode, int? generalTypeCode, bool notActiveEmps, string country); }
    public partial interface IDisclaimerRequestSignatureRepo { IQueryable<DisclaimerRequestSignature> GetDisclaimerRequestSignatures(int? turn, int? userCode); }
}

namespace DAL.Workflow.Repositories.AttendanceRequests
{
    public partial class PermissionRequestSignatureRepo
    {
        /// <summary>
        /// Permission signatures match the signer on UserId and the employee on
        /// PermissionRequest.EmployeeId; the other filters read the request's employee.
        /// </summary>
        public IQueryable<PermissionRequestSignature> GetPermissionRequestSignatures(int? turn, int? userCode, int? employeeCode, string departmentCode, int? generalTypeCode, bool notActiveEmps, string country)
            => _context.PermissionRequestSignatures.Where(p => (turn == null || p.Turn == turn) && (userCode == null || p.UserId == userCode)
                && (employeeCode == null || p.PermissionRequest.EmployeeId == employeeCode)
                && (string.IsNullOrEmpty(departmentCode) || p.PermissionRequest.EmployeeCodeNavigation.DepartmentCode == departmentCode)
                && (generalTypeCode == null || p.PermissionRequest.EmployeeCodeNavigation.GeneralTypeCode == generalTypeCode)
                && (notActiveEmps || p.PermissionRequest.EmployeeCodeNavigation.Active == 1));
    }
}

namespace DAL.Workflow.Repositories.AdministrativeRequests
{
    public partial class ResignationRequestSignatureRepo
    {
        /// <summary>
        /// Resignation signatures match the signer on UserCode and reach the employee through
        /// EmployeesCodeNavigation, the same navigation GetAll loads.
        /// </summary>
        public IQueryable<ResignationRequestSignature> GetResignationRequestSignatures(int? turn, int? userCode, int? employeeCode, string departmentCode, int? generalTypeCode, bool notActiveEmps, string country)
            => _context.ResignationRequestSignatures.Where(p => (turn == null || p.Turn == turn) && (userCode == null || p.UserCode == userCode)
                && (employeeCode == null || p.ResignationRequestNavigation.EmployeeCode == employeeCode)
                && (string.IsNullOrEmpty(departmentCode) || p.ResignationRequestNavigation.EmployeesCodeNavigation.DepartmentCode == departmentCode)
                && (generalTypeCode == null || p.ResignationRequestNavigation.EmployeesCodeNavigation.GeneralTypeCode == generalTypeCode)
                && (notActiveEmps || p.ResignationRequestNavigation.EmployeesCodeNavigation.Active == 1));
    }

    public partial class DisclaimerRequestSignatureRepo
    {
        /// <summary>
        /// Like casual signatures, only turn and signer narrow the rows; both null returns every
        /// disclaimer signature.
        /// </summary>
        public IQueryable<DisclaimerRequestSignature> GetDisclaimerRequestSignatures(int? turn, int? userCode)
            => _context.DisclaimerRequestSignatures.Where(p => (turn == null || p.Turn == turn) && (userCode == null || p.UserCode == userCode));
    }
}

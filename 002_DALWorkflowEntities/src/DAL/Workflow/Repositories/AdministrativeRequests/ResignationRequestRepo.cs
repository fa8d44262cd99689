/*
 * Repositories for resignation requests and their signatures. Each overrides GetAll to eager-load
 * the navigations that are read with it, and builds GetById on that GetAll, so a single row comes
 * back with the same names. A request also comes back with its signatures and their users and
 * states. A partial addition lists the lines of a vacation request by its unit number, with each
 * line's employee.
 */
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities.AdministrativeRequests;
using DAL.Workflow.Entities.AttendanceRequests;
using DAL.Workflow.IRepositories.AdministrativeRequests;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;

namespace DAL.Workflow.Repositories.AdministrativeRequests
{
    public partial class ResignationRequestRepo : Repository<ResignationRequest>, IResignationRequestRepo
    {
        /// <summary>
        /// The context goes to the base Repository, which keeps it as _context for every query
        /// below.
        /// </summary>
        public ResignationRequestRepo(WorkflowContext context) : base(context)
        {
        }

        /// <summary>The requests with their employee, reason and state names.</summary>
        public override IQueryable<ResignationRequest> GetAll() => _context.ResignationRequests
            .Include(p => p.EmployeesCodeNavigation).Include(p => p.ResignationReasonCodeNavigation).Include(p => p.DepartmentApprovalStatusNavigation)
            .Include(p => p.HRApprovalStatusNavigation).Include(p => p.DisclaimerDepartmentApprovalNavigation);

        /// <summary>The request with its names and its signatures (their users and states).</summary>
        public override ResignationRequest GetById(object id) => GetAll()
            .Include(p => p.ResignationRequestSignatures).ThenInclude(p => p.SecurityUserNavigation)
            .Include(p => p.ResignationRequestSignatures).ThenInclude(p => p.WFRequestStatusNavigation)
            .FirstOrDefault(p => p.ResignationRequestCode == (int)id);
    }

    public partial class ResignationRequestSignatureRepo : Repository<ResignationRequestSignature>, IResignationRequestSignatureRepo
    {
        public ResignationRequestSignatureRepo(WorkflowContext context) : base(context)
        {
        }

        /// <summary>The signatures with their users, states and requests (with the request's employee).</summary>
        public override IQueryable<ResignationRequestSignature> GetAll() => _context.ResignationRequestSignatures
            .Include(p => p.SecurityUserNavigation).Include(p => p.WFRequestStatusNavigation)
            .Include(p => p.ResignationRequestNavigation).ThenInclude(p => p.EmployeesCodeNavigation);

        /// <summary>
        /// Built on GetAll, so the signature arrives with its user, state, request and the
        /// request's employee, or null when nothing matches. (int)id unboxes the object, so the key
        /// must be passed as a boxed int; a boxed long throws InvalidCastException.
        /// </summary>
        public override ResignationRequestSignature GetById(object id) => GetAll().FirstOrDefault(p => p.ResignationRequestSignatureCode == (int)id);
    }

    public partial class DisclaimerRequestSignatureRepo
    {
        /// <summary>The rows of a vacation request, with their employee.</summary>
        public List<VacationRequest> GetVacationRequests(int unitNumber)
            => _context.VacationRequests.Include(p => p.EmployeeCodeNavigation).Where(p => p.UnitNumber == unitNumber).ToList();
    }
}

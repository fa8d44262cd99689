/*
 * Adds the disclaimer-signature, resignation-request, resignation-signature and resignation-reason
 * repositories to the unit of work. Each is created on first read over the shared context and then
 * reused, so all of them track changes in one context and one Commit saves them together.
 */
using DAL.Workflow.Entities.AdministrativeRequests;
using DAL.Workflow.IRepositories;
using DAL.Workflow.IRepositories.AdministrativeRequests;
using DAL.Workflow.Repositories;
using DAL.Workflow.Repositories.AdministrativeRequests;

namespace DAL.Workflow
{
    public partial interface IUnitOfWork
    {
        IDisclaimerRequestSignatureRepo DisclaimerRequestSignatureRepo { get; }
        IResignationRequestRepo ResignationRequestRepo { get; }
        IResignationRequestSignatureRepo ResignationRequestSignatureRepo { get; }
        IRepository<ResignationReason> ResignationReasonRepo { get; }
    }

    public partial class UnitOfWork
    {
        /// <summary>
        /// Null until the matching property below is first read; that property's ??= fills it and
        /// keeps the same instance for later reads.
        /// </summary>
        private DisclaimerRequestSignatureRepo _disclaimerRequestSignatureRepo;
        private ResignationRequestRepo _resignationRequestRepo;
        private ResignationRequestSignatureRepo _resignationRequestSignatureRepo;
        private Repository<ResignationReason> _resignationReasonRepo;

        public IDisclaimerRequestSignatureRepo DisclaimerRequestSignatureRepo => _disclaimerRequestSignatureRepo ??= new DisclaimerRequestSignatureRepo(_context);
        public IResignationRequestRepo ResignationRequestRepo => _resignationRequestRepo ??= new ResignationRequestRepo(_context);
        public IResignationRequestSignatureRepo ResignationRequestSignatureRepo => _resignationRequestSignatureRepo ??= new ResignationRequestSignatureRepo(_context);
        public IRepository<ResignationReason> ResignationReasonRepo => _resignationReasonRepo ??= new Repository<ResignationReason>(_context);
    }
}

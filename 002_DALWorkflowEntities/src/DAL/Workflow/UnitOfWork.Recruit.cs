/*
 * Adds the new-employee and new-hire request repositories and the document type lookup to the unit
 * of work, each built over the shared _context on first read and cached after that.
 */
using DAL.Workflow.Entities.BasicData;
using DAL.Workflow.IRepositories;
using DAL.Workflow.Repositories;
using DAL.Workflow.Repositories.RecruitRequests;

namespace DAL.Workflow
{
    public partial interface IUnitOfWork
    {
        /// <summary>
        /// New-employee requests and their signatures have separate repositories over one context,
        /// so both are saved together.
        /// </summary>
        INewEmployeesRequestRepo NewEmployeesRequestRepo { get; }
        INewEmployeesRequestSignatureRepo NewEmployeesRequestSignatureRepo { get; }
        INewHireRequestRepo NewHireRequestRepo { get; }
        IRepository<DocumentsTypes> DocumentsTypesRepo { get; }
    }

    public partial class UnitOfWork
    {
        /// <summary>
        /// Concrete-typed fields, null until the property is first read.
        /// </summary>
        private NewEmployeesRequestRepo _newEmployeesRequestRepo;
        private NewEmployeesRequestSignatureRepo _newEmployeesRequestSignatureRepo;
        private NewHireRequestRepo _newHireRequestRepo;
        private Repository<DocumentsTypes> _documentsTypesRepo;

        public INewEmployeesRequestRepo NewEmployeesRequestRepo => _newEmployeesRequestRepo ??= new NewEmployeesRequestRepo(_context);
        public INewEmployeesRequestSignatureRepo NewEmployeesRequestSignatureRepo => _newEmployeesRequestSignatureRepo ??= new NewEmployeesRequestSignatureRepo(_context);
        public INewHireRequestRepo NewHireRequestRepo => _newHireRequestRepo ??= new NewHireRequestRepo(_context);
        /// <summary>
        /// DocumentsTypes uses the generic Repository&lt;T&gt;, the only one in this part.
        /// </summary>
        public IRepository<DocumentsTypes> DocumentsTypesRepo => _documentsTypesRepo ??= new Repository<DocumentsTypes>(_context);
    }
}

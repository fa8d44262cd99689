/*
 * Repositories for new employee requests, their signatures and new hire requests. Each GetById
 * loads the request tracked, with its child collections. The Save methods can then mark those
 * loaded children for deletion and attach new collections to the same entity. Deletes and inserts
 * reach the database only when the caller saves the context. GetDetails and GetPendingByUser are
 * untracked and load the signatures ordered by StepNumber.
 */
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities.RecruitRequests;
using DAL.Workflow.IRepositories;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;

namespace DAL.Workflow.Repositories.RecruitRequests
{
    public class NewEmployeesRequestRepo : Repository<NewEmployeesRequest>, INewEmployeesRequestRepo
    {
        public NewEmployeesRequestRepo(WorkflowContext context) : base(context)
        {
        }

        /// <summary>The request with its signatures, tracked.</summary>
        public override NewEmployeesRequest GetById(object id)
            => _context.NewEmployeesRequests.Include(p => p.NewEmployeesRequestSignatures).FirstOrDefault(p => p.NewEmployeesRequestCode == (int)id);

        /// <summary>Adds the request with the next request number.</summary>
        public override void Add(NewEmployeesRequest entity)
        {
            // Numbers run across all requests, not per type. For example, with 3 and 7 stored, the
            // new request gets 8. The int? cast makes Max return null on an empty table, so the
            // first request gets 1.
            entity.NewEmployeesRequestNo = (_context.NewEmployeesRequests.Max(p => (int?)p.NewEmployeesRequestNo) ?? 0) + 1;
            base.Add(entity);
        }

        /// <summary>The request with its signatures in step order and their users, untracked.</summary>
        public NewEmployeesRequest GetDetails(int id)
            => _context.NewEmployeesRequests.AsNoTracking().Include(p => p.NewEmployeesRequestSignatures.OrderBy(s => s.StepNumber)).ThenInclude(p => p.UserCodeNavigation)
                .FirstOrDefault(p => p.NewEmployeesRequestCode == id);

        /// <summary>Replaces the request's signatures with the given chain.</summary>
        public void SaveSignatures(NewEmployeesRequest entity, List<NewEmployeesRequestSignature> signatures)
        {
            // Only the signatures loaded with the entity are deleted, so the entity should come
            // from GetById, which includes them. On a request loaded without its signatures, this
            // removes nothing and the stored rows stay.
            _context.NewEmployeesRequestSignatures.RemoveRange(entity.NewEmployeesRequestSignatures);
            entity.NewEmployeesRequestSignatures = signatures;
        }

        /// <summary>The pending requests where the user has the turn, with their chains, untracked.</summary>
        public IQueryable<NewEmployeesRequest> GetPendingByUser(int userCode)
            => _context.NewEmployeesRequests.AsNoTracking().Include(p => p.NewEmployeesRequestSignatures.OrderBy(s => s.StepNumber))
                .Where(p => p.MainType == 1 && p.NewEmployeesRequestSignatures.Any(s => s.UserCode == userCode && s.Turn == 0 && s.Approved == 0));
    }

    public partial class NewEmployeesRequestSignatureRepo : Repository<NewEmployeesRequestSignature>, INewEmployeesRequestSignatureRepo
    {
        public NewEmployeesRequestSignatureRepo(WorkflowContext context) : base(context)
        {
        }

        /// <summary>The signature with its request and the request's whole chain, tracked.</summary>
        public override NewEmployeesRequestSignature GetById(object id)
            => _context.NewEmployeesRequestSignatures.Include(p => p.UserCodeNavigation).Include(p => p.NewEmployeesRequestCodeNavigation).ThenInclude(p => p.NewEmployeesRequestSignatures)
                .FirstOrDefault(p => p.NewEmployeesRequestSignatureCode == (int)id);
    }

    public class NewHireRequestRepo : Repository<NewHireRequest>, INewHireRequestRepo
    {
        public NewHireRequestRepo(WorkflowContext context) : base(context)
        {
        }

        /// <summary>The request with its signatures, documents, conditions and custody, tracked.</summary>
        public override NewHireRequest GetById(object id)
            => _context.NewHireRequests.Include(p => p.NewHireRequestSignatures).Include(p => p.NewHireRequestDocuments)
                .Include(p => p.NewHireRequestConditions).Include(p => p.NewHireRequestKeepings).FirstOrDefault(p => p.NewHireRequestCode == (int)id);

        /// <summary>
        /// Untracked list of the position's conditions, each with its condition row loaded. The
        /// list is empty when the position has none.
        /// </summary>
        public List<PositionCondition> GetPositionConditions(string positionCode)
            => _context.PositionConditions.AsNoTracking().Include(p => p.ConditionCodeNavigation).Where(p => p.PositionCode == positionCode).ToList();

        /// <summary>Replaces the request's documents, conditions and custody with those of details.</summary>
        public void SaveDetails(NewHireRequest entity, NewHireRequest details)
        {
            // As with the signatures, the entity should come from GetById so that these three
            // collections hold the stored rows to delete. The collections of details are then
            // attached and inserted on save.
            _context.RemoveRange(entity.NewHireRequestDocuments);
            _context.RemoveRange(entity.NewHireRequestConditions);
            _context.RemoveRange(entity.NewHireRequestKeepings);
            entity.NewHireRequestDocuments = details.NewHireRequestDocuments;
            entity.NewHireRequestConditions = details.NewHireRequestConditions;
            entity.NewHireRequestKeepings = details.NewHireRequestKeepings;
        }

        /// <summary>
        /// Same pattern as SaveDetails: the loaded signatures are deleted and the given list is
        /// inserted when the context is saved.
        /// </summary>
        public void SaveSignatures(NewHireRequest entity, List<NewHireRequestSignature> signatures)
        {
            _context.RemoveRange(entity.NewHireRequestSignatures);
            entity.NewHireRequestSignatures = signatures;
        }
    }
}

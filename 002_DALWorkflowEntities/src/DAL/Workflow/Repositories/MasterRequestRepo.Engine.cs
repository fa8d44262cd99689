using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities;
using DAL.Workflow.Enums;
using DAL.Workflow.IRepositories;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DAL.Workflow.Repositories
{
    public partial class MasterRequestRepo : Repository<WfMasterRequest>
    {
        public MasterRequestRepo(WorkflowContext context) : base(context)
        {
        }

        /// <summary>The request with its signatures, untracked, so an edited copy can be saved over it.</summary>
        public override WfMasterRequest GetById(object id)
            => _context.WfMasterRequests.AsNoTracking().Include(p => p.WfMasterRequestsSignatures).FirstOrDefault(p => p.MasterRequestCode == (int)id);

        /// <summary>Adds the request with the next number of its request type.</summary>
        public override void Add(WfMasterRequest entity)
        {
            entity.MasterRequestNo = (_context.WfMasterRequests.Where(p => p.RequestTypeCode == entity.RequestTypeCode).Max(p => (int?)p.MasterRequestNo) ?? 0) + 1;
            base.Add(entity);
        }

        /// <summary>
        /// Saves the request's row and its detail row; its signatures, files and conditions are
        /// saved by their own methods.
        /// </summary>
        public override void Edit(WfMasterRequest entity)
        {
            _context.Entry(entity).State = EntityState.Modified;
            if (entity.JobOfferRequest != null)
                _context.Entry(entity.JobOfferRequest).State = EntityState.Modified;
        }

        public WfRequestType GetRequestTypeById(int id) => _context.WfRequestTypes.Find(id);

        /// <summary>
        /// Whether the employee has another request of the type that is not rejected: still
        /// pending (some signature not approved) when cantAddOtherReqWhenHavePending, else on the
        /// same request date.
        /// </summary>
        public bool ValidateDuplicateRequest(int masterRequestCode, int requestTypeCode, int? employeeCode, DateTime? requestDate, bool cantAddOtherReqWhenHavePending)
        {
            var others = _context.WfMasterRequests.Where(p => p.MasterRequestCode != masterRequestCode && p.RequestTypeCode == requestTypeCode && p.EmployeeCode == employeeCode
                && !p.WfMasterRequestsSignatures.Any(s => s.Approved == (byte)SignatureStatusEnum.Reject));
            return cantAddOtherReqWhenHavePending
                ? others.Any(p => p.WfMasterRequestsSignatures.Any(s => s.Approved != (byte)SignatureStatusEnum.Approval))
                : others.Any(p => p.RequestDate == requestDate);
        }

        public void RemoveOldMasterRequestsFiles(int masterRequestCode)
            => _context.WfMasterRequestsFiles.RemoveRange(_context.WfMasterRequestsFiles.Where(p => p.MasterRequestCode == masterRequestCode));

        /// <summary>The files replace the removed ones, so they are added as new rows.</summary>
        public void AddMasterRequestsFiles(List<WfMasterRequestsFile> files)
        {
            files.ForEach(p => p.MasterRequestFileCode = 0);
            _context.WfMasterRequestsFiles.AddRange(files);
        }

        public void RemoveOldWfMasterRequestsCondition(int masterRequestCode)
            => _context.WfMasterRequestsConditions.RemoveRange(_context.WfMasterRequestsConditions.Where(p => p.MasterRequestCode == masterRequestCode));

        public void AddWfMasterRequestsConditions(List<WfMasterRequestsCondition> conditions)
        {
            conditions.ForEach(p => p.MasterRequestConditionCode = 0);
            _context.WfMasterRequestsConditions.AddRange(conditions);
        }

        /// <summary>Replaces the request's saved signatures with those on the entity.</summary>
        public void SaveRequestSignatures(WfMasterRequest entity)
        {
            var signatures = entity.WfMasterRequestsSignatures.ToList();
            if (entity.MasterRequestCode != 0)
                _context.WfMasterRequestsSignatures.RemoveRange(_context.WfMasterRequestsSignatures.Where(p => p.MasterRequestCode == entity.MasterRequestCode));
            _context.WfMasterRequestsSignatures.AddRange(signatures);
        }

        public void Dispose() => _context.Dispose();
    }
}

/*
 * Reads and updates job offer requests, the detail rows that tie a workflow master request to a
 * job offer. Lookups by job offer or by master request go through MasterRequests. That query
 * returns untracked master requests that have a job offer, with the offer and the signatures
 * loaded. GetJobOfferRequestById instead returns a tracked detail row with its master request and
 * the signatures. UpdateDepartmentApprovalByJobOfferCode only changes tracked rows, so the caller
 * must save the context.
 */
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.RecruitRequests;
using DAL.Workflow.Enums;
using DAL.Workflow.IRepositories;
using Microsoft.EntityFrameworkCore;
using System.Linq;

namespace DAL.Workflow.Repositories.RecruitRequests
{
    public class JobOfferRequestRepo : Repository<JobOfferRequest>, IJobOfferRequestRepo
    {
        public JobOfferRequestRepo(WorkflowContext context) : base(context)
        {
        }

        /// <summary>Master requests with their job offer and signatures, untracked.</summary>
        private IQueryable<WfMasterRequest> MasterRequests
            => _context.WfMasterRequests.AsNoTracking().Include(p => p.JobOfferRequest).Include(p => p.WfMasterRequestsSignatures).Where(p => p.JobOfferRequest != null);

        /// <summary>
        /// There is no ordering, so when several requests share the job offer, any one of them may
        /// come back. Returns null when the offer has none.
        /// </summary>
        public WfMasterRequest GetJobOfferRequestByJobOfferId(int jobOfferCode)
            => MasterRequests.FirstOrDefault(p => p.JobOfferRequest.JobOfferCode == jobOfferCode);

        public WfMasterRequest GetJobOfferRequestByMasterRequestId(int masterRequestCode) => GetJobOfferRequestByMRequestId(masterRequestCode);

        public WfMasterRequest GetJobOfferRequestByMRequestId(int masterRequestCode)
            => MasterRequests.FirstOrDefault(p => p.MasterRequestCode == masterRequestCode);

        public JobOfferRequest GetJobOfferRequestById(int id)
            => _context.JobOfferRequests.Include(p => p.MasterRequestCodeNavigation).ThenInclude(p => p.WfMasterRequestsSignatures).FirstOrDefault(p => p.JobOfferRequestId == id);

        public JobOfferRequest GetRequestByJobofferId(int jobOfferCode)
            => _context.JobOfferRequests.AsNoTracking().FirstOrDefault(p => p.JobOfferCode == jobOfferCode);

        /// <summary>
        /// Selecting an int? makes the result null, not 0, when the job offer has no request.
        /// </summary>
        public int? GetJobOfferRequestId(int jobOfferCode)
            => _context.JobOfferRequests.Where(p => p.JobOfferCode == jobOfferCode).Select(p => (int?)p.JobOfferRequestId).FirstOrDefault();

        public void UpdateDepartmentApprovalByJobOfferCode(int jobOfferCode)
        {
            foreach (var request in _context.JobOfferRequests.Where(p => p.JobOfferCode == jobOfferCode))
                request.DepartmentApproval = true;
        }

        /// <summary>
        /// One request of the job offer with the flag set is enough to give true.
        /// </summary>
        public bool CheckDepartmentApproval(int jobOfferCode)
            => _context.JobOfferRequests.Any(p => p.JobOfferCode == jobOfferCode && p.DepartmentApproval);

        /// <summary>The job offer has a request that no signer has accepted or rejected yet.</summary>
        public bool CheckValidToCancel(int jobOfferCode)
            => _context.JobOfferRequests.Any(p => p.JobOfferCode == jobOfferCode
                && !p.MasterRequestCodeNavigation.WfMasterRequestsSignatures.Any(s => s.Approved == (byte)SignatureStatusEnum.Approval || s.Approved == (byte)SignatureStatusEnum.Reject));
    }
}

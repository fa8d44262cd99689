/*
 * Read-only queries added to the workflow repositories: counts of a user's pending signatures for
 * several request types, and lookup lists for conditions, positions and the Org4 to Org6 tables.
 * Every count uses the same test: UserCode equals the user, and Turn and Approved are both 0. Most
 * methods query the injected WorkflowContext. The position lookup instead gets a context from
 * BranchContext for the branch, disposes it on return, and so runs its query first.
 * TimePermissionsType also gains the flag that the permission-type filter reads.
 */
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.AdministrativeRequests;
using DAL.Workflow.Entities.AttendanceRequests;
using DAL.Workflow.Entities.BasicData;
using DAL.Workflow.Entities.RecruitRequests;
using DAL.Workflow.IRepositories;
using DAL.Workflow.Repositories;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;

namespace DAL.Workflow.IRepositories
{
    /// <summary>
    /// SignatureRepo&lt;T&gt; narrows T to RequestSignature, so one count predicate can read
    /// UserCode, Turn and Approved on any signature entity.
    /// </summary>
    public interface ISignatureRepo<T> : IRepository<T> where T : class
    {
        int GetCountByUser(int userId);
    }

    public partial interface INewHireRequestSignatureRepo : IRepository<NewHireRequestSignature>
    {
        int GetCountByUser(int userId);
    }

    public partial interface INewEmployeesRequestSignatureRepo
    {
        int GetCountByUser(int userId);
    }

    public partial interface ITimePermissionsTypeRepo
    {
        List<TimePermissionsType> GetPermissionTypes(bool haveDifferentTrack);
    }

    public partial interface IMasterRequestRepo<T>
    {
        int GetCountByUser(int userId, int requestType);
    }

    public partial interface IWfCommenRepo
    {
        List<ConditionCategory> GetAllConditionCategory();
        List<WF_NewJobRequestCondition> GetNewJobRequestCondition(int masterRequestCode);
        List<Condition> GetCondition(List<int> conditionIds, int masterRequestCode);
        List<Position> GetPositionsForSectionByBranch(int branchId, string sectionCentralCode);
        List<Org4> GetOrg4();
        List<Org5> GetOrg5();
        List<Org6> GetOrg6();
    }
}

namespace DAL.Workflow.IRepositories.AdministrativeRequests
{
    public partial interface IResignationRequestSignatureRepo
    {
        int GetCountByUser(int userId);
    }
}

namespace DAL.Workflow.Repositories
{
    /// <summary>The signatures of a request type; a user's pending ones are those of its turn not yet acted on.</summary>
    public class SignatureRepo<T> : Repository<T>, ISignatureRepo<T> where T : RequestSignature
    {
        public SignatureRepo(WorkflowContext context) : base(context) { }

        /// <summary>
        /// Counts the rows of T where UserCode equals userId and Turn and Approved are both 0. A
        /// user with no such rows gets 0, and duplicate rows each count.
        /// </summary>
        public int GetCountByUser(int userId) => _context.Set<T>().Count(p => p.UserCode == userId && p.Turn == 0 && p.Approved == 0);
    }

    public partial class NewHireRequestSignatureRepo : Repository<NewHireRequestSignature>, INewHireRequestSignatureRepo
    {
        public NewHireRequestSignatureRepo(WorkflowContext context) : base(context) { }

        /// <summary>
        /// Same predicate as SignatureRepo&lt;T&gt;, read through the context's
        /// NewHireRequestSignatures set.
        /// </summary>
        public int GetCountByUser(int userId) => _context.NewHireRequestSignatures.Count(p => p.UserCode == userId && p.Turn == 0 && p.Approved == 0);
    }

    public partial class TimePermissionsTypeRepo
    {
        /// <summary>
        /// The flag must match exactly, so false returns only the types without a different track,
        /// never every type.
        /// </summary>
        public List<TimePermissionsType> GetPermissionTypes(bool haveDifferentTrack) => _context.TimePermissionsTypes.Where(p => p.HaveDifferentTrack == haveDifferentTrack).ToList();
    }

    public partial class MasterRequestRepo
    {
        /// <summary>How many requests of the type wait for the user's signature.</summary>
        public int GetCountByUser(int userId, int requestType)
            => _context.WfMasterRequestsSignatures.Count(p => p.UserCode == userId && p.Turn == 0 && p.Approved == 0 && p.MasterRequestCodeNavigation.RequestTypeCode == requestType);
    }

    public partial class WfCommenRepo
    {
        /// <summary>
        /// The whole category table, unfiltered and unordered.
        /// </summary>
        public List<ConditionCategory> GetAllConditionCategory() => _context.Set<ConditionCategory>().ToList();

        /// <summary>The conditions the new job request (master request) holds, with their condition.</summary>
        public List<WF_NewJobRequestCondition> GetNewJobRequestCondition(int masterRequestCode)
            => _context.Set<WF_NewJobRequestCondition>().Include(p => p.ConditionCodeNavigation).Where(p => p.MasterRequestCode == masterRequestCode).ToList();

        /// <summary>The conditions, with their category, other than the ones given (those the request already holds).</summary>
        public List<Condition> GetCondition(List<int> conditionIds, int masterRequestCode)
            => _context.Conditions.Include(p => p.ConditionCategoryCodeNavgation).Where(p => !conditionIds.Contains(p.ConditionCode)).ToList();

        /// <summary>The positions of the section in the branch's database.</summary>
        public List<Position> GetPositionsForSectionByBranch(int branchId, string sectionCentralCode)
        {
            // The branch context is a using declaration and is disposed when the method returns,
            // so its query has to run inside the method.
            using var branch = BranchContext(branchId);
            // ToList executes before disposal; the section's central code is compared with the
            // branch's SectionCode.
            return branch.Positions.Where(p => p.SectionCode == sectionCentralCode).ToList();
        }

        /// <summary>
        /// These three each return their whole table, unfiltered and unordered.
        /// </summary>
        public List<Org4> GetOrg4() => _context.Set<Org4>().ToList();
        public List<Org5> GetOrg5() => _context.Set<Org5>().ToList();
        public List<Org6> GetOrg6() => _context.Set<Org6>().ToList();
    }
}

namespace DAL.Workflow.Repositories.AdministrativeRequests
{
    public partial class ResignationRequestSignatureRepo
    {
        /// <summary>
        /// The same pending-signature predicate, applied to resignation signatures; the result is 0
        /// when none match.
        /// </summary>
        public int GetCountByUser(int userId) => _context.Set<ResignationRequestSignature>().Count(p => p.UserCode == userId && p.Turn == 0 && p.Approved == 0);
    }
}

namespace DAL.Workflow.Repositories.RecruitRequests
{
    public partial class NewEmployeesRequestSignatureRepo
    {
        /// <summary>
        /// The same predicate over the NewEmployeesRequestSignatures set.
        /// </summary>
        public int GetCountByUser(int userId) => _context.NewEmployeesRequestSignatures.Count(p => p.UserCode == userId && p.Turn == 0 && p.Approved == 0);
    }
}

namespace DAL.Workflow.Entities.AttendanceRequests
{
    public partial class TimePermissionsType
    {
        /// <summary>
        /// Read by GetPermissionTypes, which keeps only the types whose flag equals its argument.
        /// </summary>
        public bool HaveDifferentTrack { get; set; }
    }
}

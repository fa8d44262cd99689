/*
 * Exposes the workflow engine's entity sets on WorkflowContext: master requests with their
 * signatures, files and conditions, job offers, tracks, request types, security users, groups and
 * user links, employees, delegations, cost centers and config parameters. When an entity has no
 * ToTable mapping, EF Core names its table after the DbSet property here.
 */
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.RecruitRequests;
using Microsoft.EntityFrameworkCore;

namespace DAL.Workflow.ApplicationContext
{
    public partial class WorkflowContext
    {
        public DbSet<WfMasterRequest> WfMasterRequests { get; set; }
        public DbSet<WfMasterRequestsSignature> WfMasterRequestsSignatures { get; set; }
        public DbSet<WfMasterRequestsFile> WfMasterRequestsFiles { get; set; }
        public DbSet<WfMasterRequestsCondition> WfMasterRequestsConditions { get; set; }
        public DbSet<JobOfferRequest> JobOfferRequests { get; set; }
        public DbSet<WfTrack> WfTracks { get; set; }
        public DbSet<WfEmployeeTrack> WfEmployeeTracks { get; set; }
        public DbSet<WfRequestType> WfRequestTypes { get; set; }
        public DbSet<SecurityUser> SecurityUsers { get; set; }
        /// <summary>
        /// Employee comes from SharedKernel.Global.Entities, not from the workflow entity
        /// namespaces imported above.
        /// </summary>
        public DbSet<SharedKernel.Global.Entities.Employee> Employees { get; set; }
        public DbSet<UserTypes> UserTypes { get; set; }
        public DbSet<SecurityGroupPrivilege> SecurityGroupPrivileges { get; set; }
        public DbSet<SecurityUserEmployee> SecurityUserEmployees { get; set; }
        public DbSet<EmpDelegation> EmpDelegations { get; set; }
        public DbSet<CostCenter> CostCenters { get; set; }
        public DbSet<ConfigParameter> ConfigParameters { get; set; }
    }
}

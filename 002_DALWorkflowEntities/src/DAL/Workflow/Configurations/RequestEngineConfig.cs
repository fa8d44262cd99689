/*
 * Maps the workflow engine's entities to their tables for EF Core. WfMasterRequestConfig links the
 * master request to its one-to-one detail rows and to its signature, file and condition rows.
 * RequestEngineConfig gives each engine, security, employee and lookup type its table and key, and
 * adds the few many-to-one and one-to-many links those types need. RequestEngineConfig implements
 * one IEntityTypeConfiguration per type, so the builder's entity type picks the Configure overload
 * that runs. Each relationship is declared from one side only.
 */
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.RecruitRequests;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Employee = SharedKernel.Global.Entities.Employee;

namespace DAL.Workflow.Configurations
{
    /// <summary>
    /// The master request row is the principal: every detail and child table configured below
    /// points at it through its own MasterRequestCode column.
    /// </summary>
    public class WfMasterRequestConfig : IEntityTypeConfiguration<WfMasterRequest>
    {
        public void Configure(EntityTypeBuilder<WfMasterRequest> b)
        {
            b.ToTable("WF_MasterRequest").HasKey(p => p.MasterRequestCode);
            // JobOfferRequest has its own key (JobOfferRequestId), so MasterRequestCode is an
            // ordinary foreign key on it. Because the link is one-to-one, EF Core makes that
            // column unique, which allows at most one job offer per master request.
            b.HasOne(p => p.JobOfferRequest).WithOne(p => p.MasterRequestCodeNavigation).HasForeignKey<JobOfferRequest>(p => p.MasterRequestCode);
            // MonthlyEffectsRequest and WfManpowerBudgetRequest are keyed by MasterRequestCode
            // itself, so one column is both key and foreign key, and a row's key must equal an
            // existing master request's code. WithOne() is empty because these types have no
            // navigation back to the master.
            b.HasOne(p => p.MonthlyEffectsRequestNavigations).WithOne().HasForeignKey<MonthlyEffectsRequest>(p => p.MasterRequestCode);
            b.HasOne(p => p.WF_ManpowerBudgetRequestNavigations).WithOne().HasForeignKey<WfManpowerBudgetRequest>(p => p.MasterRequestCode);
            // Only signatures get a back-navigation (MasterRequestCodeNavigation); files and
            // conditions are reached through the master's collections alone.
            b.HasMany(p => p.WfMasterRequestsSignatures).WithOne(p => p.MasterRequestCodeNavigation).HasForeignKey(p => p.MasterRequestCode);
            b.HasMany(p => p.WfMasterRequestsFiles).WithOne().HasForeignKey(p => p.MasterRequestCode);
            b.HasMany(p => p.WfMasterRequestsConditionNaviagtions).WithOne().HasForeignKey(p => p.MasterRequestCode);
        }
    }

    public class RequestEngineConfig : IEntityTypeConfiguration<WfMasterRequestsSignature>, IEntityTypeConfiguration<WfMasterRequestsFile>,
        IEntityTypeConfiguration<WfMasterRequestsCondition>, IEntityTypeConfiguration<MonthlyEffectsRequest>, IEntityTypeConfiguration<WfManpowerBudgetRequest>,
        IEntityTypeConfiguration<JobOfferRequest>, IEntityTypeConfiguration<WfTrack>, IEntityTypeConfiguration<WfTrackDetail>,
        IEntityTypeConfiguration<WfEmployeeTrack>, IEntityTypeConfiguration<WfRequestType>, IEntityTypeConfiguration<SecurityUser>,
        IEntityTypeConfiguration<Employee>, IEntityTypeConfiguration<UserTypes>, IEntityTypeConfiguration<SecurityGroupPrivilege>,
        IEntityTypeConfiguration<SecurityUserEmployee>, IEntityTypeConfiguration<EmpDelegation>, IEntityTypeConfiguration<EmpDelegationDetail>,
        IEntityTypeConfiguration<CostCenter>, IEntityTypeConfiguration<ConfigParameter>
    {
        public void Configure(EntityTypeBuilder<WfMasterRequestsSignature> b) => b.ToTable("WF_MasterRequestsSignature").HasKey(p => p.MasterRequestSignatureCode);
        public void Configure(EntityTypeBuilder<WfMasterRequestsFile> b) => b.ToTable("WF_MasterRequestsFile").HasKey(p => p.MasterRequestFileCode);
        public void Configure(EntityTypeBuilder<WfMasterRequestsCondition> b) => b.ToTable("WF_MasterRequestsCondition").HasKey(p => p.MasterRequestConditionCode);
        public void Configure(EntityTypeBuilder<MonthlyEffectsRequest> b) => b.ToTable("WF_MonthlyEffectsRequest").HasKey(p => p.MasterRequestCode);
        public void Configure(EntityTypeBuilder<WfManpowerBudgetRequest> b) => b.ToTable("WF_ManpowerBudgetRequest").HasKey(p => p.MasterRequestCode);
        public void Configure(EntityTypeBuilder<JobOfferRequest> b) => b.ToTable("WF_JobOfferRequest").HasKey(p => p.JobOfferRequestId);

        public void Configure(EntityTypeBuilder<WfTrack> b)
        {
            b.ToTable("WF_Track").HasKey(p => p.TrackId);
            // Track details hang off TrackId with no navigation back to the track.
            b.HasMany(p => p.WfTrackDetails).WithOne().HasForeignKey(p => p.TrackId);
        }

        public void Configure(EntityTypeBuilder<WfTrackDetail> b) => b.ToTable("WF_TrackDetails").HasKey(p => p.TrackDetailId);

        public void Configure(EntityTypeBuilder<WfEmployeeTrack> b)
        {
            b.ToTable("WF_EmployeeTrack").HasKey(p => p.EmployeeTrackId);
            // Many employee tracks may share one track; WithMany() is empty because WfTrack keeps
            // no collection of them.
            b.HasOne(p => p.Track).WithMany().HasForeignKey(p => p.TrackId);
        }

        public void Configure(EntityTypeBuilder<WfRequestType> b) => b.ToTable("WF_RequestType").HasKey(p => p.RequestTypeId);

        public void Configure(EntityTypeBuilder<SecurityUser> b)
        {
            b.ToTable("SecurityUser").HasKey(p => p.SecurityUserCode);
            // A security user points at one employee through EmployeeCode; an employee can have
            // several users and holds no collection of them.
            b.HasOne(p => p.EmployeeCodeNavigation).WithMany().HasForeignKey(p => p.EmployeeCode);
        }

        public void Configure(EntityTypeBuilder<Employee> b)
        {
            b.ToTable("Employees").HasKey(p => p.EmployeeCode);
            // These properties are left out of the model, so EF Core neither reads columns nor
            // builds relationships for them, and they stay unset on loaded employees.
            b.Ignore(p => p.Section).Ignore(p => p.Location).Ignore(p => p.EmployeesExtend);
            // The table's column is Arabic_Name, as the queries written in SQL read it.
            b.Property(p => p.ArabicName).HasColumnName("Arabic_Name");
        }

        public void Configure(EntityTypeBuilder<UserTypes> b) => b.ToTable("UserType").HasKey(p => p.UserTypeCode);
        /// <summary>
        /// Composite key: a group holds each privilege once, and EF Core cannot track two instances
        /// with the same pair.
        /// </summary>
        public void Configure(EntityTypeBuilder<SecurityGroupPrivilege> b) => b.ToTable("SecurityGroupPrivilege").HasKey(p => new { p.SecurityGroupCode, p.PrivilegeCode });
        /// <summary>
        /// The same user and employee pair may appear once per PrivilegeType; for example, (5, 100,
        /// 1) and (5, 100, 2) are two distinct rows.
        /// </summary>
        public void Configure(EntityTypeBuilder<SecurityUserEmployee> b) => b.ToTable("SecurityUserEmployee").HasKey(p => new { p.SecurityUserCode, p.EmployeeCode, p.PrivilegeType });

        public void Configure(EntityTypeBuilder<EmpDelegation> b)
        {
            b.ToTable("EmpDelegation").HasKey(p => p.EmpDelegationId);
            // Delegation details are linked by EmpDelegationId and have no navigation back to the
            // delegation.
            b.HasMany(p => p.EmpDelegationDetails).WithOne().HasForeignKey(p => p.EmpDelegationId);
        }

        public void Configure(EntityTypeBuilder<EmpDelegationDetail> b) => b.ToTable("EmpDelegationDetails").HasKey(p => p.EmpDelegationDetailId);
        public void Configure(EntityTypeBuilder<CostCenter> b) => b.ToTable("CostCenter").HasKey(p => p.CostCenterCode);
        /// <summary>
        /// Parameters are keyed by ConfigKey, so each key names exactly one row.
        /// </summary>
        public void Configure(EntityTypeBuilder<ConfigParameter> b) => b.ToTable("ConfigParameters").HasKey(p => p.ConfigKey);
    }
}

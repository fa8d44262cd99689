/*
 * Maps the recruitment request tables: new-employee and new-hire requests with their WF_ tables,
 * keys and child rows, and the new-job request conditions attached to Condition. Each request
 * reaches its signatures through a foreign key holding the request code, and new-hire requests
 * reach their documents, conditions and keepings the same way.
 */
using DAL.Workflow.Entities.BasicData;
using DAL.Workflow.Entities.RecruitRequests;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace DAL.Workflow.Configurations
{
    public class RecruitConfig : IEntityTypeConfiguration<NewEmployeesRequest>, IEntityTypeConfiguration<NewEmployeesRequestSignature>,
        IEntityTypeConfiguration<NewHireRequest>, IEntityTypeConfiguration<NewHireRequestSignature>, IEntityTypeConfiguration<NewHireRequestDocument>,
        IEntityTypeConfiguration<NewHireRequestCondition>, IEntityTypeConfiguration<NewHireRequestKeeping>, IEntityTypeConfiguration<Condition>,
        IEntityTypeConfiguration<WF_NewJobRequestCondition>
    {
        public void Configure(EntityTypeBuilder<NewEmployeesRequest> b)
        {
            b.ToTable("WF_NewEmployeesRequest").HasKey(p => p.NewEmployeesRequestCode);
            // Signatures carry NewEmployeesRequestCode and point back through
            // NewEmployeesRequestCodeNavigation, so either side can be loaded from the other.
            b.HasMany(p => p.NewEmployeesRequestSignatures).WithOne(p => p.NewEmployeesRequestCodeNavigation).HasForeignKey(p => p.NewEmployeesRequestCode);
        }

        public void Configure(EntityTypeBuilder<NewEmployeesRequestSignature> b)
        {
            b.ToTable("WF_NewEmployeesRequestSignature").HasKey(p => p.NewEmployeesRequestSignatureCode);
            // Each signature refers to the signing user through UserCode; WithMany() puts no
            // collection on the user side.
            b.HasOne(p => p.UserCodeNavigation).WithMany().HasForeignKey(p => p.UserCode);
        }

        public void Configure(EntityTypeBuilder<NewHireRequest> b)
        {
            b.ToTable("WF_NewHireRequest").HasKey(p => p.NewHireRequestCode);
            b.HasMany(p => p.NewHireRequestSignatures).WithOne(p => p.NewHireRequestCodeNavigation).HasForeignKey(p => p.NewHireRequestCode);
            // WithOne() with no argument: documents, conditions and keepings have no navigation
            // back to the request, only the NewHireRequestCode foreign key, so they are reached
            // from the request's collections.
            b.HasMany(p => p.NewHireRequestDocuments).WithOne().HasForeignKey(p => p.NewHireRequestCode);
            b.HasMany(p => p.NewHireRequestConditions).WithOne().HasForeignKey(p => p.NewHireRequestCode);
            b.HasMany(p => p.NewHireRequestKeepings).WithOne().HasForeignKey(p => p.NewHireRequestCode);
        }

        public void Configure(EntityTypeBuilder<NewHireRequestSignature> b) => b.ToTable("WF_NewHireRequestSignature").HasKey(p => p.NewHireRequestSignatureCode);
        public void Configure(EntityTypeBuilder<NewHireRequestDocument> b) => b.ToTable("WF_NewHireRequestDocument").HasKey(p => p.NewHireRequestDocumentCode);
        public void Configure(EntityTypeBuilder<NewHireRequestCondition> b) => b.ToTable("WF_NewHireRequestCondition").HasKey(p => p.NewHireRequestConditionCode);
        public void Configure(EntityTypeBuilder<NewHireRequestKeeping> b) => b.ToTable("WF_NewHireRequestKeeping").HasKey(p => p.NewHireRequestKeepingCode);

        public void Configure(EntityTypeBuilder<Condition> b)
        {
            // CommonFormConfig maps this type's table, key and category; this overload only adds
            // the NewJobRequestConditionNavigations collection, whose rows carry ConditionCode and
            // point back through ConditionCodeNavigation.
            b.HasMany(p => p.NewJobRequestConditionNavigations).WithOne(p => p.ConditionCodeNavigation).HasForeignKey(p => p.ConditionCode);
        }

        public void Configure(EntityTypeBuilder<WF_NewJobRequestCondition> b) => b.ToTable("WF_NewJobRequestCondition").HasKey(p => p.NewJobRequestConditionCode);
    }
}

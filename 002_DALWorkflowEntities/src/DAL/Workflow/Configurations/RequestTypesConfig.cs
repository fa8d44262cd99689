/*
 * Maps the detail tables of the request types, and their lookup tables, for EF Core. Each detail
 * type goes through Detail, which makes its MasterRequestCode both the key and the foreign key of
 * a one-to-one link from WfMasterRequest, so a master request has at most one detail of each type.
 * The scholarship and residence configurations then add their own mappings on top of that shared
 * one.
 */
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.AdministrativeRequests;
using DAL.Workflow.Entities.RecruitRequests;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using System;
using System.Linq.Expressions;

namespace DAL.Workflow.Configurations
{
    /// <summary>The detail rows of the request types (keyed by their master request) and their lookups.</summary>
    public class RequestTypesConfig : IEntityTypeConfiguration<ChangeSectionDepartRequest>, IEntityTypeConfiguration<EmployeeDelegationRequest>,
        IEntityTypeConfiguration<IntroductionletterRequest>, IEntityTypeConfiguration<HireCandidateRequest>, IEntityTypeConfiguration<ReimbursementRequest>,
        IEntityTypeConfiguration<ScholarshipRequest>, IEntityTypeConfiguration<ResidenceRequest>, IEntityTypeConfiguration<LetterAuthentication>,
        IEntityTypeConfiguration<ResidenceType>, IEntityTypeConfiguration<TypeResidencyFee>, IEntityTypeConfiguration<ResidencyFeesNationality>,
        IEntityTypeConfiguration<PositionBudget>
    {
        /// <summary>
        /// Shared mapping for a detail type. The table argument is the table name, navigation is
        /// the master's property that reaches the detail, and key is the detail's column used as
        /// both primary and foreign key. HasOne&lt;WfMasterRequest&gt;() takes no argument because
        /// the detail has no navigation to the master.
        /// </summary>
        static void Detail<T>(EntityTypeBuilder<T> b, string table, Expression<Func<WfMasterRequest, T>> navigation, Expression<Func<T, object>> key) where T : class
        {
            b.ToTable(table).HasKey(key);
            // Passing the same key expression to HasForeignKey makes the key shared, so saving a
            // detail whose MasterRequestCode matches no master request breaks the foreign key.
            b.HasOne<WfMasterRequest>().WithOne(navigation).HasForeignKey(key);
        }

        public void Configure(EntityTypeBuilder<ChangeSectionDepartRequest> b) => Detail(b, "WF_ChangeSectionDepartRequest", p => p.ChangeSectionDepartRequestNavigations, p => p.MasterRequestCode);
        public void Configure(EntityTypeBuilder<EmployeeDelegationRequest> b) => Detail(b, "WF_EmployeeDelegationRequest", p => p.EmployeeDelegationRequestNavigations, p => p.MasterRequestCode);
        public void Configure(EntityTypeBuilder<IntroductionletterRequest> b) => Detail(b, "WF_IntroductionletterRequest", p => p.IntroductionletterRequestNavigations, p => p.MasterRequestCode);
        public void Configure(EntityTypeBuilder<HireCandidateRequest> b) => Detail(b, "WF_HireCandidateRequest", p => p.HireCandidateRequestNavigations, p => p.MasterRequestCode);
        public void Configure(EntityTypeBuilder<ReimbursementRequest> b) => Detail(b, "WF_ReimbursementRequest", p => p.ReimbursementRequestNavigations, p => p.MasterRequestCode);

        public void Configure(EntityTypeBuilder<ScholarshipRequest> b)
        {
            Detail(b, "WF_ScholarshipRequest", p => p.ScholarshipRequestNavigations, p => p.MasterRequestCode);
            // Ignoring the academic navigations keeps ProgramTitleTypeCode and SchoolTitleTypeCode
            // as plain columns: EF Core builds no relationship for them and never loads those two
            // properties.
            b.Ignore(p => p.ProgramTitleTypeCodeNavigation).Ignore(p => p.SchoolTitleTypeCodeNavigation);
        }

        public void Configure(EntityTypeBuilder<ResidenceRequest> b)
        {
            Detail(b, "WF_ResidenceRequest", p => p.ResidenceRequestNavigations, p => p.MasterRequestCode);
            // ResidenceTypeCode is a non-nullable int, so by EF Core convention this link is
            // required. TypeResidencyFeeCode is int?, so a residence request may have no fee type.
            b.HasOne(p => p.ResidenceTypeCodeNavigation).WithMany().HasForeignKey(p => p.ResidenceTypeCode);
            b.HasOne(p => p.TypeResidencyFeeCodeNavigation).WithMany().HasForeignKey(p => p.TypeResidencyFeeCode);
        }

        /// <summary>
        /// Lookup tables: each is keyed by its code and has no navigations configured here.
        /// </summary>
        public void Configure(EntityTypeBuilder<LetterAuthentication> b) => b.ToTable("LetterAuthentications").HasKey(p => p.LetterAuthenticationCode);
        public void Configure(EntityTypeBuilder<ResidenceType> b) => b.ToTable("ResidenceTypes").HasKey(p => p.ResidenceTypeCode);
        public void Configure(EntityTypeBuilder<TypeResidencyFee> b) => b.ToTable("TypeResidencyFees").HasKey(p => p.TypeResidencyFeeCode);
        public void Configure(EntityTypeBuilder<ResidencyFeesNationality> b) => b.ToTable("ResidencyFeesNationalities").HasKey(p => p.ResidencyFeesNationalityCode);
        public void Configure(EntityTypeBuilder<PositionBudget> b) => b.ToTable("PositionBudgets").HasKey(p => p.PositionBudgetCode);
    }
}

/*
 * Maps the shared lookup and organisation tables of the workflow database. Each Configure overload
 * names one entity's table and key; a few add a relationship or ignore navigation properties, and
 * WorkflowContext.OnModelCreating applies them all through ApplyConfigurationsFromAssembly. The
 * aliases at the top fix EmployeesExtend and HRStatus to the SharedKernel.Global.Entities types.
 * Ignored navigations keep EF from following them into other entity types and leave them unloaded
 * and unsaved.
 */
using DAL.Workflow.Entities.Academic;
using DAL.Workflow.Entities.BasicData;
using DAL.Workflow.Entities.OnBoarding;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using System.Linq;
using EmployeesExtend = SharedKernel.Global.Entities.EmployeesExtend;
using HRStatus = SharedKernel.Global.Entities.HRStatus;

namespace DAL.Workflow.Configurations
{
    /// <summary>
    /// ApplyConfigurationsFromAssembly creates this class through its parameterless constructor and
    /// calls the Configure overload for each interface it implements, so adding an entity means
    /// adding both the interface and its overload.
    /// </summary>
    public class CommonConfig : IEntityTypeConfiguration<TimePermissionsKind>, 
        IEntityTypeConfiguration<InsteadTimeSign>, IEntityTypeConfiguration<PartShift>,
        IEntityTypeConfiguration<GeneralType>, IEntityTypeConfiguration<FingerPrintType>,
        IEntityTypeConfiguration<SubContractGroup>, IEntityTypeConfiguration<EmployeeAssignment>, IEntityTypeConfiguration<AcademicEmployeeTrackType>,
        IEntityTypeConfiguration<Academic_TrackType>, IEntityTypeConfiguration<ClosingMonth>, IEntityTypeConfiguration<EmployeeLocation>,
        IEntityTypeConfiguration<Division>, IEntityTypeConfiguration<Department>, IEntityTypeConfiguration<Section>, IEntityTypeConfiguration<Position>,
        IEntityTypeConfiguration<BonusType>, IEntityTypeConfiguration<HRStatus>,
        IEntityTypeConfiguration<AirTicketCondition>, IEntityTypeConfiguration<RequiredDocumentType>,
        IEntityTypeConfiguration<Nationality>, IEntityTypeConfiguration<Foundation>, IEntityTypeConfiguration<Establishment>,
        IEntityTypeConfiguration<EmployeeLaborOffice>, IEntityTypeConfiguration<WfCostCenter>, IEntityTypeConfiguration<Levels>, IEntityTypeConfiguration<EmployeesExtend>,
        IEntityTypeConfiguration<BasisConfiguration>
    {
        /// <summary>
        /// Table names are given explicitly, so they do not follow the DbSet-name convention; this
        /// entity maps to the singular TimePermissionsKind.
        /// </summary>
        public void Configure(EntityTypeBuilder<TimePermissionsKind> b) => b.ToTable("TimePermissionsKind").HasKey(p => p.TimePermissionKindCode);
        public void Configure(EntityTypeBuilder<InsteadTimeSign> b) => b.ToTable("InsteadTimeSign").HasKey(p => p.InsteadTimeSignCode);
        public void Configure(EntityTypeBuilder<PartShift> b) => b.ToTable("PartShift").HasKey(p => p.PartShiftCode);
        public void Configure(EntityTypeBuilder<GeneralType> b) => b.ToTable("GeneralType").HasKey(p => p.GeneralTypeCode);
        public void Configure(EntityTypeBuilder<FingerPrintType> b) => b.ToTable("FingerPrintType").HasKey(p => p.FingerPrintTypeCode);
        public void Configure(EntityTypeBuilder<SubContractGroup> b) => b.ToTable("SubContractGroup").HasKey(p => p.SubContractGroupCode);
        public void Configure(EntityTypeBuilder<EmployeeAssignment> b) => b.ToTable("EmployeeAssignment").HasKey(p => p.EmployeeAssignmentId);
        /// <summary>
        /// Composite key: one row per employee, request type and track type, and Find takes its
        /// values as (EmployeeCode, RequestTypeId, TrackTypeCode).
        /// </summary>
        public void Configure(EntityTypeBuilder<AcademicEmployeeTrackType> b) => b.ToTable("Academic_EmployeeTrackType").HasKey(p => new { p.EmployeeCode, p.RequestTypeId, p.TrackTypeCode });

        public void Configure(EntityTypeBuilder<Academic_TrackType> b)
        {
            b.ToTable("Academic_TrackType").HasKey(p => p.TrackTypeCode);
            // Ten academic collections are ignored, so EF builds no relationships through them and
            // never loads or saves them from a track type; that data has to be queried from its
            // own sets.
            b.Ignore(p => p.AcademicResearchProfiles).Ignore(p => p.AcademicAwards).Ignore(p => p.AcademicCoExtraCurricularActivity).Ignore(p => p.AcademicCommittees)
                .Ignore(p => p.AcademicPgsupervisions).Ignore(p => p.AcademicProfDevCommunityServices).Ignore(p => p.AcademicPublications)
                .Ignore(p => p.AcademicScientificActivity).Ignore(p => p.AcademicSponser).Ignore(p => p.AcademicStructInstCapBuildExpansions);
        }

        /// <summary>
        /// One row per year and month; Find takes them as (Year, Month).
        /// </summary>
        public void Configure(EntityTypeBuilder<ClosingMonth> b) => b.ToTable("ClosingMonths").HasKey(p => new { p.Year, p.Month });
        public void Configure(EntityTypeBuilder<EmployeeLocation> b) => b.ToTable("EmployeeLocations").HasKey(p => new { p.EmployeeCode, p.LocationCode });
        public void Configure(EntityTypeBuilder<Division> b) => b.ToTable("Divisions").HasKey(p => p.DivisionCode);
        public void Configure(EntityTypeBuilder<Department> b) => b.ToTable("Departments").HasKey(p => p.DepartmentCode);
        public void Configure(EntityTypeBuilder<Section> b)
        {
            b.ToTable("Sections").HasKey(p => p.SectionCode);
            // Section.DepartmentCode is the foreign key to the department; WithMany() with no
            // argument gives the other side no collection of sections.
            b.HasOne(p => p.DepartmentCodeNavigation).WithMany().HasForeignKey(p => p.DepartmentCode);
        }
        public void Configure(EntityTypeBuilder<Position> b) => b.ToTable("Positions").HasKey(p => p.PositionCode);

        public void Configure(EntityTypeBuilder<BonusType> b)
        {
            b.ToTable("BonusType").HasKey(p => p.BonusTypeCode);
            // These four navigations stay unmapped, so EF builds no relationship from them and
            // never fills them.
            b.Ignore(p => p.BonusTypePenaltyNavigations).Ignore(p => p.BonusesRequestNavigation).Ignore(p => p.CreatorUserCodeNavigation).Ignore(p => p.ModifierUserCodeNavigation);
        }

        public void Configure(EntityTypeBuilder<HRStatus> b) => b.ToTable("HRStatus").HasKey(p => p.HRStatusCode);
        public void Configure(EntityTypeBuilder<AirTicketCondition> b) => b.ToTable("AirTicketCondition").HasKey(p => p.AirTicketConditionCode);
        public void Configure(EntityTypeBuilder<Nationality> b) => b.ToTable("Nationality").HasKey(p => p.NationalityCode);
        public void Configure(EntityTypeBuilder<Foundation> b) => b.ToTable("Foundation").HasKey(p => p.FoundationCode);
        public void Configure(EntityTypeBuilder<Establishment> b) => b.ToTable("Establishment").HasKey(p => p.EstablishmentCode);
        /// <summary>
        /// One labor-office row per employee and establishment pair.
        /// </summary>
        public void Configure(EntityTypeBuilder<EmployeeLaborOffice> b) => b.ToTable("EmployeeLaborOffice").HasKey(p => new { p.EmployeeCode, p.EstablishmentCode });
        public void Configure(EntityTypeBuilder<WfCostCenter> b)
        {
            b.ToTable("WF_CostCenter").HasKey(p => p.CostCenter1);
            // The key property CostCenter1 is stored in the column CostCenter, the name that raw
            // SQL must use.
            b.Property(p => p.CostCenter1).HasColumnName("CostCenter");
        }
        /// <summary>
        /// Keyed by BandCode, as Basis is in CommonFormConfig, though the two map to separate
        /// tables.
        /// </summary>
        public void Configure(EntityTypeBuilder<BasisConfiguration> b) => b.ToTable("BasisConfiguration").HasKey(p => p.BandCode);
        public void Configure(EntityTypeBuilder<Levels> b) => b.ToTable("Levels").HasKey(p => p.LevelCode);

        /// <summary>Only the extended columns the look-ups read are mapped.</summary>
        public void Configure(EntityTypeBuilder<EmployeesExtend> b)
        {
            b.ToTable("EmployeesExtend").HasKey(p => p.EmployeeExtendCode);
            // Every public property of EmployeesExtend except EmployeeExtendCode and
            // ResidenceNumber is ignored, so only those two columns are read and written, and a
            // property added to the class later stays unmapped until it joins this filter. The key
            // is left out of the filter because HasKey above uses it.
            foreach (var property in typeof(EmployeesExtend).GetProperties().Where(p => p.Name != nameof(EmployeesExtend.EmployeeExtendCode) && p.Name != nameof(EmployeesExtend.ResidenceNumber)))
                b.Ignore(property.Name);
        }

        public void Configure(EntityTypeBuilder<RequiredDocumentType> b) => b.ToTable("RequiredDocumentType").HasKey(p => p.RequiredDocumentTypeCode);
    }
}

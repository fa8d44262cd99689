/*
 * Adds overtime, day-off, display-log, scanner-file and recommendation-detail sets to
 * WorkflowContext and defines OverTimeConfig, which WorkflowContext.OnModelCreating applies
 * through ApplyConfigurationsFromAssembly. OverTimeConfig sets table names, keys and the
 * request-to-signature links for normal and Symphony overtime, plus Budget and EmailTemplate.
 * Configuring a type here adds it to the model whether or not a DbSet exists for it.
 */
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.AdministrativeRequests;
using DAL.Workflow.Entities.BasicData;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace DAL.Workflow.ApplicationContext
{
    public partial class WorkflowContext
    {
        public DbSet<OverTimeRequest> OverTimeRequests { get; set; }
        public DbSet<OverTimeRequestSignature> OverTimeRequestSignatures { get; set; }
        public DbSet<OverTimeRequestFinalSignature> OverTimeRequestFinalSignatures { get; set; }
        public DbSet<OverTimeType> OverTimeTypes { get; set; }
        public DbSet<OverTimeSymphonyRequest> OverTimeSymphonyRequests { get; set; }
        public DbSet<OverTimeSymphonyRequestSignature> OverTimeSymphonyRequestSignatures { get; set; }
        public DbSet<EmployeeDayOff> EmployeeDayOffs { get; set; }
        public DbSet<DisplayLog> DisplayLogs { get; set; }
        public DbSet<ScannerFile> ScannerFiles { get; set; }
        /// <summary>
        /// This type lives in DAL.Workflow.AdministrativeRequests, outside the Entities namespaces
        /// imported above, hence the full name.
        /// </summary>
        public DbSet<DAL.Workflow.AdministrativeRequests.TWF_A_RecomendationDetails> TWF_A_RecomendationDetails { get; set; }
    }

    public class OverTimeConfig : IEntityTypeConfiguration<OverTimeRequest>, IEntityTypeConfiguration<OverTimeType>, IEntityTypeConfiguration<OverTimeSymphonyRequest>,
        IEntityTypeConfiguration<OverTimeSymphonyRequestSignature>, IEntityTypeConfiguration<Budget>, IEntityTypeConfiguration<EmailTemplate>
    {
        /// <summary>
        /// Each OverTimeRequestSignature row points to its request through OverTimeRequestId and is
        /// reachable from both sides.
        /// </summary>
        public void Configure(EntityTypeBuilder<OverTimeRequest> b) => b.ToTable("WF_OverTimeRequest").HasMany(p => p.OverTimeRequestSignatures).WithOne(p => p.OverTimeRequest).HasForeignKey(p => p.OverTimeRequestId);
        /// <summary>
        /// OverTimeType is also configured in CommonFormConfig with the same key plus the
        /// OverTimeTypes table; both act on one entity type, so the keys must stay equal.
        /// </summary>
        public void Configure(EntityTypeBuilder<OverTimeType> b) => b.HasKey(p => p.OverTimeTypeCode);
        public void Configure(EntityTypeBuilder<OverTimeSymphonyRequest> b)
        {
            b.ToTable("WF_OverTimeSymphonyRequest").HasKey(p => p.OverTimeRequestId);
            b.HasOne(p => p.Employee).WithMany().HasForeignKey(p => p.EmployeeCode);
            b.HasMany(p => p.Signatures).WithOne(p => p.OverTimeRequest).HasForeignKey(p => p.OverTimeRequestId);
        }
        /// <summary>
        /// With no ToTable, EF takes the table name from the context's DbSet property for the type,
        /// here OverTimeSymphonyRequestSignatures.
        /// </summary>
        public void Configure(EntityTypeBuilder<OverTimeSymphonyRequestSignature> b) => b.HasKey(p => p.OverTimeRequestSignatureId);
        public void Configure(EntityTypeBuilder<EmailTemplate> b) => b.HasKey(p => p.EmailTemplateCode);
        /// <summary>
        /// The property is Budget1 because a C# member cannot share its class's name; HasColumnName
        /// maps it back to the Budget column.
        /// </summary>
        public void Configure(EntityTypeBuilder<Budget> b) { b.ToTable("Budget").HasKey(p => p.SerialAuto); b.Property(p => p.Budget1).HasColumnName("Budget"); }
    }
}

/*
 * EF Core mapping for ProjectContract onto dbo.ProjectContracts. It sets the key constraint name
 * and the required link from each project contract to its contract.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using SharedKernel.Workflow;
using SharedKernel.Global;

namespace DAL.Workflow.Entities.BasicData
{
    public class ProjectContractConfig : IEntityTypeConfiguration<ProjectContract>
    {
        public void Configure(EntityTypeBuilder<ProjectContract> builder)
        {
            builder.ToTable("ProjectContracts", "dbo");
            // HasName fixes the primary key constraint name, so EF Core matches the existing name
            // instead of generating its own.
            builder.HasKey(e => e.ProjectContractCode)
                .HasName("PK__ProjectC__B1AC7C2BBAADDBA9");
            // ClientSetNull leaves the database constraint without cascade. When a tracked
            // contract is deleted, EF Core nulls ContractCode on the loaded project contracts.
            builder.HasOne(d => d.ContractCodeNavigation).WithMany(p => p.ProjectContracts).HasForeignKey(d => d.ContractCode).OnDelete(DeleteBehavior.ClientSetNull).HasConstraintName("FK_ProjectContracts_Contract");
        }
    }
}

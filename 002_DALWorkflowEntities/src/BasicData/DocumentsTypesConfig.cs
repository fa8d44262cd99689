/*
 * EF Core mapping for DocumentsTypes, placing it in the dbo.DocumentsTypes table keyed by
 * DocumentTypeCode. It makes both names required with shared length limits and gives the two
 * new-hire flags database defaults. It also maps the owned Audit object onto plain audit columns
 * in the same table.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using SharedKernel.Workflow;
using SharedKernel.Global;
using SharedKernel.Global.Entities;
namespace DAL.Workflow.Entities.BasicData
{
    public class DocumentsTypesConfig : IEntityTypeConfiguration<DocumentsTypes>
    {
        public void Configure(EntityTypeBuilder<DocumentsTypes> builder)
        {
            builder.ToTable("DocumentsTypes", "dbo");
            builder.HasKey(e => e.DocumentTypeCode);
            // The length limits come from shared constants, so changing those constants alters the
            // column sizes of every entity that uses them.
            builder.Property(c => c.Name).IsRequired().HasMaxLength(PropertiesLengthFields.NameMaxLength);
            builder.Property(c => c.Arabic_Name).IsRequired().HasMaxLength(PropertiesLengthFields.Arabic_NameMaxLength);
            // The database default shows the document type in new-hire requests (1), while the
            // next line makes it not mandatory (0) unless set otherwise.
            builder.Property(c => c.ShowInNewHireRequest).IsRequired(true).HasDefaultValueSql("((1))");
            builder.Property(c => c.MandatoryInNewHireRequest).IsRequired(true).HasDefaultValueSql("((0))");
            // OwnsOne stores the Audit properties in the DocumentsTypes table itself.
            // HasColumnName with nameof keeps the column names bare, such as CreatedBy, instead of
            // the owned-type prefix EF Core would otherwise add.
            builder.OwnsOne(b => b.Audit, b =>
            {
                // A CreatedBy of 1 and a creation date from getdate() are filled by the database
                // when no value is supplied, while the modification columns stay nullable.
                b.Property(b => b.CreatedBy).HasDefaultValueSql("((1))").IsRequired().HasColumnName($"{nameof(CreateModify.CreatedBy)}");
                b.Property(b => b.ModifiedBy).HasColumnName($"{nameof(CreateModify.ModifiedBy)}").IsRequired(false);
                b.Property(b => b.CreationDate).HasColumnType(PropertiesDataTypeSQL.DataTypeDateTime).IsRequired().HasDefaultValueSql("getdate()").HasColumnName($"{nameof(CreateModify.CreationDate)}");
                b.Property(b => b.ModificationDate).HasColumnType(PropertiesDataTypeSQL.DataTypeDateTime).IsRequired(false).HasColumnName($"{nameof(CreateModify.ModificationDate)}");
            });
        }
    }
}

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Diagnostics;
using SharedKernel.Global.Entities;
using System.Linq;

namespace DAL.Workflow.ApplicationContext
{
    /// <summary>
    /// The workflow database. Its schema is built by the hand-written migrations of
    /// Migrations.Workflow, which carry no model snapshot, so the pending-model check is off.
    /// Each area adds its DbSets in a partial file and its mapping in IEntityTypeConfiguration classes.
    /// </summary>
    public partial class WorkflowContext : DbContext
    {
        public WorkflowContext(DbContextOptions<WorkflowContext> options) : base(options)
        {
        }

        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            optionsBuilder.ConfigureWarnings(w => w.Ignore(RelationalEventId.PendingModelChangesWarning));
        }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            modelBuilder.Owned<CreateModify>();
            modelBuilder.ApplyConfigurationsFromAssembly(typeof(WorkflowContext).Assembly);
            // Audit columns keep their plain names (CreatedBy, ...) in the owner's table.
            foreach (var audit in modelBuilder.Model.GetEntityTypes().Where(t => t.ClrType == typeof(CreateModify)).ToList())
                foreach (var property in audit.GetProperties().Where(p => !p.IsKey()))
                    property.SetColumnName(property.Name);
        }
    }
}

/*
 * Exposes seven entity sets on WorkflowContext: compensation-day signatures and final signatures,
 * day-off-change signatures, airline companies, and the Org4, Org5 and Org6 sets. Each set is a
 * root for queries and for rows saved through this context.
 */
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.AdministrativeRequests;
using DAL.Workflow.Entities.BasicData;
using Microsoft.EntityFrameworkCore;

namespace DAL.Workflow.ApplicationContext
{
    public partial class WorkflowContext
    {
        public DbSet<CompensationDayOfRequestSignature> CompensationDayOfRequestSignatures { get; set; }
        public DbSet<CompensationDayOfRequestFinalSignature> CompensationDayOfRequestFinalSignatures { get; set; }
        public DbSet<ChangeDayOffRequestSignature> ChangeDayOffRequestSignatures { get; set; }
        public DbSet<AirlinesCompany> AirlinesCompanies { get; set; }
        public DbSet<Org4> Org4 { get; set; }
        public DbSet<Org5> Org5 { get; set; }
        public DbSet<Org6> Org6 { get; set; }
    }
}

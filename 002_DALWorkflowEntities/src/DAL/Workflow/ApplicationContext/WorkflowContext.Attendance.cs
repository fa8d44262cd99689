/*
 * Adds to WorkflowContext the tables for permission and vacation requests and their signatures,
 * the permission and vacation types, mission places, balances, leave transactions, holidays,
 * attendance punches and e-mail templates.
 */
using DAL.Workflow.Entities.AttendanceRequests;
using Microsoft.EntityFrameworkCore;

namespace DAL.Workflow.ApplicationContext
{
    public partial class WorkflowContext
    {
        public DbSet<PermissionRequest> PermissionRequests { get; set; }
        public DbSet<PermissionRequestSignature> PermissionRequestSignatures { get; set; }
        public DbSet<TimePermissionsType> TimePermissionsTypes { get; set; }
        public DbSet<MissionPlace> MissionPlaces { get; set; }
        public DbSet<VacationRequest> VacationRequests { get; set; }
        public DbSet<VacationRequestSignature> VacationRequestSignatures { get; set; }
        public DbSet<VacationType> VacationTypes { get; set; }
        public DbSet<VacationBalance> VacationBalances { get; set; }
        public DbSet<LeaveTransaction> LeaveTransactions { get; set; }
        public DbSet<Holiday> Holidays { get; set; }
        public DbSet<AttendancePunch> AttendancePunches { get; set; }
        /// <summary>
        /// Written with its full namespace because only the AttendanceRequests entity namespace is
        /// imported here.
        /// </summary>
        public DbSet<DAL.Workflow.Entities.EmailTemplate> EmailTemplates { get; set; }
    }
}

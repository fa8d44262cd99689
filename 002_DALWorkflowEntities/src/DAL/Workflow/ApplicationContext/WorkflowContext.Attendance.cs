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
    }
}

using DAL.Workflow.Entities.AttendanceRequests;
using DAL.Workflow.IRepositories;
using DAL.Workflow.Repositories;
using DAL.Workflow.Repositories.AttendanceRequests;

namespace DAL.Workflow
{
    public partial interface IUnitOfWork
    {
        IPermissionRequestRepo PermissionRequestRepo { get; }
        IPermissionRequestSignatureRepo PermissionRequestSignatureRepo { get; }
        IRepository<TimePermissionsType> TimePermissionsTypeRepo { get; }
        IRepository<MissionPlace> MissionPlaceRepo { get; }
    }

    public partial class UnitOfWork
    {
        private PermissionRequestRepo _permissionRequestRepo;
        private PermissionRequestSignatureRepo _permissionRequestSignatureRepo;
        private Repository<TimePermissionsType> _timePermissionsTypeRepo;
        private Repository<MissionPlace> _missionPlaceRepo;

        public IPermissionRequestRepo PermissionRequestRepo => _permissionRequestRepo ??= new PermissionRequestRepo(_context);
        public IPermissionRequestSignatureRepo PermissionRequestSignatureRepo => _permissionRequestSignatureRepo ??= new PermissionRequestSignatureRepo(_context);
        public IRepository<TimePermissionsType> TimePermissionsTypeRepo => _timePermissionsTypeRepo ??= new Repository<TimePermissionsType>(_context);
        public IRepository<MissionPlace> MissionPlaceRepo => _missionPlaceRepo ??= new Repository<MissionPlace>(_context);
    }
}

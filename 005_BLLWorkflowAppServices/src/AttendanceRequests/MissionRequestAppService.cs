/*
 * Gathers missions from two sources into one list: permissions that carry a mission place and
 * vacation lines that carry one. GetAll and GetMissionRequest both call Missions and give it one
 * filter per source. A filter that is false for every row of a source leaves that source out.
 * Missions then merges both lists in memory, sorts them by FromDate, newest first, and fills in
 * each mission place's name from a lookup read in the same call.
 */
using BLL.Workflow._IAppServices.AttendanceRequests;
using DAL.Workflow;
using DALTATO.Exceptions;
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using Models.Workflow.AttendanceRequests.Dto;
using Models.Workflow.Resource;
using DAL.Workflow.Entities.AttendanceRequests;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace BLL.Workflow.AppServices.AttendanceRequests
{
    /// <summary>
    /// Missions: the permissions and vacation lines that name a mission place. A vacation mission
    /// has RequestTypeId 11 and its request's unit number as id; a permission mission its
    /// permission's id and the permission request type.
    /// </summary>
    public class MissionRequestAppService : IMissionRequestAppService
    {
        /// <summary>
        /// Plays two roles: it is stamped as RequestTypeId on vacation rows, and in
        /// GetMissionRequest it chooses which source the given id is searched in.
        /// </summary>
        private const int VacationMission = 11;
        private readonly IUnitOfWork _unitOfWork;

        public MissionRequestAppService(IUnitOfWork unitOfWork)
        {
            _unitOfWork = unitOfWork;
        }

        /// <summary>The missions the user added or that are the user's own employee's, latest first.</summary>
        public Task<PagingResult<MissionRequestGridDto>> GetAll(RequestSearchDto search)
        {
            // The user's own employee code, so missions of that employee appear even when another
            // user added them.
            int ownEmployee = _unitOfWork.WfCommenRepo.GetEmployeeCodeByUserCode(search.SrchUserId);
            // Both filters state the same rule; they are written twice because each is typed on a
            // different entity. Paging runs after Missions has loaded every matching row of both
            // sources. Cast succeeds only if each MissionRequestOutPutDto object is also a
            // MissionRequestGridDto; otherwise it throws InvalidCastException when enumerated.
            return Task.FromResult(Missions(p => (p.AddBy == search.SrchUserId || p.EmployeeId == ownEmployee) && (search.SrchEmployeeId == null || p.EmployeeId == search.SrchEmployeeId),
                p => (p.AddBy == search.SrchUserId || p.EmployeeId == ownEmployee) && (search.SrchEmployeeId == null || p.EmployeeId == search.SrchEmployeeId))
                .Cast<MissionRequestGridDto>().ToPagingResult(search.PagingRequest));
        }

        /// <summary>
        /// With requestTypeId 11 the permission filter is false for every row, so only vacation
        /// lines whose UnitNumber equals the id can match. With any other value only the permission
        /// with that id can match. Example: (42, 11) searches vacation lines of unit 42. Several
        /// lines of one unit all match, and FirstOrDefault returns the one with the latest
        /// FromDate.
        /// </summary>
        public MissionRequestOutPutDto GetMissionRequest(long missionRequestId, int requestTypeId)
            => Missions(p => requestTypeId != VacationMission && p.PermissionRequestId == missionRequestId, p => requestTypeId == VacationMission && p.UnitNumber == missionRequestId)
                .FirstOrDefault() ?? throw new NotExistException(ValidationMessageRes.MsgRequestNotExist);

        private List<MissionRequestOutPutDto> Missions(Expression<Func<PermissionRequest, bool>> permissionFilter, Expression<Func<VacationRequest, bool>> vacationFilter)
        {
            // Every mission place is read into memory once per call; ToDictionary throws if two
            // places share a code.
            var places = _unitOfWork.MissionPlaceRepo.GetAll().ToDictionary(p => p.MissionPlaceCode, p => p.Name);
            // The filters are expressions, so the query provider can apply them inside the query
            // together with the null-place test.
            var permissions = _unitOfWork.PermissionRequestRepo.GetAll().Where(p => p.MissionPlaceCode != null).Where(permissionFilter)
                .Select(p => new MissionRequestOutPutDto
                {
                    MissionRequestId = p.PermissionRequestId, RequestTypeId = (int)RequestType.Permission, EmployeeId = p.EmployeeId, TypeId = p.PermissionTypeId, MissionPlaceCode = p.MissionPlaceCode,
                    FromDate = p.FromDate, ToDate = p.ToDate, DepartmentApproval = p.DepartmentApproval, HRApproval = p.HRApproval, TrackCode = p.TrackCode, Notes = p.Notes
                }).ToList();
            // Each vacation line becomes its own row, so lines of the same unit share one
            // MissionRequestId.
            var vacations = _unitOfWork.CombinedVacationRequestRepo.GetAll().Where(p => p.MissionPlaceCode != null).Where(vacationFilter)
                .Select(p => new MissionRequestOutPutDto
                {
                    MissionRequestId = p.UnitNumber, RequestTypeId = VacationMission, EmployeeId = p.EmployeeId, TypeId = p.VacationTypeId, MissionPlaceCode = p.MissionPlaceCode,
                    FromDate = p.FromDate, ToDate = p.ToDate, DepartmentApproval = p.DepartmentApproval, HRApproval = p.Hrapproval, TrackCode = p.TrackCode, Notes = p.Notes
                }).ToList();
            // Sorting happens in memory, after both queries have run.
            var missions = permissions.Concat(vacations).OrderByDescending(p => p.FromDate).ToList();
            // MissionPlaceCode.Value does not throw, because both queries dropped rows with a null
            // code. A code missing from places yields a null name.
            missions.ForEach(p => p.MissionPlaceName = places.GetValueOrDefault(p.MissionPlaceCode.Value));
            return missions;
        }
    }
}

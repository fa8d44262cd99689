using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.AttendanceRequests;
using DAL.Workflow.IRepositories;
using DAL.Workflow.Models;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DAL.Workflow.Repositories.AttendanceRequests
{
    public class CombinedVacationRequestRepo : Repository<VacationRequest>, ICombinedVacationRequestRepo
    {
        public CombinedVacationRequestRepo(WorkflowContext context) : base(context)
        {
        }

        /// <summary>The request's first line, with the request's signatures.</summary>
        public VacationRequest GetDetails(long unitNumber) => _context.VacationRequests.Include(p => p.VacationRequestSignatures)
            .Where(p => p.UnitNumber == unitNumber).OrderBy(p => p.VacationRequestId).FirstOrDefault();

        /// <summary>The request's lines in order, the first with the request's signatures.</summary>
        public List<VacationRequest> GetUnit(long unitNumber) => _context.VacationRequests.Include(p => p.VacationRequestSignatures).Include(p => p.VacationType)
            .Where(p => p.UnitNumber == unitNumber).OrderBy(p => p.VacationRequestId).ToList();

        public long GetNewUnitNumber() => (_context.VacationRequests.Max(p => (long?)p.UnitNumber) ?? 0) + 1;

        /// <summary>The effective days of the employee's vacations (of the type, when given) not rejected that start in the range, other requests than exceptUnitNumber.</summary>
        public double GetConsumedDays(int employeeId, int? vacationTypeId, DateTime fromDate, DateTime toDate, long exceptUnitNumber)
            => _context.VacationRequests.Where(p => p.EmployeeId == employeeId && (vacationTypeId == null || p.VacationTypeId == vacationTypeId) && p.UnitNumber != exceptUnitNumber
                && p.DepartmentApproval != 2 && p.MainType == 0 && p.FromDate.Date >= fromDate.Date && p.FromDate.Date <= toDate.Date).Sum(p => p.EffectDaysCount) ?? 0;

        private IQueryable<VacationRequest> Overlapping(int employeeId, VacationRequest entity)
            => _context.VacationRequests.Where(p => p.EmployeeId == employeeId && p.DepartmentApproval != 2 && p.MainType == 0
                && p.FromDate.Date <= entity.ToDate.Date && p.ToDate.Date >= entity.FromDate.Date);

        private bool HasLeave(int? employeeId, VacationRequest entity)
            => _context.LeaveTransactions.Any(p => p.EmployeeId == employeeId && p.FromDate.Date <= entity.ToDate.Date && p.ToDate.Date >= entity.FromDate.Date);

        /// <summary>Whether another request of the employee not rejected shares a day with the line.</summary>
        public bool CheckDuplicateVacationRequest(VacationRequest entity, long vacationRequestId)
            => Overlapping(entity.EmployeeId, entity).Any(p => p.VacationRequestId != vacationRequestId && (entity.UnitNumber == 0 || p.UnitNumber != entity.UnitNumber));

        /// <summary>Whether a posted leave of the employee shares a day with the line.</summary>
        public bool CheckDuplicateLeaveTransaction(VacationRequest entity) => HasLeave(entity.EmployeeId, entity);

        /// <summary>Whether the replacement employee has a vacation request not rejected sharing a day with the line.</summary>
        public bool CheckDuplicateReplacementRequest(VacationRequest entity, long vacationRequestId)
            => Overlapping(entity.ReplacementEmployeeCode.GetValueOrDefault(), entity).Any(p => p.VacationRequestId != vacationRequestId);

        /// <summary>Whether the replacement employee has a posted leave sharing a day with the line.</summary>
        public bool CheckDuplicateReplacementVacation(VacationRequest entity) => HasLeave(entity.ReplacementEmployeeCode, entity);

        /// <summary>Removes the request's lines not in the list; the signatures of a removed line pass to the first line kept.</summary>
        public void DeleteVacationNotFound(List<long> vacationRequestIds, long unitNumber)
        {
            var removed = _context.VacationRequests.Where(p => p.UnitNumber == unitNumber && !vacationRequestIds.Contains(p.VacationRequestId)).ToList();
            long kept = vacationRequestIds.Min();
            foreach (var signature in _context.VacationRequestSignatures.Where(p => removed.Select(r => r.VacationRequestId).Contains(p.VacationRequestId)))
                signature.VacationRequestId = kept;
            _context.VacationRequests.RemoveRange(removed);
        }
    }

    public class VacationTypeRepo : Repository<VacationType>, IVacationTypeRepo
    {
        public VacationTypeRepo(WorkflowContext context) : base(context)
        {
        }

        public bool GetReplacementEmployeeRequired(int vacationTypeId)
            => _context.VacationTypes.Where(p => p.VacationTypeId == vacationTypeId).Select(p => p.ReplacementEmployeeRequired).FirstOrDefault();

        /// <summary>Whether one of the types compensates a worked day off (collect code 4).</summary>
        public bool CheckAnyVacationTypeIsFourth(List<int> vacationTypeIds)
            => _context.VacationTypes.Any(p => vacationTypeIds.Contains(p.VacationTypeId) && p.CollectCode == 4);
    }

    public class CombinedVacationsRequestSignatureRepo : Repository<VacationRequestSignature>, ICombinedVacationsRequestSignatureRepo
    {
        public CombinedVacationsRequestSignatureRepo(WorkflowContext context) : base(context)
        {
        }

        /// <summary>How many vacation requests await the user's signature.</summary>
        public int GetCountByUser(int userId) => _context.VacationRequestSignatures.Count(p => p.UserId == userId && p.Turn == 0 && p.Approved == 0);
    }
}

namespace DAL.Workflow.Repositories
{
    public partial class WfEmployeeTrackRepo
    {
        /// <summary>The employee's track for the request type (not a sub-type's).</summary>
        public WfEmployeeTrack GetEmployeeTrackReturnTrack(int employeeCode, short requestTypeId)
            => _context.WfEmployeeTracks.FirstOrDefault(p => p.EmployeeCode == employeeCode && p.RequestTypeId == requestTypeId && p.OtherTypeCode == null);
    }

    public partial class EmployeeRepo
    {
        public EmployeeInfo GetEmployeeInfo(int employeeCode, string language, int branchId)
            => _context.Employees.Where(p => p.EmployeeCode == employeeCode).Select(p => new EmployeeInfo
            {
                EmployeeCode = p.EmployeeCode, Name = language == "ar" ? p.ArabicName : p.Name, Arabic_Name = p.ArabicName, English_Name = p.Name, SectionCode = p.SectionCode, LevelCode = p.LevelCode
            }).FirstOrDefault();

        /// <summary>The employee's first and last punch of the day ("HH:mm", empty when none) and the minutes between them.</summary>
        public int GetEmployeeWorkMinutes(int employeeCode, DateTime day, int startPeriodTransaction, out string firstTime, out string lastTime)
        {
            var punches = _context.AttendancePunches.Where(p => p.EmployeeId == employeeCode && p.PunchTime.Date == day.Date).Select(p => p.PunchTime).OrderBy(p => p).ToList();
            firstTime = punches.Count > 0 ? punches[0].ToString("HH:mm") : string.Empty;
            lastTime = punches.Count > 1 ? punches[^1].ToString("HH:mm") : string.Empty;
            return punches.Count > 1 ? (int)(punches[^1] - punches[0]).TotalMinutes : 0;
        }
    }

    public partial class WfCommenRepo
    {
        public bool CheckIsValidTrack(int employeeCode, short requestTypeId, int trackCode) => CheckEmployeeTrack(employeeCode, requestTypeId, trackCode);

        public WfEmployeeTrack GetEmployeeTrack(int employeeCode, int requestTypeId)
            => _context.WfEmployeeTracks.FirstOrDefault(p => p.EmployeeCode == employeeCode && p.RequestTypeId == requestTypeId);

        /// <summary>The employee's track for the vacation type, 0 when none.</summary>
        public int GetVacationEmployeeTrackCode(int employeeCode, short requestTypeId, int vacationTypeId)
            => (int?)GetOtherEmployeeTrack(employeeCode, vacationTypeId, requestTypeId) ?? 0;

        public bool GetOutAutoWeekendDay(int employeeCode) => _context.Employees.Where(p => p.EmployeeCode == employeeCode).Select(p => p.OutAutoWeekendDay).FirstOrDefault();

        public byte GetVacationCollectCode(int vacationTypeId) => _context.VacationTypes.Where(p => p.VacationTypeId == vacationTypeId).Select(p => p.CollectCode).FirstOrDefault();

        public VacationType GetVacationTypeById(int vacationTypeId) => _context.VacationTypes.Find(vacationTypeId);

        public WfRequestType GetRequestType(short requestTypeId) => _context.WfRequestTypes.Find((int)requestTypeId);

        /// <summary>The template of the kind for the level, types and main type; a template naming none of them serves any.</summary>
        public EmailTemplate GetEmailTemplate(int emailTemplateTypeCode, int levelCode, byte? generalTypeCode, int jobTypeCode, int mainType)
            => _context.EmailTemplates.Where(p => p.EmailTemplateTypeCode == emailTemplateTypeCode && (p.LevelCode == null || p.LevelCode == levelCode)
                    && (p.GeneralTypeCode == null || p.GeneralTypeCode == generalTypeCode) && (p.JobTypeCode == null || p.JobTypeCode == jobTypeCode)
                    && (p.MainType == null || p.MainType == mainType))
                .OrderByDescending(p => (p.LevelCode != null ? 1 : 0) + (p.GeneralTypeCode != null ? 1 : 0) + (p.JobTypeCode != null ? 1 : 0) + (p.MainType != null ? 1 : 0))
                .FirstOrDefault();

        public EmailTemplate GetEmailTemplateByCode(int emailTemplateCode) => _context.EmailTemplates.Find(emailTemplateCode);

        /// <summary>The user's own employee and those granted to the user for the privilege type.</summary>
        public List<int> GetUserEmployees(int userCode, int privilegeType)
            => _context.SecurityUserEmployees.Where(p => p.SecurityUserCode == userCode && p.PrivilegeType == privilegeType).Select(p => p.EmployeeCode)
                .Union(_context.SecurityUsers.Where(p => p.SecurityUserCode == userCode && p.EmployeeCode != null).Select(p => p.EmployeeCode.Value)).ToList();

        /// <summary>The logins of the user's client user (the user alone when it has none).</summary>
        public List<int> GetClientUserCodes(int userCode)
        {
            int? client = _context.SecurityUsers.Where(p => p.SecurityUserCode == userCode).Select(p => p.ClientUserCode).FirstOrDefault();
            return client == null ? new List<int> { userCode } : _context.SecurityUsers.Where(p => p.ClientUserCode == client).Select(p => p.SecurityUserCode).ToList();
        }
    }
}

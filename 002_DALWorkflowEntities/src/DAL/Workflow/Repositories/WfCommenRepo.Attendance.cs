using SharedKernel.Global;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.AttendanceRequests;
using DAL.Workflow.Models;
using System;
using System.Collections.Generic;
using System.Linq;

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

        public byte GetVacationCollectCode(int vacationTypeId) => _context.VacationTypes.Where(p => p.VacationCode == vacationTypeId).Select(p => p.CollectCode).FirstOrDefault();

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

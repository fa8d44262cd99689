using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities.AttendanceRequests;
using DAL.Workflow.IRepositories;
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
            => _context.VacationTypes.Where(p => p.VacationCode == vacationTypeId).Select(p => p.ReplacementEmployeeRequired).FirstOrDefault();

        /// <summary>Whether one of the types compensates a worked day off (collect code 4).</summary>
        public bool CheckAnyVacationTypeIsFourth(List<int> vacationTypeIds)
            => _context.VacationTypes.Any(p => vacationTypeIds.Contains(p.VacationCode) && p.CollectCode == 4);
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

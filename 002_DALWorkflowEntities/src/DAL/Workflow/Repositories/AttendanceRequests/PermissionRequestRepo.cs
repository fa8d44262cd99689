using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities.AttendanceRequests;
using DAL.Workflow.IRepositories;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;

namespace DAL.Workflow.Repositories.AttendanceRequests
{
    public class PermissionRequestRepo : Repository<PermissionRequest>, IPermissionRequestRepo
    {
        public PermissionRequestRepo(WorkflowContext context) : base(context)
        {
        }

        /// <summary>The request with its type and signatures.</summary>
        public PermissionRequest GetDetails(long id) => _context.PermissionRequests.Include(p => p.PermissionType)
            .Include(p => p.PermissionRequestSignatures).FirstOrDefault(p => p.PermissionRequestId == id);

        /// <summary>Whether the employee has a permission not rejected on a day of the range.</summary>
        public bool CheckEmpHavePermissionRequestInDate(DateTime fromDate, DateTime toDate, int employeeId)
            => _context.PermissionRequests.Any(p => p.EmployeeId == employeeId && p.DepartmentApproval != 2
                && p.FromDate.Date <= toDate.Date && p.ToDate.Date >= fromDate.Date);

        /// <summary>Whether another of the employee's permissions not rejected overlaps the request's times.</summary>
        public bool CheckDuplicatePermissionRequest(PermissionRequest entity)
            => _context.PermissionRequests.Any(p => p.EmployeeId == entity.EmployeeId && p.PermissionRequestId != entity.PermissionRequestId
                && p.DepartmentApproval != 2 && p.FromDate < entity.ToDate && p.ToDate > entity.FromDate);

        /// <summary>Minutes of the employee's permissions of the type, not rejected, in the month of the date.</summary>
        public int GetMonthMinutes(int employeeId, int permissionTypeId, DateTime date, long exceptId)
            => _context.PermissionRequests.Where(p => p.EmployeeId == employeeId && p.PermissionTypeId == permissionTypeId && p.PermissionRequestId != exceptId
                && p.DepartmentApproval != 2 && p.FromDate.Year == date.Year && p.FromDate.Month == date.Month).Sum(p => p.Minutes);

        public void RemoveSignatures(long permissionRequestId)
            => _context.PermissionRequestSignatures.RemoveRange(_context.PermissionRequestSignatures.Where(p => p.PermissionRequestId == permissionRequestId));
    }

    public partial class PermissionRequestSignatureRepo : Repository<PermissionRequestSignature>, IPermissionRequestSignatureRepo
    {
        public PermissionRequestSignatureRepo(WorkflowContext context) : base(context)
        {
        }

        /// <summary>The user's signatures with their requests and the requests' types.</summary>
        public IQueryable<PermissionRequestSignature> GetByUser(int userId)
            => _context.PermissionRequestSignatures.Include(p => p.PermissionRequest).ThenInclude(p => p.PermissionType).Where(p => p.UserId == userId);

        /// <summary>How many permissions await the user's signature.</summary>
        public int GetCountByUser(int userId) => _context.PermissionRequestSignatures.Count(p => p.UserId == userId && p.Turn == 0 && p.Approved == 0);
    }
}

using DAL.Workflow.Entities;
using SharedKernel.Global.Entities;
using System;

namespace DAL.Workflow.Entities.AttendanceRequests
{
    /// <summary>A vacation request row; the rows of one request share its UnitNumber.</summary>
    public partial class VacationRequest
    {
        public int VacationRequestId { get; set; }
        public int UnitNumber { get; set; }
        public int EmployeeId { get; set; }
        public DateTime AddDate { get; set; }
        public int AddBy { get; set; }
        public byte MainType { get; set; }
        public byte DepartmentApproval { get; set; }
        public byte Hrapproval { get; set; }
        public byte? DisclaimerDepartmentApproval { get; set; }
        public int? DisclaimerTrackCode { get; set; }
        public DateTime? DisclaimerSignatureDate { get; set; }

        public virtual Employee EmployeeCodeNavigation { get; set; }
        public virtual WfRequestStatus HRApprovalStatusNavigation { get; set; }
        public virtual WfRequestStatus DisclaimerDepartmentApprovalNavigation { get; set; }
    }
}

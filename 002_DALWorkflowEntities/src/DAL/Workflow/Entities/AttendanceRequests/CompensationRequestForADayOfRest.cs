using DAL.Workflow.Entities.BasicData;
using System;

namespace DAL.Workflow.Entities.AttendanceRequests
{
    /// <summary>
    /// Request to be compensated for working on a day of rest, under a compensation allowance type.
    /// </summary>
    public class CompensationRequestForADayOfRest
    {
        public int MasterRequestCode { get; set; }
        public int CompensationAllowanceTypeCode { get; set; }
        public DateTime RestDate { get; set; }
        public virtual CompensationAllowanceType CompensationAllowanceTypeCodeNavigation { get; set; }
    }
}

using System;
using System.ComponentModel.DataAnnotations;

namespace DAL.Workflow.Entities.AttendanceRequests
{
    /// <summary>
    /// A punch as the attendance device recorded it (CheckType 0 in, 1 out), and who corrected it.
    /// </summary>
    public class TimeCheckPure
    {
        [Key]
        public int TimeCheckId { get; set; }
        public int EmployeeCode { get; set; }
        public DateTime CheckDateTime { get; set; }
        public int CheckType { get; set; }
        public int? ModifiedBy { get; set; }
        public DateTime? ModificationDate { get; set; }
    }
}

/*
 * Carries one recorded punch of an employee, with the employee's name and section, as read and
 * corrected by the attendance correction repository.
 */
using System;

namespace DAL.Workflow.Models
{
    public class TimeCheckPureModel
    {
        public int TimeCheckId { get; set; }
        public int EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public string SectionCode { get; set; }
        public DateTime CheckDateTime { get; set; }
        public int CheckType { get; set; }
        public int? ModifiedBy { get; set; }
    }
}

using Models.Workflow.BasicData.Dto;
using SharedKernel.Global.Dto;
using System;
using System.Collections.Generic;

namespace Models.Workflow.AdministrativeRequests.Dto
{
    /// <summary>An overtime request of hours on a date, costed from the employee's basic salary.</summary>
    public class OverTimeSymphonyRequestDto : BaseDto
    {
        public long OverTimeRequestId { get; set; }
        public int EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public DateTime OverTimeDate { get; set; }
        public int OvertimeTypeCode { get; set; }
        public double HoursCount { get; set; }
        public double Factor { get; set; }
        public double? BasicSalary { get; set; }
        public double? Cost { get; set; }
        public string SectionCode { get; set; }
        public int TrackCode { get; set; }
        public string Notes { get; set; }
        public byte Approved { get; set; }
        public bool IsCancelled { get; set; }
        public List<OverTimeRequestSignatureDto> Signatures { get; set; }
    }

    /// <summary>What the request form needs: the request (new or saved) and the overtime types.</summary>
    public class OverTimeSymphonyRequestFormDto
    {
        public OverTimeSymphonyRequestDto Request { get; set; }
        public List<OverTimeTypeDto> OverTimeTypes { get; set; }
    }
}

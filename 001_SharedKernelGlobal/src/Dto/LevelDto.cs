/*
 * Holds one level's settings: bool? and byte? flags, a JvClass string, a date and a CentralCode.
 * LevelCode is a non-nullable byte, 0 to 255, the type EmployeeDto and PositionDto use, nullably,
 * for their LevelCode.
 */
using System;

namespace SharedKernel.Global.Dto
{
    public class LevelDto
    {
        public byte LevelCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public string Acc { get; set; }
        public byte? FollowGm { get; set; }
        public byte? NoSick { get; set; }
        public bool? Manager { get; set; }
        public bool? HideinAttendant { get; set; }
        public bool? NotApplicableToHolidayAllowanceInLevel { get; set; }
        public bool? OutofattendanceMachine { get; set; }
        public bool? NotApplicableToCalculateExtraHours { get; set; }
        public string JvClass { get; set; }
        public bool? OutOfJvHours { get; set; }
        public bool? LevelNotApplicableToTransportationAllowance { get; set; }
        public bool? Closed { get; set; }
        public DateTime? MDT { get; set; }
        public int? CentralCode { get; set; }
    }
}

/*
 * Describes one level with English and Arabic names and a set of nullable flags and codes.
 * LevelCode is a byte, so only the values 0 to 255 fit.
 */
using System;

namespace SharedKernel.Global.Entities
{
    public class Level
    {
        public byte LevelCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public string Acc { get; set; }
        /// <summary>
        /// FollowGm and NoSick are nullable bytes, not booleans, so they can hold more than two
        /// values.
        /// </summary>
        public Nullable<byte> FollowGm { get; set; }
        public Nullable<byte> NoSick { get; set; }
        public Nullable<bool> Manager { get; set; }
        public Nullable<bool> HideinAttendant { get; set; }
        public Nullable<bool> NotApplicableToHolidayAllowanceInLevel { get; set; }
        public Nullable<bool> OutofattendanceMachine { get; set; }
        public Nullable<bool> NotApplicableToCalculateExtraHours { get; set; }
        public string JvClass { get; set; }
        public Nullable<bool> OutOfJvHours { get; set; }
        public Nullable<bool> LevelNotApplicableToTransportationAllowance { get; set; }
        public Nullable<bool> Closed { get; set; }
        public Nullable<System.DateTime> MDT { get; set; }
        public Nullable<int> CentralCode { get; set; }
    }
}

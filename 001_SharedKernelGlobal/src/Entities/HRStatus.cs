/*
 * Describes one HR status with English and Arabic names, nullable flags and codes, a byte HRActive
 * value and a non-nullable IsTerminated flag that defaults to false.
 */
using System;

namespace SharedKernel.Global.Entities
{
   public class HRStatus
    {
        public int HRStatusCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public Nullable<int> PayStatusCode { get; set; }
        public Nullable<bool> OutOfAttendanceMachine { get; set; }
        public Nullable<bool> OutOfCount { get; set; }
        public Nullable<bool> OutOfAttendanceSystem { get; set; }
        public Nullable<bool> TerminatedProcedure { get; set; }
        public Nullable<int> StatusProcedureCode { get; set; }
        public byte? HRActive { get; set; }
        public bool IsTerminated { get; set; }

    }
}

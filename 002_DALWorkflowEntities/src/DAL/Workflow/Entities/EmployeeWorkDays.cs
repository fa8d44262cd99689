using System;

namespace DAL.Workflow.Entities
{
    /// <summary>A weekday (DayOfWeek number) the employee does not work.</summary>
    public partial class EmployeeDayOff
    {
        public int EmployeeDayOffId { get; set; }
        public int EmployeeCode { get; set; }
        public int DayNumber { get; set; }
    }

    /// <summary>Public holidays, from and to a date.</summary>

    /// <summary>A salary item of an employee; band code 1 is the basic salary.</summary>

    /// <summary>A mail template of a type, for employees of a level (any level when LevelCode is null).</summary>
}

namespace DAL.Workflow.Entities
{
    /// <summary>A user was shown a row's personal data (who, where, what, which row, when).</summary>
    public partial class DisplayLog
    {
        public long DisplayLogId { get; set; }
        public int UserCode { get; set; }
        public int Screen { get; set; }
        public int FunType { get; set; }
        public string TableName { get; set; }
        public long RowId { get; set; }
        public DateTime LogDate { get; set; }
    }

    /// <summary>A scanned document kept for a row of a table.</summary>
    public partial class ScannerFile
    {
        public long ScannerFileId { get; set; }
        public string TableName { get; set; }
        public long RowId { get; set; }
        public string FileName { get; set; }
        public bool IsDeleted { get; set; }
    }
}

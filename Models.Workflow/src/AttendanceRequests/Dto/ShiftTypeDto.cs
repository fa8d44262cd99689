namespace Models.Workflow.AttendanceRequests.Dto
{
    /// <summary>A shift type (ShiftsTypes row) and the colour the attendance screens draw it in.</summary>
    public class ShiftTypeDto
    {
        public int ShiftCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public string ShiftColor { get; set; }
    }
}

namespace Models.Workflow.BasicData.Dto
{
    /// <summary>An overtime type; DayKind 1 work day, 2 day off, 3 holiday.</summary>
    public class OverTimeTypeDto
    {
        public int OverTimeTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public double Factor { get; set; }
        public byte DayKind { get; set; }
        public bool CanEditCostCenter { get; set; }
    }
}

namespace Models.Workflow.BasicData.Dto
{
    /// <summary>A section's budget of a period and position.</summary>
    public class BudgetDto
    {
        public int SerialAuto { get; set; }
        public int? PYear { get; set; }
        public byte? Period { get; set; }
        public string SectionCode { get; set; }
        public string PositionCode { get; set; }
        public int? Budget1 { get; set; }
        public int? Actual { get; set; }
        public double? BudgetLocal { get; set; }
        public double? BudgetForeigner { get; set; }
        public double? ActualLocal { get; set; }
        public double? ActualForeigner { get; set; }
    }
}

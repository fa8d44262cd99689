namespace DAL.Workflow.Entities.RecruitRequests
{
    /// <summary>How many employees a section's budget allows in a position.</summary>
    public class PositionBudget
    {
        public int PositionBudgetCode { get; set; }
        public string SectionCode { get; set; }
        public string PositionCode { get; set; }
        public int BudgetCount { get; set; }
    }
}

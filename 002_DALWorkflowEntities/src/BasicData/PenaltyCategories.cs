namespace DAL.Workflow.Entities.BasicData
{
    /// <summary>
    /// Category of penalties, which can bar a bonus.
    /// </summary>
    public class PenaltyCategories
    {
        public int PenaltyCategoryCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}

namespace DAL.Workflow.Entities.BasicData
{
    /// <summary>
    /// Category that groups conditions.
    /// </summary>
    public class ConditionCategory
    {
        public int ConditionCategoryCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}

namespace DAL.Workflow.Entities.BasicData
{
    /// <summary>
    /// Employee level (the DAL table of SharedKernel's Level).
    /// </summary>
    public class Levels
    {
        public byte LevelCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}

namespace DAL.Workflow.Entities.BasicData
{
    /// <summary>Probation and Period are in months, or the probation in days when ProbationDurationByDays.</summary>
    public partial class Contract
    {
        public bool? Closed { get; set; }
        public int? Probation { get; set; }
        public bool? ProbationDurationByDays { get; set; }
        public int? Period { get; set; }
    }
}

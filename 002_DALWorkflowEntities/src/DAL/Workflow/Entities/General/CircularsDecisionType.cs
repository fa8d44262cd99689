using System.ComponentModel.DataAnnotations;

namespace DAL.Workflow.Entities.General
{
    /// <summary>
    /// Type of a circular or decision.
    /// </summary>
    public class CircularsDecisionType
    {
        [Key]
        public int CircularsDecisionTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}

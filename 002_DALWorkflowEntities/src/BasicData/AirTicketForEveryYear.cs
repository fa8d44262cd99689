/*
 * Simple lookup holding a code with English and Arabic names.
 */
namespace DAL.Workflow.Entities.BasicData
{
    public class AirTicketForEveryYear
    {
        public int AirTicketForEveryYearCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }

    }
}

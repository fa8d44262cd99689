using System.ComponentModel.DataAnnotations;
namespace DAL.Workflow.Entities.AttendanceRequests
{
    /// <summary>
    /// A task of a position, logged by employees at finger-area projects.
    /// </summary>
    public class PositionTasks
    {
        [Key]
        public int PositionTasksCode { get; set; }
        public string PositionCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}

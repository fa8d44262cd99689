/*
 * A lookup row of activity types, keyed by ActivityTypeCode, with English and Arabic names and its
 * audit columns.
 */
using System.ComponentModel.DataAnnotations;
using SharedKernel.Global.Entities;

namespace DAL.Workflow.Entities.Academic
{
    /// <summary>
    /// Lookup of activity types, used by Academic_StructInstCapBuildExpansion rows.
    /// </summary>
    public class Academic_ActivityType
    {
        public Academic_ActivityType()
        {
            // Creates the audit block up front, so a new row's creation fields can be set at once.
            this.Audit = new CreateModify();
        }
        [Key]
        public int ActivityTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public CreateModify Audit { get; set; }
    }
}

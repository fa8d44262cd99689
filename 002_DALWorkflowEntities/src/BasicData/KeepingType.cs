/*
 * A lookup row of keeping types, keyed by KeepingTypeCode, with English and Arabic names and audit
 * columns.
 */
using System.ComponentModel.DataAnnotations;
using SharedKernel.Global.Entities;

namespace DAL.Workflow.Entities.BasicData
{
    /// <summary>
    /// Type of keeping (custody) an employee can hold.
    /// </summary>
    public class KeepingType
    {
        public KeepingType()
        {
            // Creates the audit block in the constructor, so new rows start with one.
            this.Audit = new CreateModify();
        }
        [Key]
        public int KeepingTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public CreateModify Audit { get; set; }
    }
}

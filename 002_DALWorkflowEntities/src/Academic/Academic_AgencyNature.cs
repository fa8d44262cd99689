/*
 * A lookup row of agency natures, keyed by AgencyNatureCode, with English and Arabic names and
 * audit columns.
 */
using System.ComponentModel.DataAnnotations;
using SharedKernel.Global.Entities;

namespace DAL.Workflow.Entities.Academic
{
    /// <summary>
    /// Lookup of agency natures, used by Academic_Sponser rows.
    /// </summary>
    public class Academic_AgencyNature
    {
        public Academic_AgencyNature()
        {
            // Creates Audit in the constructor, so a freshly built row never starts with a null
            // audit block.
            this.Audit = new CreateModify();
        }
        [Key]
        public int AgencyNatureCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public CreateModify Audit { get; set; }
    }
}

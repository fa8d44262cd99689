using System.ComponentModel.DataAnnotations;
using SharedKernel.Global.Entities;

namespace DAL.Workflow.Entities.Academic
{
    /// <summary>
    /// Lookup of agency (location) types, used by Academic_Sponser and Academic_ScientificActivity rows.
    /// </summary>
    public class Academic_AgencyType
    {
        public Academic_AgencyType()
        {
            this.Audit = new CreateModify();
        }
        [Key]
        public int AgencyTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public CreateModify Audit { get; set; }
    }
}

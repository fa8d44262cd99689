/*
 * Lookup for project types with bilingual names, listing the sponsor records that carry each type.
 */
using System.Collections.Generic;
using SharedKernel.Global.Entities;

namespace DAL.Workflow.Entities.Academic
{
    public class Academic_ProjectType
    {
        public Academic_ProjectType()
        {
            this.Audit = new CreateModify();
            // Starts empty so a new type reports no sponsors.
            AcademicSponsers = new HashSet<Academic_Sponser>();
        }
        public int ProjectTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public CreateModify Audit { get; set; }
        public virtual ICollection<Academic_Sponser> AcademicSponsers { get; set; }
    }
}

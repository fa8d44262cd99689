/*
 * Lookup for the NURole values used by professional development and community service records,
 * with bilingual names.
 */
using SharedKernel.Global.Entities;
using System.Collections.Generic;

namespace DAL.Workflow.Entities.Academic
{
    public class Academic_NURole
    {
        public Academic_NURole()
        {
            this.Audit = new CreateModify();
            // Pairs with the NURole code and NuroleNavigation on the service record; this side
            // starts empty.
            AcademicProfessionalDevelopmentCommunityServices = new HashSet<Academic_ProfDevCommunityService>();
        }
        public int NURoleCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public CreateModify Audit { get; set; }
        public virtual ICollection<Academic_ProfDevCommunityService> AcademicProfessionalDevelopmentCommunityServices { get; set; }
    }
}

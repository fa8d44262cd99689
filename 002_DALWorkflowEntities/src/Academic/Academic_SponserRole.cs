/*
 * Lookup entity for sponsor roles, with English and Arabic names and audit data. It is referenced
 * by both community service records and sponsor records.
 */
using SharedKernel.Global.Entities;
using System.Collections.Generic;

namespace DAL.Workflow.Entities.Academic
{
    public class Academic_SponserRole
    {
        public Academic_SponserRole()
        {
            // Both collections start empty and Audit is created, so neither navigation nor audit
            // data is null on a new instance.
            AcademicProfessionalDevelopmentCommunityServices = new HashSet<Academic_ProfDevCommunityService>();
            AcademicSponsers = new HashSet<Academic_Sponser>();
            Audit = new CreateModify();
        }
        public int SponserRoleCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public CreateModify Audit { get; set; }
        public virtual ICollection<Academic_ProfDevCommunityService> AcademicProfessionalDevelopmentCommunityServices { get; set; }
        public virtual ICollection<Academic_Sponser> AcademicSponsers { get; set; }
    }
}

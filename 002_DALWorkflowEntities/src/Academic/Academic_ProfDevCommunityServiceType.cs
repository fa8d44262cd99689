/*
 * Lookup for the kind of professional development or community service, with bilingual names and
 * the records of that kind.
 */
using System.Collections.Generic;
using SharedKernel.Global.Entities;

namespace DAL.Workflow.Entities.Academic
{
    public class Academic_ProfDevCommunityServiceType
    {
        public Academic_ProfDevCommunityServiceType()
        {
            this.Audit = new CreateModify();
            AcademicProfessionalDevelopmentCommunityServices = new HashSet<Academic_ProfDevCommunityService>();
        }
        /// <summary>
        /// Referenced by ServiceTypeCode on each service record.
        /// </summary>
        public int ProfessionalDevelopmentCommunityServiceTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public CreateModify Audit { get; set; }
        public virtual ICollection<Academic_ProfDevCommunityService> AcademicProfessionalDevelopmentCommunityServices { get; set; }
    }
}

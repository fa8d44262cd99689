/*
 * Lookup for the status of professional development and community service records, with bilingual
 * names and the records that use each status.
 */
using System.Collections.Generic;
using SharedKernel.Global.Entities;

namespace DAL.Workflow.Entities.Academic
{
    public class Academic_ProfDevCommunityServiceStatus
    {
        public Academic_ProfDevCommunityServiceStatus()
        {
            this.Audit = new CreateModify();
            AcademicProfessionalDevelopmentCommunityServices = new HashSet<Academic_ProfDevCommunityService>();
        }
        /// <summary>
        /// Matched by the service record's StatusCode and its StatusCodeNavigation.
        /// </summary>
        public int ProfessionalDevelopmentCommunityServiceStatusCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public CreateModify Audit { get; set; }
        public virtual ICollection<Academic_ProfDevCommunityService> AcademicProfessionalDevelopmentCommunityServices { get; set; }
    }
}

/*
 * Lookup entity naming research profile types in English and Arabic, with audit data and the
 * collection of research profiles that point to it.
 */
using SharedKernel.Global.Entities;
using System.Collections.Generic;

namespace DAL.Workflow.Entities.Academic
{
    public class Academic_ResearchProfileType
    {
        /// <summary>
        /// Initialises the collection and Audit so neither is null on a new instance.
        /// </summary>
        public Academic_ResearchProfileType()
        {
            AcademicResearchProfiles = new HashSet<Academic_ResearchProfile>();
            Audit = new CreateModify();

        }
        public int ResearchProfileTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public CreateModify Audit { get; set; }

        public virtual ICollection<Academic_ResearchProfile> AcademicResearchProfiles { get; set; }
    }
}

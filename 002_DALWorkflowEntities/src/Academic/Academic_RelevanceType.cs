/*
 * Lookup entity for relevance types: an integer code, English and Arabic names, and audit data. It
 * links back to the community service records that use it.
 */
using SharedKernel.Global.Entities;
using System.Collections.Generic;

namespace DAL.Workflow.Entities.Academic
{
    public class Academic_RelevanceType
    {
        /// <summary>
        /// Starts the collection empty and Audit non-null, so a new instance can be filled and
        /// saved without null checks.
        /// </summary>
        public Academic_RelevanceType()
        {
            ProfDevCommunityServices = new HashSet<Academic_ProfDevCommunityService>();
            Audit = new CreateModify();
        }
        public int RelevanceTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public CreateModify Audit { get; set; }
        public virtual ICollection<Academic_ProfDevCommunityService> ProfDevCommunityServices { get; set; }
    }
}

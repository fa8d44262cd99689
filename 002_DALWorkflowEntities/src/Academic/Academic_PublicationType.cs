/*
 * Lookup for publication types with bilingual names, listing the publications of each type.
 */
using System.Collections.Generic;
using SharedKernel.Global.Entities;

namespace DAL.Workflow.Entities.Academic
{
    public class Academic_PublicationType
    {
        public Academic_PublicationType()
        {
            this.Audit = new CreateModify();
            AcademicPublications = new HashSet<Academic_Publication>();
        }
        /// <summary>
        /// Matched by PublicationTypeCode on each publication.
        /// </summary>
        public int PublicationTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public CreateModify Audit { get; set; }
        public virtual ICollection<Academic_Publication> AcademicPublications { get; set; }
    }
}

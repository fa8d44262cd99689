/*
 * Lookup for publication status values, listing the publications whose status code points to each
 * one.
 */
using System.Collections.Generic;
using SharedKernel.Global.Entities;

namespace DAL.Workflow.Entities.Academic
{
    public class Academic_PublicationStatus
    {
        public Academic_PublicationStatus()
        {
            this.Audit = new CreateModify();
            // Starts empty so a new status can collect publications at once.
            AcademicPublications = new HashSet<Academic_Publication>();
        }
        public int PublicationStatusCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public CreateModify Audit { get; set; }
        public virtual ICollection<Academic_Publication> AcademicPublications { get; set; }
    }
}

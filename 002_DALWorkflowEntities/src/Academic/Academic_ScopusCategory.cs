/*
 * Lookup entity for Scopus categories, with English and Arabic names and audit data. It links to
 * the publications that use the category.
 */
using SharedKernel.Global.Entities;
using System.Collections.Generic;

namespace DAL.Workflow.Entities.Academic
{
    public class Academic_ScopusCategory
    {
        public Academic_ScopusCategory()
        {
            AcademicPublications = new HashSet<Academic_Publication>();
            Audit = new CreateModify();
        }
        public int ScopusCategoryCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public CreateModify Audit { get; set; }
        public virtual ICollection<Academic_Publication> AcademicPublications { get; set; }
    }
}

/*
 * Lookup for committee categories, one level above committee types; each category lists the types
 * whose category code refers to it.
 */
using System.Collections.Generic;
using SharedKernel.Global.Entities;

namespace DAL.Workflow.Entities.Academic
{
    public class Academic_CommitteeCategory
    {
        public Academic_CommitteeCategory()
        {
            // Created up front so Audit is never null on a new instance.
            this.Audit = new CreateModify();
            AcademicCommitteeTypes = new HashSet<Academic_CommitteeType>();
        }
        public int CommitteeCategoryCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public CreateModify Audit { get; set; }
        public virtual ICollection<Academic_CommitteeType> AcademicCommitteeTypes { get; set; }
    }
}

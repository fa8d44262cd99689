/*
 * Lookup for institutes with bilingual names, listing the postgraduate supervision records whose
 * InstituteCode points to each one.
 */
using System.Collections.Generic;
using SharedKernel.Global.Entities;

namespace DAL.Workflow.Entities.Academic
{
    public class Academic_Institute
    {
        public Academic_Institute()
        {
            this.Audit = new CreateModify();
            // Starts empty so a count on a new institute returns 0.
            AcademicPgsupervisions = new HashSet<Academic_Pgsupervision>();
        }
        public int InstituteCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public CreateModify Audit { get; set; }
        public virtual ICollection<Academic_Pgsupervision> AcademicPgsupervisions { get; set; }
    }
}

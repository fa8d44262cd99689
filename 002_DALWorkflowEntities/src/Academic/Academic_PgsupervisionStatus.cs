/*
 * Lookup for postgraduate supervision status values, listing the supervisions whose status code
 * points to each one.
 */
using System.Collections.Generic;
using SharedKernel.Global.Entities;

namespace DAL.Workflow.Entities.Academic
{
    public class Academic_PgsupervisionStatus
    {
        public Academic_PgsupervisionStatus()
        {
            this.Audit = new CreateModify();
            AcademicPgsupervisions = new HashSet<Academic_Pgsupervision>();
        }
        /// <summary>
        /// Spelled with upper-case PG, matching the field on the supervision record.
        /// </summary>
        public int PGSupervisionStatusCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public CreateModify Audit { get; set; }
        public virtual ICollection<Academic_Pgsupervision> AcademicPgsupervisions { get; set; }
    }
}

/*
 * Lookup for funding status values, listing the sponsor records that carry each status.
 */
using System.Collections.Generic;
using SharedKernel.Global.Entities;

namespace DAL.Workflow.Entities.Academic
{
    public class Academic_FundStatus
    {
        public Academic_FundStatus()
        {
            this.Audit = new CreateModify();
            // Initialized so a new status can take sponsors without a null check.
            AcademicSponsers = new HashSet<Academic_Sponser>();
        }
        public int FundStatusCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public CreateModify Audit { get; set; }
        public virtual ICollection<Academic_Sponser> AcademicSponsers { get; set; }
    }
}

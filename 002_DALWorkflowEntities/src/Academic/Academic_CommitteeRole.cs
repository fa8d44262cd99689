/*
 * Lookup for the role held on a committee, listing the committees that carry that role code.
 */
using System.Collections.Generic;
using SharedKernel.Global.Entities;

namespace DAL.Workflow.Entities.Academic
{
    public class Academic_CommitteeRole
    {
        public Academic_CommitteeRole()
        {
            this.Audit = new CreateModify();
            AcademicCommittees = new HashSet<Academic_Committee>();
        }
        /// <summary>
        /// Key value; as a plain int it is 0 until assigned.
        /// </summary>
        public int CommitteeRoleCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public CreateModify Audit { get; set; }
        public virtual ICollection<Academic_Committee> AcademicCommittees { get; set; }
    }
}

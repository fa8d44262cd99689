/*
 * Lookup entry for a kind of committee authorization, with English and Arabic names, an audit
 * block, and the committees and expansion records that point back to it.
 */
using System.Collections.Generic;
using SharedKernel.Global.Entities;

namespace DAL.Workflow.Entities.Academic
{
    public class Academic_CommitteeAuthorization
    {
        public Academic_CommitteeAuthorization()
        {
            // A new instance gets its own audit object, so callers can set audit fields without a
            // null check.
            this.Audit = new CreateModify();
            // Both collections start empty rather than null, so adding or counting works on a new
            // instance.
            AcademicCommittees = new HashSet<Academic_Committee>();
            AcademicStructInstCapBuildExpansion = new HashSet<Academic_StructInstCapBuildExpansion>();
        }
        public int CommitteeAuthorizationCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public CreateModify Audit { get; set; }
        public virtual ICollection<Academic_Committee> AcademicCommittees { get; set; }
        public virtual ICollection<Academic_StructInstCapBuildExpansion> AcademicStructInstCapBuildExpansion { get; set; }
    }
}

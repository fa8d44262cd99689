/*
 * Lookup for committee levels with bilingual names; committees and expansion records both refer to
 * a level by code, and each of their collections starts empty.
 */
using System.Collections.Generic;
using SharedKernel.Global.Entities;

namespace DAL.Workflow.Entities.Academic
{
    public class Academic_CommitteeLevel
    {
        public Academic_CommitteeLevel()
        {
            // Each new instance gets its own audit object, not a shared one.
            this.Audit = new CreateModify();
            AcademicCommittees = new HashSet<Academic_Committee>();
            AcademicStructInstCapBuildExpansion = new HashSet<Academic_StructInstCapBuildExpansion>();
        }
        public int CommitteeLevelCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public CreateModify Audit { get; set; }
        public virtual ICollection<Academic_Committee> AcademicCommittees { get; set; }
        public virtual ICollection<Academic_StructInstCapBuildExpansion> AcademicStructInstCapBuildExpansion { get; set; }
    }
}

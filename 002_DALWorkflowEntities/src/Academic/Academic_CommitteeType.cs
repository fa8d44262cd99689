/*
 * Lookup for committee types; each type may belong to one category and lists the committees of
 * that type.
 */
using System.Collections.Generic;
using SharedKernel.Global.Entities;

namespace DAL.Workflow.Entities.Academic
{
    public class Academic_CommitteeType
    {
        public Academic_CommitteeType()
        {
            this.Audit = new CreateModify();
            AcademicCommittees = new HashSet<Academic_Committee>();
        }
        public int CommitteeTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        /// <summary>
        /// Nullable, so a type may have no category at all.
        /// </summary>
        public int? CommitteeCategoryCode { get; set; }
        public CreateModify Audit { get; set; }
        /// <summary>
        /// Setting this does not change CommitteeCategoryCode, and setting the code does not change
        /// this.
        /// </summary>
        public virtual Academic_CommitteeCategory CommitteeCategoryCodeNavigation { get; set; }
        public virtual ICollection<Academic_Committee> AcademicCommittees { get; set; }
    }
}

/*
 * Lookup for how often committee meetings recur, with bilingual names.
 */
using System.Collections.Generic;
using SharedKernel.Global.Entities;

namespace DAL.Workflow.Entities.Academic
{
    public class Academic_RecurrenceType
    {
        public Academic_RecurrenceType()
        {
            this.Audit = new CreateModify();
            AcademicCommittees = new HashSet<Academic_Committee>();
        }
        /// <summary>
        /// Committees refer to this through MeetingRecurrenceTypeCode, a differently named field.
        /// </summary>
        public int RecurrenceTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public CreateModify Audit { get; set; }
        public virtual ICollection<Academic_Committee> AcademicCommittees { get; set; }
    }
}

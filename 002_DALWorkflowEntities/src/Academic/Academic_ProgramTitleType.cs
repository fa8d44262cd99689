/*
 * Lookup for program titles, shared by postgraduate supervisions and by scholarship requests from
 * the administrative requests namespace.
 */
using DAL.Workflow.Entities.AdministrativeRequests;
using System.Collections.Generic;
using SharedKernel.Global.Entities;

namespace DAL.Workflow.Entities.Academic
{
    public class Academic_ProgramTitleType
    {
        public Academic_ProgramTitleType()
        {
            this.Audit = new CreateModify();
            AcademicPgsupervisions = new HashSet<Academic_Pgsupervision>();
        }
        public int ProgramTitleTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public CreateModify Audit { get; set; }
        public virtual ICollection<Academic_Pgsupervision> AcademicPgsupervisions { get; set; }

        /// <summary>
        /// Not set in the constructor, so it stays null until assigned, while the supervision
        /// collection starts empty.
        /// </summary>
        public virtual ICollection<ScholarshipRequest> ScholarshipRequest { get; set; }
    }
}

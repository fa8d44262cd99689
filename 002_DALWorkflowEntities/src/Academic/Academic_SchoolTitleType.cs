/*
 * Lookup entity for school title types, with English and Arabic names and audit data. It is
 * referenced both by postgraduate supervision records and by scholarship requests.
 */
using DAL.Workflow.Entities.AdministrativeRequests;
using SharedKernel.Global.Entities;
using System.Collections.Generic;

namespace DAL.Workflow.Entities.Academic
{
    public class Academic_SchoolTitleType
    {
        /// <summary>
        /// Fills the supervision collection with an empty set and creates Audit, so both are usable
        /// straight after construction.
        /// </summary>
        public Academic_SchoolTitleType()
        {
            AcademicPgsupervisions = new HashSet<Academic_Pgsupervision>();
            Audit = new CreateModify();
        }

        public int SchoolTitleTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public CreateModify Audit { get; set; }

        public virtual ICollection<Academic_Pgsupervision> AcademicPgsupervisions { get; set; }
        public virtual ICollection<ScholarshipRequest> ScholarshipRequest { get; set; }

    }
}

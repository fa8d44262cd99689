/*
 * Lookup entity for thesis types, with English and Arabic names and audit data, plus the
 * postgraduate supervision records that use it.
 */
using SharedKernel.Global.Entities;
using System.Collections.Generic;

namespace DAL.Workflow.Entities.Academic
{
    public class Academic_ThesisType
    {
        public Academic_ThesisType()
        {
            AcademicPgsupervisions = new HashSet<Academic_Pgsupervision>();
            Audit = new CreateModify();

        }
        public int ThesisTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public CreateModify Audit { get; set; }
        public virtual ICollection<Academic_Pgsupervision> AcademicPgsupervisions { get; set; }
    }
}

/*
 * Lookup for logistics options with bilingual names, listing the co- and extra-curricular activity
 * records that use each option.
 */
using System.Collections.Generic;
using SharedKernel.Global.Entities;

namespace DAL.Workflow.Entities.Academic
{
    public class Academic_Logistic
    {
        public Academic_Logistic()
        {
            this.Audit = new CreateModify();
            // Empty at construction; the class never fills it itself.
            AcademicCoExtraCurricularActivities = new HashSet<Academic_CoExtraCurricularActivity>();
        }
        public int LogisticCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public CreateModify Audit { get; set; }
        public virtual ICollection<Academic_CoExtraCurricularActivity> AcademicCoExtraCurricularActivities { get; set; }
    }
}

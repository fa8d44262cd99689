/*
 * Lookup for curricular activity types, each under one category and referenced by co- and
 * extra-curricular activity records.
 */
using System.Collections.Generic;
using SharedKernel.Global.Entities;

namespace DAL.Workflow.Entities.Academic
{
    public class Academic_CurricularActivityType
    {
        public Academic_CurricularActivityType()
        {
            this.Audit = new CreateModify();
            AcademicCoExtraCurricularActivities = new HashSet<Academic_CoExtraCurricularActivity>();
        }
        public int CurricularActivityTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        /// <summary>
        /// A plain int, unlike most lookup links here: every type carries a category code, and one
        /// left unset reads 0.
        /// </summary>
        public int CurricularActivityCategoryCode { get; set; }
        public CreateModify Audit { get; set; }
        public virtual Academic_CurricularActivityCategory CurricularActivityCategoryCodeNavigation { get; set; }
        public virtual ICollection<Academic_CoExtraCurricularActivity> AcademicCoExtraCurricularActivities { get; set; }
    }
}

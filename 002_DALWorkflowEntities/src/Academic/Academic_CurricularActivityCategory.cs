/*
 * Lookup for curricular activity categories, the parent level of activity types; its collection
 * holds the types that name this category.
 */
using System.Collections.Generic;
using SharedKernel.Global.Entities;

namespace DAL.Workflow.Entities.Academic
{
    public class Academic_CurricularActivityCategory
    {
        public Academic_CurricularActivityCategory()
        {
            // Audit is set at construction so it is never null on a new instance.
            this.Audit = new CreateModify();
            AcademicCurricularActivityTypes = new HashSet<Academic_CurricularActivityType>();
        }
        public int CurricularActivityCategoryCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public CreateModify Audit { get; set; }
        public virtual ICollection<Academic_CurricularActivityType> AcademicCurricularActivityTypes { get; set; }
    }
}

/*
 * Condition lookup belonging to a condition category. It is referenced by position conditions and
 * by new job request conditions.
 */
using DAL.Workflow.Entities.RecruitRequests;
using System.Collections.Generic;

namespace DAL.Workflow.Entities.BasicData
{
    public class Condition
    {
        public int ConditionCode { get; set; }

        public string Name { get; set; }

        public string Arabic_Name { get; set; }

        /// <summary>
        /// Links to the category through ConditionCategoryCodeNavgation; it is not nullable, so
        /// every condition has a category.
        /// </summary>
        public int ConditioncategoryCode { get; set; }

        public virtual ConditionCategory ConditionCategoryCodeNavgation { get; set; }

        public virtual ICollection<PositionCondition> PositionConditionNavgation { get; set; }

        public virtual ICollection<WF_NewJobRequestCondition> NewJobRequestConditionNavigations { get; set; }
    }
}

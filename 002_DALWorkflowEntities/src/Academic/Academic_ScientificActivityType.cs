/*
 * Lookup entity for scientific activity types, with English and Arabic names, audit data and the
 * activities that reference it.
 */
using SharedKernel.Global.Entities;
using System.Collections.Generic;

namespace DAL.Workflow.Entities.Academic
{
    public class Academic_ScientificActivityType
    {
        /// <summary>
        /// Empty collection and a fresh Audit object, so neither starts null.
        /// </summary>
        public Academic_ScientificActivityType()
        {
            AcademicScientificActivities = new HashSet<Academic_ScientificActivity>();
            Audit = new CreateModify();
        }
        public int ScientificActivityTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public CreateModify Audit { get; set; }
        public virtual ICollection<Academic_ScientificActivity> AcademicScientificActivities { get; set; }
    }
}

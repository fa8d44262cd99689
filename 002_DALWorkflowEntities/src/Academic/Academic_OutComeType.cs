/*
 * Lookup for activity outcome types, linked to activities through a separate join record type
 * rather than directly.
 */
using System.Collections.Generic;
using SharedKernel.Global.Entities;

namespace DAL.Workflow.Entities.Academic
{
    public class Academic_OutComeType
    {
        public Academic_OutComeType()
        {
            this.Audit = new CreateModify();
            // Holds join records, not activities; it starts empty so a new type can be linked at
            // once.
            CoExtraCurricularActivitiesOutcomeTypes = new HashSet<Academic_CoExtraCurricularActivitiesOutComeType>();
        }
        public int OutcomeTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public CreateModify Audit { get; set; }
        public virtual ICollection<Academic_CoExtraCurricularActivitiesOutComeType> CoExtraCurricularActivitiesOutcomeTypes { get; set; }
    }
}

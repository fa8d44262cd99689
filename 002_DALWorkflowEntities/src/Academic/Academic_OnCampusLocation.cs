/*
 * Describes an on-campus room by number, title and area, unlike the named lookups here, and lists
 * the activities held there.
 */
using System.Collections.Generic;
using SharedKernel.Global.Entities;

namespace DAL.Workflow.Entities.Academic
{
    public class Academic_OnCampusLocation
    {
        public Academic_OnCampusLocation()
        {
            this.Audit = new CreateModify();
            AcademicCoExtraCurricularActivities = new HashSet<Academic_CoExtraCurricularActivity>();
        }
        public int OnCampusLocationCode { get; set; }
        public string RoomNO { get; set; }
        public string Title { get; set; }
        /// <summary>
        /// Whole square metres only; null when the area is not given.
        /// </summary>
        public int? AreaM2 { get; set; }
        public CreateModify Audit { get; set; }
        public virtual ICollection<Academic_CoExtraCurricularActivity> AcademicCoExtraCurricularActivities { get; set; }
    }
}

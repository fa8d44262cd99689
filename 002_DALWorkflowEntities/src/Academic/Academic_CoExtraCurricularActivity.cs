/*
 * Holds a co- or extra-curricular activity tied to a master request, plus the rows that link it to
 * its outcome types. The activity carries optional lookup codes, each paired with a navigation to
 * its lookup row. Each Academic_CoExtraCurricularActivitiesOutComeType row pairs one activity,
 * through MasterRequestCode, with one outcome type.
 */
using System.Collections.Generic;

namespace DAL.Workflow.Entities.Academic
{
    /// <summary>
    /// Co- or extra-curricular activity record of a master request, with its outcome types.
    /// </summary>
    public class Academic_CoExtraCurricularActivity
    {
        public Academic_CoExtraCurricularActivity()
        {
            // Starts with an empty set, so outcome types can be added to a new activity without
            // creating the collection first.
            OutcomeTypes = new HashSet<Academic_CoExtraCurricularActivitiesOutComeType>();
        }
        public int MasterRequestCode { get; set; }
        public string Title { get; set; }
        /// <summary>
        /// These five codes are nullable, so an activity can leave any lookup unset; each is
        /// matched by a navigation below.
        /// </summary>
        public int? CurricularActivityTypeCode { get; set; }
        public int? LogisticCode { get; set; }
        public int? OnCampusLocationCode { get; set; }
        public int? SemesterCode { get; set; }
        public int? TrackTypeCode { get; set; }
        public virtual Academic_CurricularActivityType CurricularActivityTypeCodeNavigation { get; set; }
        public virtual Academic_Logistic LogisticCodeNavigation { get; set; }
        public virtual Academic_OnCampusLocation OnCampusLocationCodeNavigation { get; set; }
        public virtual Academic_Semester SemesterCodeNavigation { get; set; }
        public virtual Academic_TrackType TrackTypeNavigation { get; set; }
        public virtual ICollection<Academic_CoExtraCurricularActivitiesOutComeType> OutcomeTypes { get; set; }
    }

    /// <summary>
    /// An outcome type of a co- or extra-curricular activity.
    /// </summary>
    public class Academic_CoExtraCurricularActivitiesOutComeType
    {
        /// <summary>
        /// Ties the outcome row back to its activity through the activity's MasterRequestCode.
        /// </summary>
        public int MasterRequestCode { get; set; }
        public int OutcomeTypeCode { get; set; }
        public virtual Academic_CoExtraCurricularActivity MasterRequestCodeNavigation { get; set; }
        public virtual Academic_OutComeType OutcomeTypeCodeNavigation { get; set; }
    }
}

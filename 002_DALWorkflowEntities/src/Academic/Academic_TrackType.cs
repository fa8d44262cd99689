/*
 * Lookup entity for track types, shared by ten kinds of academic record: research profiles,
 * awards, activities, committees, supervisions, community services, publications, scientific
 * activities, sponsors and expansions. Each of those records points here through its own
 * TrackTypeCode and TrackTypeNavigation. Apart from the inverse collections, the entity holds only
 * a code and English and Arabic names, with no audit property.
 */
using SharedKernel.Global.Entities;
using System.Collections.Generic;

namespace DAL.Workflow.Entities.Academic
{
    public class Academic_TrackType
    {
        public int TrackTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }

        /// <summary>
        /// Every one of the ten inverse collections is set to an empty HashSet. Code walking from a
        /// track type to its related records therefore gets an empty set instead of null on a new
        /// instance.
        /// </summary>
        public Academic_TrackType()
        {
            AcademicResearchProfiles = new HashSet<Academic_ResearchProfile>();
            AcademicAwards = new HashSet<Academic_Award>();
            AcademicCoExtraCurricularActivity = new HashSet<Academic_CoExtraCurricularActivity>();
            AcademicCommittees = new HashSet<Academic_Committee>();
            AcademicPgsupervisions = new HashSet<Academic_Pgsupervision>();
            AcademicProfDevCommunityServices = new HashSet<Academic_ProfDevCommunityService>();
            AcademicPublications = new HashSet<Academic_Publication>();
            AcademicScientificActivity = new HashSet<Academic_ScientificActivity>();
            AcademicSponser = new HashSet<Academic_Sponser>();
            AcademicStructInstCapBuildExpansions = new HashSet<Academic_StructInstCapBuildExpansion>();
        }

        /// <summary>
        /// Each collection is the inverse side of a TrackTypeNavigation on the matching record
        /// type. Several names are singular, such as AcademicSponser, but they are still
        /// collections.
        /// </summary>
        public virtual ICollection<Academic_ResearchProfile> AcademicResearchProfiles { get; set; }
        public virtual ICollection<Academic_Award> AcademicAwards { get; set; }
        public virtual ICollection<Academic_CoExtraCurricularActivity> AcademicCoExtraCurricularActivity { get; set; }
        public virtual ICollection<Academic_Committee> AcademicCommittees { get; set; }
        public virtual ICollection<Academic_Pgsupervision> AcademicPgsupervisions { get; set; }
        public virtual ICollection<Academic_ProfDevCommunityService> AcademicProfDevCommunityServices { get; set; }
        public virtual ICollection<Academic_Publication> AcademicPublications { get; set; }
        public virtual ICollection<Academic_ScientificActivity> AcademicScientificActivity { get; set; }
        public virtual ICollection<Academic_Sponser> AcademicSponser { get; set; }
        public virtual ICollection<Academic_StructInstCapBuildExpansion> AcademicStructInstCapBuildExpansions { get; set; }

    }
}

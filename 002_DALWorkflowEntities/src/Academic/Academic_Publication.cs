/*
 * Records a publication under a workflow master request. It holds the status and its date, type,
 * Scopus category, title, patent number, DOI, impact factor, publisher, country, author order and
 * link. Unlike the lookup classes around it, it has no Audit property, and the constructor sets
 * only its two collections: the graduation projects that cite it and the join records to
 * postgraduate supervisions.
 */
using SharedKernel.Global.Entities;
using System;
using System.Collections.Generic;
using DAL.Workflow.Entities;

namespace DAL.Workflow.Entities.Academic
{
    public class Academic_Publication
    {
        public Academic_Publication()
        {
            AcademicGraduationProjects = new HashSet<Academic_GraduationProject>();
            PgsupervisionPublications = new HashSet<Academic_PgsupervisionPublication>();
        }
        public int MasterRequestCode { get; set; }
        public int? PublicationStatusCode { get; set; }
        public DateTime? PublicationStatusDate { get; set; }
        public int? PublicationTypeCode { get; set; }
        public int? ScopusCategoryCode { get; set; }
        public string PublicationTitle { get; set; }
        /// <summary>
        /// A Guid, so a patent number must be a 128-bit identifier; free-form text will not fit.
        /// </summary>
        public Guid? PatentUniqueNumber { get; set; }
        public string DOI { get; set; }
        /// <summary>
        /// Single precision, so about seven significant digits; 12.3456789 is stored close to
        /// 12.34568.
        /// </summary>
        public float? ImpactFactor { get; set; }
        /// <summary>
        /// A free-text type title stored next to PublicationTypeCode; nothing here keeps the two
        /// consistent.
        /// </summary>
        public string PublicationTypeTitle { get; set; }
        public string Publisher { get; set; }
        public int? CountryCode { get; set; }
        public int? TrackTypeCode { get; set; }
        public int? SubContractGroupCode { get; set; }
        public int? AssignmentCode { get; set; }
        public string PublicationLink { get; set; }
        public int? AuthorOrderCode { get; set; }
        public virtual Academic_TrackType TrackTypeNavigation { get; set; }
        public virtual WfMasterRequest MasterRequestCodeNavigation { get; set; }
        public virtual Academic_PublicationStatus PublicationStatusCodeNavigation { get; set; }
        public virtual Academic_PublicationType PublicationTypeCodeNavigation { get; set; }
        public virtual Academic_ScopusCategory ScopusCategoryCodeNavigation { get; set; }
        public virtual Academic_AuthorOrder AuthorOrderCodeNavigation { get; set; }
        public virtual Country CountryCodeNavigation { get; set; }
        public virtual ICollection<Academic_GraduationProject> AcademicGraduationProjects { get; set; }
        public virtual ICollection<Academic_PgsupervisionPublication> PgsupervisionPublications { get; set; }
    }
}

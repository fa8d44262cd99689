/*
 * Sponsored project record tied by MasterRequestCode to a workflow master request. It describes
 * funding status and dates, the sponsoring shares, the external agency and its nature and
 * location, the principal investigators, and a grant amount with its currency. Optional lookup
 * codes each resolve through a matching navigation. Graduation projects can point back to it
 * through the collection.
 */
using SharedKernel.Global.Entities;
using System;
using System.Collections.Generic;

namespace DAL.Workflow.Entities.Academic
{
    public class Academic_Sponser
    {
        /// <summary>
        /// Only the graduation project collection is initialised; this entity has no Audit
        /// property.
        /// </summary>
        public Academic_Sponser()
        {
            AcademicGraduationProjects = new HashSet<Academic_GraduationProject>();
        }
        public int MasterRequestCode { get; set; }
        public string ProjectTitle { get; set; }
        public int? FundStatusCode { get; set; }
        public DateTime? FundStatusDate { get; set; }
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }
        /// <summary>
        /// This share and AgencyShare below are stored as doubles, while Amount is an int, so the
        /// shares and the amount are not in the same numeric form.
        /// </summary>
        public double? NUSponsoringShare { get; set; }
        public string AgencyTitle { get; set; }
        public int? AgencyNatureCode { get; set; }
        public int? LocationTypeCode { get; set; }
        public double? AgencyShare { get; set; }
        public string AgencyMoreDetails { get; set; }
        public int? SponserRoleCode { get; set; }
        /// <summary>
        /// Not nullable, so every sponsor record names a principal investigator code. That code is
        /// resolved through ProjectPIEmployeeCodeNavigation.
        /// </summary>
        public int ProjectPI { get; set; }
        /// <summary>
        /// Free text rather than a code, so co-investigators have no employee navigation.
        /// </summary>
        public string ProjectCoPI { get; set; }
        public string GrantCode { get; set; }
        public int? ProjectTypeCode { get; set; }
        public string UploadEvidence { get; set; }
        /// <summary>
        /// Paired with Amount below; CurrencyCodeNavigation resolves this code to its Currency row.
        /// </summary>
        public byte? CurrencyCode { get; set; }
        public int? Amount { get; set; }
        public int? TrackTypeCode { get; set; }
        public int? SubContractGroupCode { get; set; }
        public int? AssignmentCode { get; set; }

        public virtual Academic_TrackType TrackTypeNavigation { get; set; }
        public virtual Academic_AgencyNature AgencyNatureCodeNavigation { get; set; }
        public virtual Academic_FundStatus FundStatusCodeNavigation { get; set; }
        /// <summary>
        /// LocationTypeCode resolves to the agency type lookup.
        /// </summary>
        public virtual Academic_AgencyType LocationTypeCodeNavigation { get; set; }
        public virtual WfMasterRequest MasterRequestCodeNavigation { get; set; }
        public virtual Academic_ProjectType ProjectTypeCodeNavigation { get; set; }
        public virtual Academic_SponserRole SponserRoleCodeNavigation { get; set; }

        public virtual ICollection<Academic_GraduationProject> AcademicGraduationProjects { get; set; }
        public virtual Currency CurrencyCodeNavigation { get; set; }
        public virtual Employee ProjectPIEmployeeCodeNavigation { get; set; }
    }
}

/*
 * Describes an external partner by title, type, partnership level, documentation and an uploaded
 * file. It also lists the professional development and community service records that name the
 * partner by PartnerCode.
 */
using System;
using System.Collections.Generic;
using SharedKernel.Global.Entities;

namespace DAL.Workflow.Entities.Academic
{
    public class Academic_Partener
    {
        public Academic_Partener()
        {
            this.Audit = new CreateModify();
            AcademicProfessionalDevelopmentCommunityServices = new HashSet<Academic_ProfDevCommunityService>();
        }
        public int PartnerCode { get; set; }
        public string Title { get; set; }
        /// <summary>
        /// Type and partnership level are free text, not codes into a lookup.
        /// </summary>
        public string Type { get; set; }
        public string PartnershipLevel { get; set; }
        public string FormalDocumentation { get; set; }
        public string FileUpload { get; set; }
        public CreateModify Audit { get; set; }
        public virtual ICollection<Academic_ProfDevCommunityService> AcademicProfessionalDevelopmentCommunityServices { get; set; }
    }
}

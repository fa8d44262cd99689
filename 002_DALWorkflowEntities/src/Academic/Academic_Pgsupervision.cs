/*
 * Records one postgraduate supervision under a workflow master request. It holds the student,
 * institute, school and program titles, thesis type and title, registration and defense dates,
 * status, co-supervisors and an uploaded thesis. Every lookup code is nullable, so a record can
 * exist with any of them unknown.
 */
using SharedKernel.Global.Entities;
using System;
using System.Collections.Generic;
using DAL.Workflow.Entities;

namespace DAL.Workflow.Entities.Academic
{
    public class Academic_Pgsupervision
    {
        public int MasterRequestCode { get; set; }
        public int? InstituteCode { get; set; }
        /// <summary>
        /// The student identifier is kept as text, so leading zeros or letters are preserved.
        /// </summary>
        public string StudentID { get; set; }
        public string StudentName { get; set; }
        public int? SchoolTitleTypeCode { get; set; }
        public int? ProgramTitleTypeCode { get; set; }
        public int? ThesisTypeCode { get; set; }
        public DateTime? RegistrationDate { get; set; }
        public int? PGSupervisionStatusCode { get; set; }
        public DateTime? DefenseDate { get; set; }
        /// <summary>
        /// A single string, not a list; how several names are separated is up to the caller.
        /// </summary>
        public string CoSupervisors { get; set; }
        public string ThesisTitle { get; set; }
        public string UploadThesis { get; set; }
        public int? TrackTypeCode { get; set; }
        public int? SubContractGroupCode { get; set; }
        public int? AssignmentCode { get; set; }
        public virtual Academic_TrackType TrackTypeNavigation { get; set; }
        public virtual Academic_Institute InstituteCodeNavigation { get; set; }
        public virtual WfMasterRequest MasterRequestCodeNavigation { get; set; }
        public virtual Academic_PgsupervisionStatus PgsupervisionStatusCodeNavigation { get; set; }
        public virtual Academic_ProgramTitleType ProgramTitleTypeCodeNavigation { get; set; }
        public virtual Academic_SchoolTitleType SchoolTitleTypeCodeNavigation { get; set; }
        /// <summary>
        /// There is no constructor here, so this collection is null until assigned, unlike the
        /// lookups that start their collections empty.
        /// </summary>
        public virtual ICollection<Academic_PgsupervisionPublication> PgsupervisionPublications { get; set; }
        public virtual Academic_ThesisType ThesisTypeCodeNavigation { get; set; }
    }
}

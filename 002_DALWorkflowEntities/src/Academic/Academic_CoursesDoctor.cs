/*
 * Records one instance of teaching a course under a workflow master request. It holds the year,
 * semester and course covered, the teaching load, student numbers and evaluations, the materials
 * developed, submission states and dates, and teaching-style flags. Course, semester, submission
 * status and master request are each reachable both as a code and as a reference, and the class
 * keeps no link between the two forms.
 */
using SharedKernel.Global.Entities;
using System;
using DAL.Workflow.Entities;

namespace DAL.Workflow.Entities.Academic
{
    public class Academic_CoursesDoctor
    {
        public int MasterRequestCode { get; set; }
        /// <summary>
        /// Year, SemesterCode and CourseId are plain ints, so an instance built without them holds
        /// 0 for each rather than null.
        /// </summary>
        public int Year { get; set; }
        public int SemesterCode { get; set; }
        public int CourseId { get; set; }
        public double? ContactHours { get; set; }
        public int? StudentsCount { get; set; }
        public double? StudentsEarlyEvaluation { get; set; }
        public double? StudentsFinalEvaluation { get; set; }
        public int? NumberOfTimesTaught { get; set; }
        public int? RecordedLecturesDurationHours { get; set; }
        public double? NumberOfSessionsDeliveredonCampus { get; set; }
        public int? OnlineStyleCourseMaterialHours { get; set; }
        public int? DevelopedFacilitiesCost { get; set; }
        public int? CooperationContactHours { get; set; }
        public string CooperationEvidence { get; set; }
        public string LectureNotesDeveloped { get; set; }
        public string LabGuideDeveloped { get; set; }
        public int? QuestionBankCount { get; set; }
        public double? SubmittedCourseFiles { get; set; }
        public DateTime? SubmittedCourseFilesDate { get; set; }
        public int? CourseReportSubmissionStatus { get; set; }
        public DateTime? CourseReportSubmissionDate { get; set; }
        /// <summary>
        /// Report status and specs status use the same status lookup type, each through its own
        /// navigation below.
        /// </summary>
        public int? CourseSpecsSubmissionStatus { get; set; }
        public DateTime? CourseSpecsSubmissionDate { get; set; }
        /// <summary>
        /// Three independent nullable flags; null means not answered, which is not the same as
        /// false.
        /// </summary>
        public bool? IsProjectBased { get; set; }
        public bool? IsResearchBased { get; set; }
        public bool? IsSelfLearning { get; set; }
        public string BuildingStudentLearningProcedures { get; set; }
        public virtual Academic_Course Course { get; set; }
        public virtual Academic_SubmissionStatus CourseReportSubmissionStatusNavigation { get; set; }
        public virtual Academic_SubmissionStatus CourseSpecsSubmissionStatusNavigation { get; set; }
        public virtual WfMasterRequest MasterRequestCodeNavigation { get; set; }
        public virtual Academic_Semester SemesterCodeNavigation { get; set; }
    }
}

/*
 * Lookup entity for semesters, with English and Arabic names and audit data. Three kinds of record
 * point to it: course-doctor assignments, graduation projects and co/extra-curricular activities.
 */
using SharedKernel.Global.Entities;
using System.Collections.Generic;

namespace DAL.Workflow.Entities.Academic
{
    public class Academic_Semester
    {
        /// <summary>
        /// All three collections start as empty sets and Audit is created, so callers can add
        /// related records or save a new semester without null checks.
        /// </summary>
        public Academic_Semester()
        {
            AcademicCoursesDoctors = new HashSet<Academic_CoursesDoctor>();
            AcademicGraduationProjects = new HashSet<Academic_GraduationProject>();
            AcademicCoExtraCurricularActivities = new HashSet<Academic_CoExtraCurricularActivity>();
            Audit = new CreateModify();
        }
        public int SemesterCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public CreateModify Audit { get; set; }
        public virtual ICollection<Academic_CoursesDoctor> AcademicCoursesDoctors { get; set; }
        public virtual ICollection<Academic_GraduationProject> AcademicGraduationProjects { get; set; }
        public virtual ICollection<Academic_CoExtraCurricularActivity> AcademicCoExtraCurricularActivities { get; set; }
    }
}

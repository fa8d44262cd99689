/*
 * Catalogue entry for a course, with its code, title, program, optional level and credit hours,
 * and the per-semester teaching and graduation-project records that reference it by CourseId.
 */
using System.Collections.Generic;
using SharedKernel.Global.Entities;

namespace DAL.Workflow.Entities.Academic
{
    public class Academic_Course
    {
        public Academic_Course()
        {
            this.Audit = new CreateModify();
            AcademicCoursesDoctors = new HashSet<Academic_CoursesDoctor>();
            AcademicGraduationProjects = new HashSet<Academic_GraduationProject>();
        }
        public int CourseId { get; set; }
        /// <summary>
        /// A text code, kept apart from the numeric CourseId that other records use as their link.
        /// </summary>
        public string CourseCode { get; set; }
        public string CourseTitle { get; set; }
        public string Program { get; set; }
        public int? LevelCode { get; set; }
        /// <summary>
        /// A double, so fractional values such as 1.5 fit.
        /// </summary>
        public double? CreditHours { get; set; }
        public CreateModify Audit { get; set; }
        public virtual Academic_CourseLevel LevelCodeNavigation { get; set; }
        public virtual ICollection<Academic_CoursesDoctor> AcademicCoursesDoctors { get; set; }
        public virtual ICollection<Academic_GraduationProject> AcademicGraduationProjects { get; set; }
    }
}

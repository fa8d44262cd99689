/*
 * Lookup for course levels with bilingual names, listing the courses whose LevelCode points to it.
 */
using System.Collections.Generic;
using SharedKernel.Global.Entities;

namespace DAL.Workflow.Entities.Academic
{
    public class Academic_CourseLevel
    {
        public Academic_CourseLevel()
        {
            this.Audit = new CreateModify();
            // Starts empty so a new level can collect courses at once.
            AcademicCourses = new HashSet<Academic_Course>();
        }
        public int LevelCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public CreateModify Audit { get; set; }
        public virtual ICollection<Academic_Course> AcademicCourses { get; set; }
    }
}

/*
 * Lookup entity for submission statuses, with English and Arabic names and audit data. It is
 * referenced twice by course-doctor records: once for the course report status and once for the
 * course specs status.
 */
using SharedKernel.Global.Entities;
using System.Collections.Generic;

namespace DAL.Workflow.Entities.Academic
{
    public class Academic_SubmissionStatus
    {
        public Academic_SubmissionStatus()
        {
            // Two collections of the same element type, one per status role. A single status row
            // can therefore be the report status of some course-doctor records and the specs
            // status of others.
            AcademicCoursesDoctorCourseReportSubmissionStatusNavigations = new HashSet<Academic_CoursesDoctor>();
            AcademicCoursesDoctorCourseSpecsSubmissionStatusNavigations = new HashSet<Academic_CoursesDoctor>();
            Audit = new CreateModify();
        }
        public int SubmissionStatusCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public CreateModify Audit { get; set; }

        public virtual ICollection<Academic_CoursesDoctor> AcademicCoursesDoctorCourseReportSubmissionStatusNavigations { get; set; }
        public virtual ICollection<Academic_CoursesDoctor> AcademicCoursesDoctorCourseSpecsSubmissionStatusNavigations { get; set; }
    }
}

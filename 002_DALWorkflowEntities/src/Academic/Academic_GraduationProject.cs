/*
 * Records a graduation project supervised under a workflow master request, keyed by year, course
 * and semester. It holds contact hours, student numbers and expenses, and has optional sponsor,
 * publication and award links.
 */
using SharedKernel.Global.Entities;
using DAL.Workflow.Entities;

namespace DAL.Workflow.Entities.Academic
{
    public class Academic_GraduationProject
    {
        public int MasterRequestCode { get; set; }
        /// <summary>
        /// Year, CourseId and SemesterCode are non-nullable ints and read 0 until set.
        /// </summary>
        public int Year { get; set; }
        public int CourseId { get; set; }
        public int SemesterCode { get; set; }
        public double? ContactHours { get; set; }
        public int? StudentsCount { get; set; }
        public double? StudentsFinalEvaluation { get; set; }
        public int? SponserCode { get; set; }
        /// <summary>
        /// A whole-number amount; fractional values cannot be held.
        /// </summary>
        public int? NUExpensesAmount { get; set; }
        public int? PublicationCode { get; set; }
        public int? AwardCode { get; set; }
        public string Prototype { get; set; }
        /// <summary>
        /// An int rather than a bool, so it takes any whole number, not just yes or no.
        /// </summary>
        public int? SpinOff { get; set; }
        public int? CooperationContactHours { get; set; }
        public string CooperationEvidence { get; set; }
        public virtual Academic_Award AwardCodeNavigation { get; set; }
        public virtual Academic_Course Course { get; set; }
        public virtual WfMasterRequest MasterRequestCodeNavigation { get; set; }
        public virtual Academic_Publication PublicationCodeNavigation { get; set; }
        public virtual Academic_Semester SemesterCodeNavigation { get; set; }
        public virtual Academic_Sponser SponserCodeNavigation { get; set; }
    }
}

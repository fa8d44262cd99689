/*
 * Join record linking a postgraduate supervision to a publication; the supervision side is
 * optional, and the publication side always holds a value.
 */
using SharedKernel.Global.Entities;
using DAL.Workflow.Entities;

namespace DAL.Workflow.Entities.Academic
{
    public class Academic_PgsupervisionPublication
    {
        public int? PgsupervisionCode { get; set; }
        public int PublicationCode { get; set; }
        public virtual Academic_Pgsupervision PgsupervisionCodeNavigation { get; set; }
        public virtual Academic_Publication PublicationCodeNavigation { get; set; }
    }
}

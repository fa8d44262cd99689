using SharedKernel.Global.Dto;

namespace Models.Workflow
{
    /// <summary>
    /// A DTO that carries the audit stamp the controllers set before saving.
    /// </summary>
    public class BaseDto
    {
        public CreateModifyDto Audit { get; set; }

        /// <summary>
        /// Sets the stamp of a new record; fillHijriDates is for DTOs with Hijri date fields.
        /// </summary>
        public virtual void SetAuditProperties(CreateModifyDto audit, bool fillHijriDates = true)
        {
            Audit = audit;
        }

        public virtual void SetEditAuditProperties(CreateModifyDto audit)
        {
            Audit = audit;
        }
    }
}

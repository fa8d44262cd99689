using System;

namespace SharedKernel.Global.Entities
{
    /// <summary>
    /// Audit columns stored with their entity (an owned type).
    /// </summary>
    public class CreateModify
    {
        public int CreatedBy { get; set; }
        public DateTime CreationDate { get; set; }
        public int? ModifiedBy { get; set; }
        public DateTime? ModificationDate { get; set; }
    }
}

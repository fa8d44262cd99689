/*
 * A lookup row of author orders, keyed by AuthorOrderCode, with English and Arabic names and audit
 * columns.
 */
using System.ComponentModel.DataAnnotations;
using SharedKernel.Global.Entities;

namespace DAL.Workflow.Entities.Academic
{
    /// <summary>
    /// Lookup of author orders, used by Academic_Publication rows.
    /// </summary>
    public class Academic_AuthorOrder
    {
        public Academic_AuthorOrder()
        {
            // Creates Audit up front, so a new row can have its creation fields set without a null
            // check.
            this.Audit = new CreateModify();
        }
        [Key]
        public int AuthorOrderCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public CreateModify Audit { get; set; }
    }
}

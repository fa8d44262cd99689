/*
 * A lookup row of letter authorities, keyed by LetterAuthorityCode, with English and Arabic names
 * and audit columns.
 */
using System.ComponentModel.DataAnnotations;
using SharedKernel.Global.Entities;

namespace DAL.Workflow.Entities.BasicData
{
    /// <summary>
    /// Authority an introduction letter is addressed to.
    /// </summary>
    public class LetterAuthority
    {
        public LetterAuthority()
        {
            // Creates Audit up front, so a new row's creation stamp can be filled directly.
            this.Audit = new CreateModify();
        }
        [Key]
        public int LetterAuthorityCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public CreateModify Audit { get; set; }
    }
}

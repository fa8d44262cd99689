/*
 * A lookup row of letter types, keyed by LetterTypeCode, with English and Arabic names and audit
 * columns.
 */
using System.ComponentModel.DataAnnotations;
using SharedKernel.Global.Entities;

namespace DAL.Workflow.Entities.BasicData
{
    /// <summary>
    /// Type of an introduction letter.
    /// </summary>
    public class LetterType
    {
        public LetterType()
        {
            // Creates the audit block in the constructor, so new rows never start without one.
            this.Audit = new CreateModify();
        }
        [Key]
        public int LetterTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public CreateModify Audit { get; set; }
    }
}

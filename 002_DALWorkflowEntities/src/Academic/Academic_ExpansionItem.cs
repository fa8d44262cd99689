/*
 * Lookup for expansion items with bilingual names, listing the expansion records that refer to
 * each item.
 */
using System.Collections.Generic;
using SharedKernel.Global.Entities;

namespace DAL.Workflow.Entities.Academic
{
    public class Academic_ExpansionItem
    {
        public Academic_ExpansionItem()
        {
            this.Audit = new CreateModify();
            // Empty rather than null, so enumerating it on a new item yields nothing instead of
            // failing.
            AcademicStructInstCapBuildExpansion = new HashSet<Academic_StructInstCapBuildExpansion>();
        }
        public int ExpansionItemCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public CreateModify Audit { get; set; }
        public virtual ICollection<Academic_StructInstCapBuildExpansion> AcademicStructInstCapBuildExpansion { get; set; }
    }
}

/*
 * A department row with its code, English and Arabic names, and the Sections navigation collection
 * of the sections under it.
 */
using System.Collections.Generic;

namespace SharedKernel.Global.Entities
{
    /// <summary>
    /// Department that sections belong to.
    /// </summary>
    public class Department
    {
        public string DepartmentCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }

        public virtual ICollection<Section> Sections { get; set; }
    }
}

using SharedKernel.Global.Entities;

namespace DAL.Workflow.Entities.Academic
{
    /// <summary>
    /// Lookup of beneficiary types, used by Academic_ScientificActivity rows.
    /// </summary>
    public class Academic_BeneficiaryType
    {
        public Academic_BeneficiaryType()
        {
            this.Audit = new CreateModify();
        }
        public int BeneficiaryTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public CreateModify Audit { get; set; }
    }
}

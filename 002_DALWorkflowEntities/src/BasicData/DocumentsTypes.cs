using SharedKernel.Global.Entities;

namespace DAL.Workflow.Entities.BasicData
{
    /// <summary>
    /// Type of document an employee hands in; DocumentsTypesConfig maps it.
    /// </summary>
    public class DocumentsTypes
    {
        public DocumentsTypes()
        {
            this.Audit = new CreateModify();
        }
        public int DocumentTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public bool ShowInNewHireRequest { get; set; }
        public bool MandatoryInNewHireRequest { get; set; }
        public CreateModify Audit { get; set; }
    }
}

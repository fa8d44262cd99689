namespace DAL.Workflow.Entities
{
    public partial class WfRequestType
    {
        /// <summary>The report a request of the type is printed with.</summary>
        public int? RequestTypePrint { get; set; }
    }
}

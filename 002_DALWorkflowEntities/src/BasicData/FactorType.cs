namespace DAL.Workflow.Entities.BasicData
{
    /// <summary>
    /// Factor by which a compensation allowance is computed.
    /// </summary>
    public class FactorType
    {
        public int FactorTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}

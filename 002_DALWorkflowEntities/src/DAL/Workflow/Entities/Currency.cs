namespace DAL.Workflow.Entities
{
    /// <summary>
    /// Currency of amounts in requests.
    /// </summary>
    public class Currency
    {
        public byte CurrencyCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}

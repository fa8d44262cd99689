namespace DAL.Workflow.Entities
{
    /// <summary>
    /// Country, e.g. of a publication's publisher.
    /// </summary>
    public class Country
    {
        public int CountryCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}

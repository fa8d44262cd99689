namespace DAL.Workflow.Entities.OnBoarding
{
    /// <summary>A document a new employee must hand in.</summary>
    public class RequiredDocumentType
    {
        public int RequiredDocumentTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}

namespace DAL.Workflow.Entities.AdministrativeRequests
{
    /// <summary>The introduction-letter detail of a master request: the letter's type, the authority it is addressed to and how it is authenticated.</summary>
    public class IntroductionletterRequest
    {
        public int MasterRequestCode { get; set; }
        public int LetterTypeCode { get; set; }
        public int LetterAuthorityCode { get; set; }
        public int? LetterAuthenticationCode { get; set; }
        public string Notes { get; set; }
    }

    /// <summary>How an introduction letter is authenticated (stamp, signature, ...).</summary>
    public class LetterAuthentication
    {
        public int LetterAuthenticationCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}

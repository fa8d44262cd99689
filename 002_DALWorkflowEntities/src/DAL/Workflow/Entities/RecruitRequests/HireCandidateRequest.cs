namespace DAL.Workflow.Entities.RecruitRequests
{
    /// <summary>The hire-candidate detail of a master request: the candidate, the job position and the new-employees request it fills.</summary>
    public class HireCandidateRequest
    {
        public int MasterRequestCode { get; set; }
        public int? NewEmployeesRequestCode { get; set; }
        public string RecruitJobPositionCode { get; set; }
        public int? CandidateUserCode { get; set; }
        public bool IsForeigner { get; set; }
    }
}

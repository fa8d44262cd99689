namespace DAL.Workflow.Entities.AdministrativeRequests
{
    /// <summary>The delegation (EmpDelegation) a master request asks approval for.</summary>
    public class EmployeeDelegationRequest
    {
        public int MasterRequestCode { get; set; }
        public int EmpDelegationId { get; set; }
    }
}

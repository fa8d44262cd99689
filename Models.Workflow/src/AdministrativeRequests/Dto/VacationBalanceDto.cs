namespace Models.Workflow.AdministrativeRequests.Dto
{
    /// <summary>An employee's vacation balances; its members come with the common services.</summary>
    public partial class VacationBalanceDto
    {
    }
}

namespace BLL.Workflow.Helper
{
    /// <summary>Request types of the recruitment requests, as the signature states know them.</summary>
    public enum RecruitRequestType
    {
        NewHireRequest = 5,
        NewEmployeesRequest = 14
    }

    /// <summary>The state of a recruitment request (MainType).</summary>
    public enum RecruitMainType
    {
        Request = 1,
        Approved = 2,
        Rejected = 3,
        Cancelled = 4
    }
}

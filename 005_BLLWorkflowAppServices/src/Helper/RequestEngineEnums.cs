namespace BLL.Workflow.Helper
{
    /// <summary>WF_MasterRequest.MainType.</summary>
    public enum RequestMainType
    {
        Request = 1
    }

    /// <summary>What a signer did (WF_MasterRequestsSignature.Approved).</summary>
    public enum RequestAction
    {
        WaitingAction = 0,
        Accepted = 1,
        Rejected = 2
    }

    /// <summary>User types (UserType.UserTypeCode) with a fixed meaning in tracks.</summary>
    public enum UserType
    {
        /// <summary>A step that only informs a person; it is not signed.</summary>
        InfoThisPerson = 10
    }

    /// <summary>System user types (UserType.UserTypeCode).</summary>
    public enum SystemUser
    {
        SectionManager = 1,
        DepratmentManager = 2,
        SectionSecretary = 3,
        DepartmentSecretary = 4,
        Employee = 5,
        Finance = 6,
        Comptroller = 7,
        General_Manager = 8,
        SectionDelegate = 9
    }
}

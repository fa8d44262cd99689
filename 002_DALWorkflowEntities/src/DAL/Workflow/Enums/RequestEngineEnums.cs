namespace DAL.Workflow.Enums
{
    /// <summary>Codes (WF_RequestType.RequestTypeId) of the request types the engine treats apart.</summary>
    public enum WfRequestTypeEnum
    {
        GeneralRequests = 60,
        LoanRequest = 61,
        ResidenceRequest = 62,
        FinancialPaymentRequest = 63,
        RenewContractRequest = 64,
        ManpowerBudgetManagementRequest = 65,
        MonthlyEffectsRequest = 66,
        Termination = 67,
        BehaviorAppreciationLetter = 68,
        BehaviorNoticeRequest = 69,
        personalCardRequest = 70,
        ReceivePackage = 71,
        PackagePreparationRequest = 72,
        FinalApprovalOnSecurityClearanceForECommerceCenters = 73
    }

    /// <summary>Privilege codes of the master requests.</summary>
    public enum MasterRequestEnums
    {
        CanChooseDate = 15600,
        ConfirmTermination = 15601
    }

    /// <summary>What a signer did (WF_MasterRequestsSignature.Approved).</summary>
    public enum SignatureStatusEnum
    {
        Approval = 1,
        Reject = 2
    }

    /// <summary>WF_MasterRequest.MainType.</summary>
    public enum MainTypeEnum
    {
        Request = 1
    }
}

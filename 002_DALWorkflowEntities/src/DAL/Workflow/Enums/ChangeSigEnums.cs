/*
 * Gives the change-request-signatures listing one enum over two sources of request type codes.
 * Each member copies the integer of an EnumWFRequestTypes or WfRequestTypeEnum member, so a stored
 * RequestTypeId converts to ERequestType and back with a plain int cast. Its members can be
 * compared with either source enum after conversion to int.
 */
using DAL.Workflow.Enums;
using Models.Workflow;

namespace DAL.Workflow
{
    /// <summary>
    /// Request type codes (WF_RequestType.RequestTypeId) the change-request-signatures listing
    /// dispatches on: the codes the notification counts and signature states use, and the master
    /// request types' codes.
    /// </summary>
    public enum ERequestType
    {
        PermissionRequest = (int)EnumWFRequestTypes.Permission,
        HighOverTimeRequest = (int)EnumWFRequestTypes.Overtime,
        AirTicketRequest = (int)EnumWFRequestTypes.AirTicket,
        NewHireRequest = (int)EnumWFRequestTypes.Hiring,
        FingerPrintRequest = (int)EnumWFRequestTypes.FingerPrint,
        ResignationRequest = (int)EnumWFRequestTypes.Resignation,
        CasualRequest = (int)EnumWFRequestTypes.Casual,
        LoanRequest = (int)EnumWFRequestTypes.Loan,
        PromotionRequest = (int)EnumWFRequestTypes.Promotion,
        VacationRequest = (int)EnumWFRequestTypes.Vacation,
        PenaltyRequest = (int)EnumWFRequestTypes.Penalty,
        NewEmployeeRequest = (int)EnumWFRequestTypes.Recruitment,
        DisclaimerRequest = (int)EnumWFRequestTypes.Disclaimer,
        ChangeDayOffRequest = (int)EnumWFRequestTypes.ChangeDayOff,
        FinalApprovalForOvertimeRequest = (int)EnumWFRequestTypes.OvertimeFinalSignature,
        CompensationRequestForADayOfRest = (int)EnumWFRequestTypes.CompensationDayOf,
        FinalApprovalForCompensationRequest = (int)EnumWFRequestTypes.CompensationDayOfFinalSignature,
        VehicleRequest = (int)EnumWFRequestTypes.Vehicle,
        BonusRequest = (int)EnumWFRequestTypes.Bonus,
        FinancialPaymentHrRequest = (int)EnumWFRequestTypes.FinancialPaymentHr,
        /// <summary>
        /// From here on the values come from WfRequestTypeEnum: GeneralRequest is 60,
        /// ResidenceRequest 62, FinancialPaymentRequest 63 and MonthlyEffectsRequest 66.
        /// </summary>
        GeneralRequest = (int)WfRequestTypeEnum.GeneralRequests,
        ResidenceRequest = (int)WfRequestTypeEnum.ResidenceRequest,
        FinancialPaymentRequest = (int)WfRequestTypeEnum.FinancialPaymentRequest,
        MonthlyEffectsRequest = (int)WfRequestTypeEnum.MonthlyEffectsRequest,
        /// <summary>
        /// With no initializer, this member takes the previous value plus one: 66 + 1 = 67. Moving
        /// or inserting members above it changes that number.
        /// </summary>
        NewJobRequest
    }
}

/*
 * Shared workflow types: the request type numbers, the per-type counts for notifications, the rows
 * that the signature state views show, and RequestsAllCommonDto, which bundles the lookup lists
 * for every request form. Further types follow in other namespaces: the new job conditions grouped
 * by category, and two one-line lookups. The enum's numbers link these together, since they are
 * the request type codes the rows and counts carry.
 */
using Models.Workflow.BasicData.Dto;
using Models.Workflow.AdministrativeRequests.Dto;
using Models.Workflow.AttendanceRequests.Dto;
using Models.Workflow.FinancialRequests.Dto;
using Models.Workflow.RecruitRequests.Dto;
using SharedKernel.Global.Dto;
using System;
using System.Collections.Generic;

namespace Models.Workflow
{
    /// <summary>The request types; the numbers the signature states switch on (the master-request types follow them).</summary>
    public enum EnumWFRequestTypes
    {
        Permission = 2, Overtime = 3, AirTicket = 4, Hiring = 5, FingerPrint = 6, Resignation = 7, Casual = 8, Loan = 9, Promotion = 10,
        /// <summary>
        /// Vacation is 11, the same number as WorkflowOptions.RequestType.CombinedVacation.
        /// </summary>
        Vacation = 11, Penalty = 13, Recruitment = 14, Disclaimer = 17, ChangeDayOff = 18, OvertimeFinalSignature = 20, CompensationDayOf = 21,
        /// <summary>
        /// Members from ChangeEmployeeData onward have no explicit value, so they count up from 22:
        /// ChangeEmployeeData is 23, General 24, and so on up to RenewContract at 36. Inserting a
        /// member among them shifts every later value.
        /// </summary>
        CompensationDayOfFinalSignature = 22, ChangeEmployeeData, General, IntroductionLetter, MedicalInsuranceAddFamily, MedicalInsuranceRequest,
        Residence, Vehicle, Bonus, FinancialPaymentHr, FinancialPayment, BudgetedPosition, Transfer, MedicalInsuranceSocial, RenewContract
    }

    public class WorkFlowNotificationDto
    {
        /// <summary>
        /// Starts as an empty list, so entries can be added without a null check.
        /// </summary>
        public List<WorkFlowRequestTypeNotificationDto> WorkFlowRequestTypesList { get; set; } = new List<WorkFlowRequestTypeNotificationDto>();
    }

    public class WorkFlowRequestTypeNotificationDto
    {
        public int RequestTypeId { get; set; }
        public string RequestTypeName { get; set; }
        public int RequestTypeCount { get; set; }
        /// <summary>
        /// Action, controller and area name where the count for a request type links to.
        /// </summary>
        public string NotifSignCountAction { get; set; }
        public string NotifSignCountController { get; set; }
        public string NotifSignCountArea { get; set; }
    }

    public partial class WfRequestTypeDto
    {
        /// <summary>
        /// Partial: these members join any other declaration of WfRequestTypeDto in the same
        /// assembly.
        /// </summary>
        public bool? IsMasterRequest { get; set; }
        public string NotifSignCountAction { get; set; }
        public string NotifSignCountController { get; set; }
        public string NotifSignCountArea { get; set; }
    }

    /// <summary>A signature of a request as the signature states show it.</summary>
    public class RequestSignatureDto
    {
        public string UserName { get; set; }
        public string PositionName { get; set; }
        public string EmployeeName { get; set; }
        public DateTime? SignatureDate { get; set; }
        public string SignatureDateHijri { get; set; }
        public string SignatureTime { get; set; }
        public string SignatureComment { get; set; }
        public string SignatureCommentInverse { get; set; }
        /// <summary>
        /// The status label; CommonRequestSignatureStateDto names the same idea RequestStatusName.
        /// </summary>
        public string ApprovalName { get; set; }
        public int RequestStatusId { get; set; }
        public string ImagePath { get; set; }
        public int StepNumber { get; set; }
    }

    /// <summary>
    /// The same fields as RequestSignatureDto, except that RequestStatusName replaces ApprovalName
    /// and there is no StepNumber.
    /// </summary>
    public class CommonRequestSignatureStateDto
    {
        public string UserName { get; set; }
        public string PositionName { get; set; }
        public string EmployeeName { get; set; }
        public DateTime? SignatureDate { get; set; }
        public string SignatureDateHijri { get; set; }
        public string SignatureTime { get; set; }
        public string SignatureComment { get; set; }
        public string SignatureCommentInverse { get; set; }
        public string RequestStatusName { get; set; }
        public int RequestStatusId { get; set; }
        public string ImagePath { get; set; }
    }

    /// <summary>
    /// One slot per request form; a slot the caller does not fill stays null.
    /// </summary>
    public class RequestsAllCommonDto
    {
        public AirTicketRequestAllCommonDto AirTicketRequestAllCommonDto { get; set; }
        public ChangeEmployeeDataRequestAllCommonDto ChangeEmployeeDataRequestAllCommonDto { get; set; }
        public GeneralRequestAllCommonDto GeneralRequestAllCommonDto { get; set; }
        public IntroductionLetterRequestAllCommonDto IntroductionLetterRequestAllCommonDto { get; set; }
        public MedicalInsuranceRequestAllCommonDto MedicalInsuranceRequestAllCommonDto { get; set; }
        public OverTimeRequestAllCommonDto OverTimeRequestAllCommonDto { get; set; }
        public PenaltyRequestAllCommonDto PenaltyRequestAllCommonDto { get; set; }
        public ResidenceRequestAllCommonDto ResidenceRequestAllCommonDto { get; set; }
        public ResignationRequestAllCommonDto ResignationRequestAllCommonDto { get; set; }
        public VehicleRequestAllCommonDto VehicleRequestAllCommonDto { get; set; }
        public CombinedVacationRequestAllCommonDto CombinedVacationRequestAllCommonDto { get; set; }
        public CompensationRequestForADayOfRestAllCommonDto CompensationRequestForADayOfRestAllCommonDto { get; set; }
        public FingerPrintRequestAllCommonDto FingerPrintRequestAllCommonDto { get; set; }
        public PermissionRequestAllCommonDto PermissionRequestAllCommonDto { get; set; }
        public BonusRequestAllCommonDto BonusRequestAllCommonDto { get; set; }
        public FinancialPaymentHrRequestAllCommonDto FinancialPaymentHrRequestAllCommonDto { get; set; }
        public FinancialPaymentRequestAllCommonDto FinancialPaymentRequestAllCommonDto { get; set; }
        public LoanRequestAllCommonDto LoanRequestAllCommonDto { get; set; }
        public PromotionRequestAllCommonDto PromotionRequestAllCommonDto { get; set; }
        public NewEmployeesRequestAllCommonDto NewEmployeesRequestAllCommonDto { get; set; }
        public NewJobRequestAllCommonDto NewJobRequestAllCommonDto { get; set; }
        public TransferRequestAllCommonDto TransferRequestAllCommonDto { get; set; }
        public SocialCareRequestAllCommonDto SocialCareRequestAllCommonDto { get; set; }
        public RenewContractRequestAllCommonDto RenewContractRequestAllCommonDto { get; set; }
    }
}

namespace Models.Workflow.RecruitRequests.Dto
{
    public class NewJobRequestAllCommonDto
    {
        public List<LevelDto> LevelListDto { get; set; }
        public List<EmployeeGradesDto> EmployeeGradesListDto { get; set; }
        public List<GeneralTypeDto> GeneralTypeListDto { get; set; }
        public List<LookupDataStrDto> SectionListDto { get; set; }
        /// <summary>
        /// Holds GroupedConditions and not single conditions, so the form gets the conditions
        /// already split by category.
        /// </summary>
        public List<GroupedConditions> NewJobRequestConditionListDto { get; set; }
    }

    public class NewJobRequestConditionDto
    {
        /// <summary>
        /// Marks whether a condition is chosen for the request.
        /// </summary>
        public bool IsSelected { get; set; }
        public int ConditionCode { get; set; }
        public string ConditionName { get; set; }
        public int MasterRequestCode { get; set; }
        public int ConditionCategoryCode { get; set; }
        public string ConditionCategoryName { get; set; }
    }

    public class GroupedConditions
    {
        public int CategoryCode { get; set; }
        public string CategoryName { get; set; }
        public List<NewJobRequestConditionDto> Conditions { get; set; }
    }
}

namespace Models.Workflow.BasicData.Dto
{
    /// <summary>
    /// The byte ComeLateOrOutEarly is the code of each status.
    /// </summary>
    public class PermissionStatusDto { public byte ComeLateOrOutEarly { get; set; } public string Name { get; set; } public string Arabic_Name { get; set; } }
    public class AirlinesCompanyDto { public int AirlinesCompanyCode { get; set; } public string Name { get; set; } public string Arabic_Name { get; set; } }
}

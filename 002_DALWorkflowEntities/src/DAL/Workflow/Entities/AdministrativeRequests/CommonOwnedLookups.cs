/*
 * Adds lookup and child members to partial entity classes whose other parts sit beside the request
 * types that use them. The parts of ResignationReason, OverTimeType and ResidenceType here are
 * empty and contribute nothing. TypeResidencyFee and PositionCondition each gain a flag, and the
 * remaining classes carry their codes, names and amounts in this file.
 */
using DAL.Workflow.Entities.BasicData;
using DAL.Workflow.Entities.RecruitRequests;

// Rows of the administrative requests that the common look-ups read; their areas own the rest.
namespace DAL.Workflow.Entities.AdministrativeRequests
{
    public partial class ResignationReason
    {
    }

    public partial class OverTimeType
    {
    }

    public partial class ResidenceType
    {
    }

    public partial class TypeResidencyFee
    {
        /// <summary>
        /// Joins the code, names and Fee declared in the other part of TypeResidencyFee.
        /// </summary>
        public bool IsActive { get; set; }
    }

    public partial class MedicalInsuranceRequestStatus
    {
        public int MedicalInsuranceRequestStatusCode { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// The property keeps the Arabic_Name spelling, so EF Core's convention maps it to a column
        /// of that name.
        /// </summary>
        public string Arabic_Name { get; set; }
    }

    public partial class EmployeeDataType
    {
        public int EmployeeDataTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }

    /// <summary>The air tickets an employee has used up to a year and month.</summary>
    public partial class SaveAirTicket
    {
        public int SaveAirTicketId { get; set; }
        public int EmployeeCode { get; set; }
        public int PYear { get; set; }
        /// <summary>
        /// PYear and Period together give the year and month up to which TicketsCount counts.
        /// TicketsCount is a double, so fractional ticket counts can be stored.
        /// </summary>
        public byte Period { get; set; }
        public double TicketsCount { get; set; }
    }

    /// <summary>A position condition a promotion request holds.</summary>
    public partial class PromotionRequestCondition
    {
        public int PromotionRequestConditionCode { get; set; }
        public int PromotionRequestCode { get; set; }
        public int PositionConditionCode { get; set; }
        /// <summary>
        /// Navigation to the PositionCondition that PositionConditionCode names; references must
        /// use the property name spelled as shown.
        /// </summary>
        public virtual PositionCondition PositionConditionCodeNavgation { get; set; }
    }

    /// <summary>A salary item of a promotion request, before and after.</summary>
    public partial class PromotionRequestSalaryDetail
    {
        public int PromotionRequestSalaryDetailCode { get; set; }
        public int PromotionRequestCode { get; set; }
        public int BandCode { get; set; }
        public decimal OldAmount { get; set; }
        public decimal NewAmount { get; set; }
        public virtual Basis BasisCodeNavigation { get; set; }
    }
}

namespace DAL.Workflow.Entities.FinancialRequests
{
    /// <summary>A financial payment type; RelatedTo 1 is HR's, 2 finance's (LookupResources.GetFinancialPaymentTypeRelatedLookup).</summary>
    public partial class FinancialPaymentType
    {
        public int FinancialPaymentTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        /// <summary>
        /// Nullable, so a payment type may carry no RelatedTo value at all.
        /// </summary>
        public int? RelatedTo { get; set; }
    }

    public partial class SocialCareType
    {
        public int SocialCareTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        /// <summary>
        /// Both are nullable: a social care type may have neither a band nor a number to calculate
        /// with.
        /// </summary>
        public int? BandCode { get; set; }
        public double? CalculateNumber { get; set; }
    }
}

namespace DAL.Workflow.Entities.RecruitRequests
{
    public partial class PositionCondition
    {
        /// <summary>
        /// Flag added to the PositionCondition that is declared with the recruit request types.
        /// </summary>
        public bool IsMandatory { get; set; }
    }
}

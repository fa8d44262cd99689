/*
 * Bundles of lookup lists that each financial request form loads, and the per-part settings of a
 * split loan. A loan form gets its loan types, months and closing year in one object. The two
 * payment forms get types and cost centres in identical shapes.
 */
using Models.Workflow.BasicData.Dto;
using System.Collections.Generic;

namespace Models.Workflow.FinancialRequests.Dto
{
    public class LoanRequestAllCommonDto
    {
        public List<LoanTypeDto> LoanTypeListDto { get; set; }
        public List<LookupDto> MonthsListDto { get; set; }
        /// <summary>
        /// The closing year is sent together with the month list, so the form has both in one
        /// object.
        /// </summary>
        public int ClosingYear { get; set; }
    }

    /// <summary>A part of a split loan: its share, and its instalments from a year and period.</summary>
    public class LoanRequestSplitDetailDto
    {
        /// <summary>
        /// The share of the loan for this part, with the part's instalment settings beside it.
        /// </summary>
        public double LoanPercentage { get; set; }
        public int CalculateNumber { get; set; }
        public bool IsInstallment { get; set; }
        public int MaxInstallmentsCount { get; set; }
        /// <summary>
        /// The chosen instalment count, beside MaxInstallmentsCount.
        /// </summary>
        public int InstallmentsCount { get; set; }
        /// <summary>
        /// Non-nullable ints, unlike BudgetDto's int? PYear and byte? Period.
        /// </summary>
        public int PYear { get; set; }
        public int Period { get; set; }
    }

    public class RenewContractRequestAllCommonDto
    {
        public List<ContractDto> Contracts { get; set; }
    }

    public class SocialCareRequestAllCommonDto
    {
        public List<SocialCareTypeCommonDto> SocialCareListDto { get; set; }
    }

    public class SocialCareTypeCommonDto
    {
        public int SocialCareTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public int? BandCode { get; set; }
        /// <summary>
        /// Nullable double, so a type can carry no figure.
        /// </summary>
        public double? CalculateNumber { get; set; }
    }

    public class BonusRequestAllCommonDto
    {
        public List<BonusTypeDto> BonusTypeDto { get; set; }
    }

    public class FinancialPaymentTypeDto
    {
        public int FinancialPaymentTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }

    /// <summary>
    /// Same fields as CostCenterDto, but implementing INamedDto so that NamedDtoValidator can check
    /// it.
    /// </summary>
    public class WfCostCenterDto : INamedDto
    {
        public string CostCenter1 { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }

    public class FoundationDto
    {
        public int FoundationCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }

    public class FinancialPaymentHrRequestAllCommonDto
    {
        public List<FinancialPaymentTypeDto> FinancialPaymentTypeDto { get; set; }
        public List<WfCostCenterDto> CostCenterDto { get; set; }
    }

    /// <summary>
    /// Same members as FinancialPaymentHrRequestAllCommonDto.
    /// </summary>
    public class FinancialPaymentRequestAllCommonDto
    {
        public List<FinancialPaymentTypeDto> FinancialPaymentTypeDto { get; set; }
        public List<WfCostCenterDto> CostCenterDto { get; set; }
    }
}

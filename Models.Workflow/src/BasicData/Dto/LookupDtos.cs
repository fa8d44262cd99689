/*
 * DTOs for the lookups that the basic data screens edit, with one validator for each. Every DTO
 * implements INamedDto, and all except GeneralRequestTypeDto also extend BaseDto to carry the
 * audit stamp. None of the validators adds a rule, so each checks only what NamedDtoValidator
 * checks for names.
 */
using System.Collections.Generic;

namespace Models.Workflow.BasicData.Dto
{
    public class letterTypeDto : BaseDto, INamedDto
    {
        public int LetterTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }

    public class LetterAuthorityDto : BaseDto, INamedDto
    {
        public int LetterAuthorityCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }

    public class GeneralRequestTypeDto : INamedDto
    {
        public byte GeneralRequestTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public bool IsActive { get; set; }
        /// <summary>
        /// Nullable, so a general request type may have no track.
        /// </summary>
        public int? TrackCode { get; set; }
    }

    public class KeepingTypeDto : BaseDto, INamedDto
    {
        public int KeepingTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }

    public class LoanTypeDto : BaseDto, INamedDto
    {
        public int LoanTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public int? LoanCategoryCode { get; set; }
        public bool IsSplitLoan { get; set; }
        /// <summary>
        /// The detail rows and split rows of a loan type, which are null until they are loaded.
        /// </summary>
        public List<LoanTypeDetialsDto> LoanTypeDetialsNavigation { get; set; }
        public List<LoanTypeSplitDto> LoanTypeSplitNavigation { get; set; }
    }

    public class LoanTypeDetialsDto
    {
        public int LoanTypeDetialCode { get; set; }
        public bool CanEditLoanDate { get; set; }
        public bool DisplayMonthToStartLoanDeduct { get; set; }
        public bool HasGuarantor { get; set; }
    }

    public class LoanTypeSplitDto
    {
        public int LoanTypeSplitCode { get; set; }
        /// <summary>
        /// A double share of the loan; LoanRequestSplitDetailDto holds the same member for a
        /// request.
        /// </summary>
        public double LoanPercentage { get; set; }
        public int CalculateNumber { get; set; }
        public bool IsInstallment { get; set; }
        /// <summary>
        /// The upper bound that LoanRequestSplitDetailDto.InstallmentsCount sits beside.
        /// </summary>
        public int MaxInstallmentsCount { get; set; }
    }

    /// <summary>
    /// Has an empty body, so only the rules inherited from NamedDtoValidator apply.
    /// </summary>
    public class LetterTypeValidator : NamedDtoValidator<letterTypeDto>
    {
    }

    public class LetterAuthorityValidator : NamedDtoValidator<LetterAuthorityDto>
    {
    }

    /// <summary>
    /// GeneralRequestTypeDto has no BaseDto, so this validator sees no audit stamp.
    /// </summary>
    public class GeneralRequestTypeValidator : NamedDtoValidator<GeneralRequestTypeDto>
    {
    }

    public class KeepingTypeDTOValidator : NamedDtoValidator<KeepingTypeDto>
    {
    }

    public class LoanTypeValidator : NamedDtoValidator<LoanTypeDto>
    {
    }
}

/*
 * Save and output forms of a residence request, with the search, print and fee types that go with
 * them. The save type adds no members to WfMasterRequestDto. Its validator requires the date and
 * the navigation object, and it checks the residence type only when that object is present. The
 * output type adds only display names.
 */
using FluentValidation;
using System;

namespace Models.Workflow.AdministrativeRequests.Dto
{
    public class WfResidenceRequestSaveDto : WfMasterRequestDto { }

    public class WfResidenceRequestSaveValidator : AbstractValidator<WfResidenceRequestSaveDto>
    {
        public WfResidenceRequestSaveValidator()
        {
            RuleFor(p => p.RequestDate).NotNull();
            RuleFor(p => p.ResidenceRequestNavigations).NotNull();
            // ResidenceTypeCode must be at least 1. The When clause skips this rule for a null
            // navigation object, which the NotNull rule above reports.
            RuleFor(p => p.ResidenceRequestNavigations.ResidenceTypeCode).GreaterThan(0).When(p => p.ResidenceRequestNavigations != null);
        }
    }

    /// <summary>A residence request with the names of its residence and fee types.</summary>
    public class WfResidenceRequestOutPutDto : WfMasterRequestDto
    {
        public string ResidenceTypeName { get; set; }
        public string TypeResidencyFeeName { get; set; }
    }

    /// <summary>Employees of a division (section) who have a track for a residence type.</summary>
    public class SearchEmployeeResidenceDto
    {
        public string DivisionCode { get; set; }
        public int ResidenceTypeCode { get; set; }
    }

    /// <summary>What the printed residence request shows.</summary>
    public class ResidenceTypesAndRequestPrintDto
    {
        public int MasterRequestNo { get; set; }
        public DateTime? RequestDate { get; set; }
        public int? EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public string ResidenceTypeName { get; set; }
        /// <summary>
        /// Nullable here, while both fee types below hold a non-nullable decimal Fee.
        /// </summary>
        public decimal? Fee { get; set; }
        public string PaymentNo { get; set; }
    }


    public class TypeResidencyFeeDto
    {
        public int TypeResidencyFeeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public decimal Fee { get; set; }
    }

    public class ResidencyFeesNationalityDto
    {
        /// <summary>
        /// A fee per country code.
        /// </summary>
        public int CountryCode { get; set; }
        public decimal Fee { get; set; }
    }
}

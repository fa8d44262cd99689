/*
 * Carries the data a request form loads when it opens. Each *AllCommonDto bundles the lookup lists
 * and settings of one form: residence, medical insurance, transfer, promotion, air ticket,
 * penalty, card, general, vehicle, resignation, introduction letter or change of employee data.
 * The small types are the rows of those lists. None of the types holds logic. Every list property
 * starts null rather than empty, so check it before iterating, and every bool starts false unless
 * set.
 */
using Models.Workflow.BasicData.Dto;
using SharedKernel.Global.Dto;
using System;
using System.Collections.Generic;

namespace Models.Workflow.AdministrativeRequests.Dto
{
    /// <summary>The form bundles: every list a request form offers, with its flags.</summary>
    public class ResidenceRequestAllCommonDto
    {
        public List<ResidenceTypeDto> ResidenceTypeListDto { get; set; }
        public List<DivisionDto> DivisionListDto { get; set; }
        public List<HRStatusDto> HRStatusDto { get; set; }
        public List<TypeResidencyFeesDto> TypeResidencyFeesDto { get; set; }
    }

    public class ResidenceTypeDto
    {
        /// <summary>
        /// Has the same code, Name and Arabic_Name shape as the other small lookup types here; only
        /// the name of the code property differs.
        /// </summary>
        public int ResidenceTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }

    public class TypeResidencyFeesDto
    {
        public int TypeResidencyFeeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }

    public class MedicalInsuranceRequestStatusDto
    {
        public int MedicalInsuranceRequestStatusCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }

    public class MedicalInsuranceRequestAllCommonDto
    {
        public List<RelativeTypeDto> RelativeTypeDto { get; set; }
        public List<MedicalInsuranceRequestStatusDto> MedicalInsuranceRequestStatusDto { get; set; }
    }

    /// <summary>The transfer form: the lists, and the employee's current (old) placement.</summary>
    public class TransferRequestAllCommonDto
    {
        public List<EmployeeLookupDto> EmployeeLookupListDto { get; set; }
        public List<PromotionRequestConditionDto> PromotionRequestConditionListDto { get; set; }
        public List<LocationDto> LocationListDto { get; set; }
        public List<DivisionDto> DivisionListDto { get; set; }
        public List<DepartmentDto> DepartmentListDto { get; set; }
        public List<SectionDto> SectionListDto { get; set; }
        public List<PositionDto> PositionListDto { get; set; }
        public List<LevelDto> LevelListDto { get; set; }
        public List<CostCenterDto> CostCenterListDto { get; set; }
        public List<GeneralTypeDto> GeneralTypeListDto { get; set; }
        public List<PromotionReasonDto> PromotionReasonListDto { get; set; }
        /// <summary>
        /// The old position, department, section and division codes are strings, while
        /// OldLevelCode, OldLocationCode and OldGeneralTypeCode are nullable bytes, so compare each
        /// code in its own type.
        /// </summary>
        public string OldPositionCode { get; set; }
        public string OldPositionName { get; set; }
        public string OldDepartmentCode { get; set; }
        public string OldDepartmenName { get; set; }
        public string OldSectionCode { get; set; }
        public string OldSectionName { get; set; }
        public string OldDivisionCode { get; set; }
        public string OldDivisionName { get; set; }
        /// <summary>
        /// Paired with OldCostCenterName, the way each Old*Code is paired with its Old*Name.
        /// </summary>
        public string OldCostCenter { get; set; }
        public string OldCostCenterName { get; set; }
        /// <summary>
        /// Null means no value; a byte holds only codes from 0 to 255.
        /// </summary>
        public byte? OldLevelCode { get; set; }
        public string OldLevelName { get; set; }
        public byte? OldLocationCode { get; set; }
        public string OldLocationName { get; set; }
        public byte? OldGeneralTypeCode { get; set; }
        public string OldGeneralTypeName { get; set; }
    }

    public class PromotionRequestAllCommonDto
    {
        public List<LocationDto> LocationListDto { get; set; }
        public List<SectionDto> SectionListDto { get; set; }
        public List<LevelDto> LevelListDto { get; set; }
        public List<PositionDto> PositionListDto { get; set; }
        public List<CostCenterDto> CostCenterListDto { get; set; }
        public List<PromotionReasonDto> PromotionReasonListDto { get; set; }
        /// <summary>
        /// Named after its element type, unlike the *ListDto names above; its rows carry IsSelected
        /// for this request.
        /// </summary>
        public List<PromotionRequestConditionDto> PromotionRequestConditionDto { get; set; }
        public List<PromotionPenaltyCategoryDto> PromotionPenaltyCategoryDto { get; set; }
        /// <summary>
        /// SalaryItemDetailDto and SalaryItemDto share only the BandCode field, so detail rows and
        /// value rows are matched through it.
        /// </summary>
        public List<SalaryItemDetailDto> SalaryItemDetailDto { get; set; }
        public List<SalaryItemDto> SalaryItemDto { get; set; }
        public bool ShowConfirmedApproval { get; set; }
    }

    /// <summary>A condition of a position; selected when the promotion request holds it.</summary>
    public class PromotionRequestConditionDto
    {
        public bool IsSelected { get; set; }
        public int PositionConditionCode { get; set; }
        public string ConditionName { get; set; }
        /// <summary>
        /// Independent of IsSelected, so a mandatory condition can still arrive unselected.
        /// </summary>
        public bool IsMandatory { get; set; }
        public int PromotionRequestCode { get; set; }
        /// <summary>
        /// Each row carries its own category code and name, so rows can be grouped by category
        /// without a separate list.
        /// </summary>
        public int ConditionCategoryCode { get; set; }
        public string ConditionCategoryName { get; set; }
    }

    public class PromotionPenaltyCategoryDto
    {
        public int PenaltyCategoryCode { get; set; }
        public string PenaltyCategoryName { get; set; }
        public int PenaltiesCount { get; set; }
    }

    public class SalaryItemDetailDto
    {
        public int BandCode { get; set; }
        public string BandNameAr { get; set; }
        public string BandNameEn { get; set; }
        public bool IsEffect { get; set; }
        /// <summary>
        /// Nullable, so it has three states; null is distinct from false and must be handled on its
        /// own.
        /// </summary>
        public bool? OutofTotal { get; set; }
    }

    /// <summary>A salary item's value before and after a promotion.</summary>
    public class SalaryItemDto
    {
        public int BandCode { get; set; }
        /// <summary>
        /// Doubles rather than decimals, so sums of item values can carry binary rounding: 0.1 +
        /// 0.2 gives 0.30000000000000004.
        /// </summary>
        public double ItemValue { get; set; }
        public double NewItemValue { get; set; }
        public string ItemName { get; set; }
        /// <summary>
        /// Holds a color as plain text; the type does not check its form.
        /// </summary>
        public string StatusColor { get; set; }
        public double EffectAmountValue { get; set; }
    }

    public class AirTicketRequestAllCommonDto
    {
        public List<AirTicketConditionDto> AirTicketConditionDto { get; set; }
        public List<AirlineDto> AirlineDto { get; set; }
        /// <summary>
        /// Nullable, so null stands apart from every airline code, 0 included.
        /// </summary>
        public int? EmployeeAirlineCode { get; set; }
        /// <summary>
        /// Reuses the SaveAirTicketDto shape to hold the employee's consumed tickets.
        /// </summary>
        public SaveAirTicketDto ConsumedAirTicketRequest { get; set; }
    }

    /// <summary>The air tickets an employee has used up to a month.</summary>
    public class SaveAirTicketDto
    {
        public int EmployeeCode { get; set; }
        public int PYear { get; set; }
        /// <summary>
        /// A byte, so a Period above 255 cannot be held.
        /// </summary>
        public byte Period { get; set; }
        /// <summary>
        /// A double, so fractional counts such as 1.5 tickets fit.
        /// </summary>
        public double TicketsCount { get; set; }
    }

    public class PenaltyRequestAllCommonDto
    {
        public List<PenaltiesListDto> PenaltiesListDto { get; set; }
    }

    /// <summary>The overtime settings (ConfigParameters) the overtime forms and checks read.</summary>
    public class OverTimeRequestConfigParameter
    {
        /// <summary>
        /// The minimum is a whole number of hours while the maximum is a double, so a range of 1 to
        /// 2.5 hours fits but a minimum of 0.5 does not.
        /// </summary>
        public int WFMinOverTimeHoursCount { get; set; }
        public double WFMaxOverTimeHoursCount { get; set; }
        public int WFStartPeriodTransaction { get; set; }
        public int WFMethodOFCalculateOvertime { get; set; }
        public bool WFChangeOvertimeTrack { get; set; }
        public double WFOverTimeHoursCountForChangeTrack { get; set; }
        public bool WFCanShowCost { get; set; }
        public bool WFDependsOnTheMonthOfClosure { get; set; }
        public bool WFRequstOverTimeBeforeToday { get; set; }
        public bool WFDisplayOverTimeRequestToDate { get; set; }
        public double WFOverTimeNumberShiftHours { get; set; }
        /// <summary>
        /// Like every bool in this class, it starts false when the source sets no value.
        /// </summary>
        public bool NotAcceptOverTimeInDayOff { get; set; }
        public bool NotAcceptOverTimeInHoliday { get; set; }
        public bool WFOvertimeFinalFromTimeAttandanceOnly { get; set; }
    }

    public class MaintenanceTypeDto
    {
        public int MaintenanceTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }

    public class CardRequestAllCommonDto
    {
        public bool WFEmployeeEmailIsNotEditable { get; set; }
        public List<LookupDto> LookupDtoListDto { get; set; }
        /// <summary>
        /// Quantities arrive as LookupDto rows, the same type as LookupDtoListDto, so only the
        /// property name tells the two lists apart.
        /// </summary>
        public List<LookupDto> QuantityListDto { get; set; }
    }

    public class GeneralRequestAllCommonDto
    {
        public List<GeneralRequestTypeDto> GeneralTypeListDto { get; set; }
    }

    public class VehicleRequestAllCommonDto
    {
        public List<DirectionDto> directionDto { get; set; }
        public List<VehicleTypeDto> VehicleTypeDto { get; set; }
    }

    public class DirectionDto
    {
        public int DirectionCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }

    public class VehicleTypeDto
    {
        public int VehicleTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }

    public class ResignationReasonDto
    {
        public int ResignationReasonCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }

    public class ResignationRequestAllCommonDto
    {
        public List<ResignationReasonDto> ResignationReasonListDto { get; set; }
        /// <summary>
        /// A single balance object rather than a list, unlike the other members of this class.
        /// </summary>
        public VacationBalanceDto VacationBalanceDto { get; set; }
        public bool IsThereDisclaimerRequest { get; set; }
    }

    /// <summary>An employee's annual, day-off and holiday balances, in days.</summary>
    public class VacationBalanceDto
    {
        /// <summary>
        /// Doubles, so half days fit, for example an annual balance of 12.5.
        /// </summary>
        public double AnnualBalance { get; set; }
        public double DayoffBalance { get; set; }
        public double HolidayBalance { get; set; }
    }

    public class IntroductionLetterRequestAllCommonDto
    {
        public List<LetterAuthorityDto> letterAuthorityDto { get; set; }
        public List<letterTypeDto> letterTypeListDto { get; set; }
    }

    /// <summary>The change-of-data form: the employees' current data and the lists it offers.</summary>
    public class ChangeEmployeeDataRequestAllCommonDto
    {
        public List<EmployeeRequestDataDto> EmployeeOldDataDto { get; set; }
        public List<EmployeeDataTypeDto> EmployeeDataTypeListDto { get; set; }
        public List<BankDto> BankListDto { get; set; }
        public List<MaritalStatusDto> MaritalStatusListDto { get; set; }
    }

    public class EmployeeRequestDataDto
    {
        public int EmployeeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public DateTime? BirthDate { get; set; }
        /// <summary>
        /// BankCode and MaritalCode are nullable bytes that match the byte codes of BankDto and
        /// MaritalStatusDto: a value of 3 selects the row whose code is 3, and null selects none.
        /// </summary>
        public byte? BankCode { get; set; }
        public string BankAccountNumber { get; set; }
        public string ArabicFullAddress { get; set; }
        public string EngFullAddress { get; set; }
        public string EMail { get; set; }
        /// <summary>
        /// Mobile and ExtensionNumber are strings, so leading zeros such as those in 0501 are kept.
        /// </summary>
        public string Mobile { get; set; }
        public byte? MaritalCode { get; set; }
        public string ExtensionNumber { get; set; }
    }

    /// <summary>A kind of employee data a change request may change.</summary>
    public class EmployeeDataTypeDto
    {
        public int EmployeeDataTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }

    public class BankDto
    {
        /// <summary>
        /// A byte code, so at most 256 banks can be told apart.
        /// </summary>
        public byte BankCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }

    public class MaritalStatusDto
    {
        public byte MaritalCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}

namespace Models.Workflow.AdministrativeRequests.Dto
{
    /// <summary>A card quantity one may order (WF_CardQuantity).</summary>
    public class CardNoModel
    {
        /// <summary>
        /// Whole numbers only; the type sets no lower or upper bound.
        /// </summary>
        public int Quantity { get; set; }
    }
}

/*
 * Maps the tables behind the common form look-ups and several request detail tables, among them
 * banks, salary bands and items, penalties, airlines, grades, promotions, conditions and
 * compensation allowances. Most overloads set only a table name and key; the rest add foreign keys
 * linking a promotion condition to its position condition, a position condition to its condition,
 * a condition to its category, and an allowance type to its factor type and levels. OverTimeType
 * is also configured in OverTimeConfig and Condition in RecruitConfig; every overload for one type
 * acts on the same entity, so their settings combine.
 */
using DAL.Workflow.Entities.AdministrativeRequests;
using DAL.Workflow.Entities.BasicData;
using DAL.Workflow.Entities.FinancialRequests;
using DAL.Workflow.Entities.RecruitRequests;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Location = DAL.Workflow.Entities.BasicData.Location;

namespace DAL.Workflow.Configurations
{
    /// <summary>The tables the common form look-ups read.</summary>
    public class CommonFormConfig : IEntityTypeConfiguration<Bank>, IEntityTypeConfiguration<MaritalStatus>, IEntityTypeConfiguration<PromotionReason>,
        IEntityTypeConfiguration<Location>, IEntityTypeConfiguration<Basis>, IEntityTypeConfiguration<EmployeeSalaryItem>, IEntityTypeConfiguration<PenaltyType>,
        IEntityTypeConfiguration<EmployeePenalty>, IEntityTypeConfiguration<PenaltyCategories>, IEntityTypeConfiguration<FactorType>, IEntityTypeConfiguration<MaintenanceType>,
        IEntityTypeConfiguration<Direction>, IEntityTypeConfiguration<VehicleType>, IEntityTypeConfiguration<RelativeType>, IEntityTypeConfiguration<Airline>,
        IEntityTypeConfiguration<EmployeeAirline>, IEntityTypeConfiguration<SecurityPrivilege>, IEntityTypeConfiguration<JobType>, IEntityTypeConfiguration<EmployeeGrade>,
        IEntityTypeConfiguration<LabelsName>, IEntityTypeConfiguration<EmployeeVacationDue>, IEntityTypeConfiguration<PositionSalaryBudget>,
        IEntityTypeConfiguration<EmailNotificationLog>, IEntityTypeConfiguration<ResignationReason>, IEntityTypeConfiguration<OverTimeType>,
        IEntityTypeConfiguration<MedicalInsuranceRequestStatus>,
        IEntityTypeConfiguration<EmployeeDataType>, IEntityTypeConfiguration<SaveAirTicket>, IEntityTypeConfiguration<PromotionRequestCondition>,
        IEntityTypeConfiguration<PromotionRequestSalaryDetail>, IEntityTypeConfiguration<FinancialPaymentType>, IEntityTypeConfiguration<SocialCareType>,
        IEntityTypeConfiguration<PositionCondition>, IEntityTypeConfiguration<Condition>, IEntityTypeConfiguration<ConditionCategory>,
        IEntityTypeConfiguration<CompensationAllowanceType>, IEntityTypeConfiguration<CompensationAllowanceLevels>, IEntityTypeConfiguration<Entities.Currency>
    {
        // Table names are explicit and often plural, so Bank maps to Banks rather than to a name
        // taken from a DbSet.
        public void Configure(EntityTypeBuilder<Bank> b) => b.ToTable("Banks").HasKey(p => p.BankCode);
        public void Configure(EntityTypeBuilder<MaritalStatus> b) => b.ToTable("MaritalStatus").HasKey(p => p.MaritalCode);
        public void Configure(EntityTypeBuilder<PromotionReason> b) => b.ToTable("PromotionReasons").HasKey(p => p.PromotionReasonCode);
        // Location is the BasicData type, fixed by the alias at the top of the file.
        public void Configure(EntityTypeBuilder<Location> b) => b.ToTable("Locations").HasKey(p => p.LocationCode);
        public void Configure(EntityTypeBuilder<Basis> b) => b.ToTable("Basis").HasKey(p => p.BandCode);
        // Composite key: one salary item per employee and band code.
        public void Configure(EntityTypeBuilder<EmployeeSalaryItem> b) => b.ToTable("EmployeeSalaryItems").HasKey(p => new { p.EmployeeCode, p.BandCode });
        public void Configure(EntityTypeBuilder<PenaltyType> b) => b.ToTable("PenaltyTypes").HasKey(p => p.PenaltyCode);
        public void Configure(EntityTypeBuilder<EmployeePenalty> b) => b.ToTable("EmployeePenalties").HasKey(p => p.EmployeePenaltyId);
        public void Configure(EntityTypeBuilder<PenaltyCategories> b) => b.ToTable("PenaltyCategories").HasKey(p => p.PenaltyCategoryCode);
        public void Configure(EntityTypeBuilder<FactorType> b) => b.ToTable("FactorTypes").HasKey(p => p.FactorTypeCode);
        public void Configure(EntityTypeBuilder<MaintenanceType> b) => b.ToTable("MaintenanceTypes").HasKey(p => p.MaintenanceTypeCode);
        public void Configure(EntityTypeBuilder<Direction> b) => b.ToTable("Directions").HasKey(p => p.DirectionCode);
        public void Configure(EntityTypeBuilder<VehicleType> b) => b.ToTable("VehicleTypes").HasKey(p => p.VehicleTypeCode);
        public void Configure(EntityTypeBuilder<RelativeType> b) => b.ToTable("RelativeTypes").HasKey(p => p.RelativeTypeCode);
        public void Configure(EntityTypeBuilder<Airline> b) => b.ToTable("Airlines").HasKey(p => p.AirlineCode);
        // Keyed by EmployeeCode alone, so EF treats the table as holding at most one airline row
        // per employee.
        public void Configure(EntityTypeBuilder<EmployeeAirline> b) => b.ToTable("EmployeeAirlines").HasKey(p => p.EmployeeCode);
        public void Configure(EntityTypeBuilder<SecurityPrivilege> b) => b.ToTable("SecurityPrivilege").HasKey(p => p.PrivilegeCode);
        public void Configure(EntityTypeBuilder<JobType> b) => b.ToTable("JobTypes").HasKey(p => p.JobTypeCode);
        public void Configure(EntityTypeBuilder<EmployeeGrade> b) => b.ToTable("EmployeeGrades").HasKey(p => p.EmployeeGradeCode);
        public void Configure(EntityTypeBuilder<LabelsName> b) => b.ToTable("LabelsName").HasKey(p => p.LabelCode);
        // One vacation-due row per employee and year; Find takes (EmployeeCode, Year).
        public void Configure(EntityTypeBuilder<EmployeeVacationDue> b) => b.ToTable("EmployeeVacationDue").HasKey(p => new { p.EmployeeCode, p.Year });
        // One salary budget row per position.
        public void Configure(EntityTypeBuilder<PositionSalaryBudget> b) => b.ToTable("PositionSalaryBudget").HasKey(p => p.PositionCode);
        public void Configure(EntityTypeBuilder<EmailNotificationLog> b) => b.ToTable("EmailNotificationLog").HasKey(p => p.EmailNotificationLogId);
        public void Configure(EntityTypeBuilder<ResignationReason> b) => b.ToTable("ResignationReasons").HasKey(p => p.ResignationReasonCode);
        // OverTimeConfig sets the same key for this type; this overload adds the OverTimeTypes
        // table name. A key changed in only one of them leaves the result to whichever overload is
        // applied last.
        public void Configure(EntityTypeBuilder<OverTimeType> b) => b.ToTable("OverTimeTypes").HasKey(p => p.OverTimeTypeCode);
        public void Configure(EntityTypeBuilder<MedicalInsuranceRequestStatus> b) => b.ToTable("MedicalInsuranceRequestStatus").HasKey(p => p.MedicalInsuranceRequestStatusCode);
        public void Configure(EntityTypeBuilder<EmployeeDataType> b) => b.ToTable("EmployeeDataTypes").HasKey(p => p.EmployeeDataTypeCode);
        // Its table carries the WF_ prefix used by request tables, unlike the lookup tables around
        // it.
        public void Configure(EntityTypeBuilder<SaveAirTicket> b) => b.ToTable("WF_SaveAirTicket").HasKey(p => p.SaveAirTicketId);

        public void Configure(EntityTypeBuilder<PromotionRequestCondition> b)
        {
            b.ToTable("WF_PromotionRequestCondition").HasKey(p => p.PromotionRequestConditionCode);
            // PositionConditionCode is the foreign key to the position condition; WithMany() gives
            // the other side no collection back.
            b.HasOne(p => p.PositionConditionCodeNavgation).WithMany().HasForeignKey(p => p.PositionConditionCode);
        }

        public void Configure(EntityTypeBuilder<PromotionRequestSalaryDetail> b)
        {
            b.ToTable("WF_PromotionRequestSalaryDetail").HasKey(p => p.PromotionRequestSalaryDetailCode);
            // The foreign key is BandCode, though the navigation is called BasisCodeNavigation.
            b.HasOne(p => p.BasisCodeNavigation).WithMany().HasForeignKey(p => p.BandCode);
        }

        public void Configure(EntityTypeBuilder<FinancialPaymentType> b) => b.ToTable("FinancialPaymentTypes").HasKey(p => p.FinancialPaymentTypeCode);
        public void Configure(EntityTypeBuilder<SocialCareType> b) => b.ToTable("SocialCareTypes").HasKey(p => p.SocialCareTypeCode);

        public void Configure(EntityTypeBuilder<PositionCondition> b)
        {
            b.ToTable("PositionConditions").HasKey(p => p.PositionConditionCode);
            // PositionCondition.ConditionCodeNavigation and Condition.PositionConditionNavgation
            // describe one relationship over ConditionCode, so when both sides are tracked,
            // loading one fills in the other.
            b.HasOne(p => p.ConditionCodeNavigation).WithMany(p => p.PositionConditionNavgation).HasForeignKey(p => p.ConditionCode);
        }

        public void Configure(EntityTypeBuilder<Condition> b)
        {
            b.ToTable("Conditions").HasKey(p => p.ConditionCode);
            // The foreign key property is ConditioncategoryCode, with a lower-case c, while the
            // key of ConditionCategory is ConditionCategoryCode.
            b.HasOne(p => p.ConditionCategoryCodeNavgation).WithMany().HasForeignKey(p => p.ConditioncategoryCode);
        }

        public void Configure(EntityTypeBuilder<ConditionCategory> b) => b.ToTable("ConditionCategories").HasKey(p => p.ConditionCategoryCode);

        public void Configure(EntityTypeBuilder<CompensationAllowanceType> b)
        {
            b.ToTable("CompensationAllowanceTypes").HasKey(p => p.CompensationAllowanceTypeCode);
            // An allowance type points to its factor type through FactorTypeCode, with no
            // collection on the factor side.
            b.HasOne(p => p.FactorTypeCodeNavigation).WithMany().HasForeignKey(p => p.FactorTypeCode);
            // Level rows carry CompensationAllowanceTypeCode and point back through
            // CompensationAllowanceTypeCodeNavigation, so including CompensationAllowanceLevels
            // returns a type's levels.
            b.HasMany(p => p.CompensationAllowanceLevels).WithOne(p => p.CompensationAllowanceTypeCodeNavigation).HasForeignKey(p => p.CompensationAllowanceTypeCode);
            // This collection stays unmapped, so EF never loads or saves it from an allowance
            // type.
            b.Ignore(p => p.CompensationRequestForADayOfRests);
        }

        public void Configure(EntityTypeBuilder<CompensationAllowanceLevels> b)
        {
            b.ToTable("CompensationAllowanceLevels").HasKey(p => p.CompensationAllowanceLevelCode);
            // Each level row refers to its level through LevelCode.
            b.HasOne(p => p.LevelCodeNavigation).WithMany().HasForeignKey(p => p.LevelCode);
        }

        // Entities.Currency resolves to DAL.Workflow.Entities.Currency from this namespace.
        public void Configure(EntityTypeBuilder<Entities.Currency> b) => b.ToTable("Currency").HasKey(p => p.CurrencyCode);
    }
}

/*
 * Maps the resignation, disclaimer, vacation and request-status entities for EF Core, with their
 * keys and their many-to-one links to employees, security users and statuses. Only WfRequestStatus
 * is given a table name; the other types keep the table name EF Core chooses by convention. The
 * approval bytes on requests and signatures are foreign keys into WfRequestStatus, so each value
 * must match an existing status row.
 */
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.AdministrativeRequests;
using DAL.Workflow.Entities.AttendanceRequests;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace DAL.Workflow.Configurations
{
    public class ResignConfig : IEntityTypeConfiguration<ResignationRequest>, IEntityTypeConfiguration<ResignationRequestSignature>,
        IEntityTypeConfiguration<ResignationReason>, IEntityTypeConfiguration<DisclaimerRequestSignature>, IEntityTypeConfiguration<VacationRequest>,
        IEntityTypeConfiguration<WfRequestStatus>, IEntityTypeConfiguration<RequestSignaturesFile>
    {
        public void Configure(EntityTypeBuilder<ResignationRequest> b)
        {
            b.HasKey(p => p.ResignationRequestCode);
            b.HasOne(p => p.EmployeesCodeNavigation).WithMany().HasForeignKey(p => p.EmployeeCode);
            b.HasOne(p => p.ResignationReasonCodeNavigation).WithMany().HasForeignKey(p => p.ResignationReasonCode);
            // These are three separate links to WfRequestStatus, one per approval column.
            // DisclaimerDepartmentApproval is byte?, so that link is optional while the other two
            // are required.
            b.HasOne(p => p.DepartmentApprovalStatusNavigation).WithMany().HasForeignKey(p => p.DepartmentApproval);
            b.HasOne(p => p.HRApprovalStatusNavigation).WithMany().HasForeignKey(p => p.HRApproval);
            b.HasOne(p => p.DisclaimerDepartmentApprovalNavigation).WithMany().HasForeignKey(p => p.DisclaimerDepartmentApproval);
            // Signatures are the only child collection here, and they are linked both ways through
            // ResignationRequestCode.
            b.HasMany(p => p.ResignationRequestSignatures).WithOne(p => p.ResignationRequestNavigation).HasForeignKey(p => p.ResignationRequestCode);
        }

        public void Configure(EntityTypeBuilder<ResignationRequestSignature> b)
        {
            b.HasKey(p => p.ResignationRequestSignatureCode);
            // UserCode is the signer's SecurityUser key, and Approved is the signature's status
            // id.
            b.HasOne(p => p.SecurityUserNavigation).WithMany().HasForeignKey(p => p.UserCode);
            b.HasOne(p => p.WFRequestStatusNavigation).WithMany().HasForeignKey(p => p.Approved);
        }

        public void Configure(EntityTypeBuilder<ResignationReason> b) => b.HasKey(p => p.ResignationReasonCode);

        public void Configure(EntityTypeBuilder<DisclaimerRequestSignature> b)
        {
            b.HasKey(p => p.DisclaimerRequestSignatureCode);
            // Precision 18 and scale 3 allow up to 15 digits before the point and 3 after it, for
            // example 123456.789.
            b.Property(p => p.AmountRemaining).HasPrecision(18, 3);
            b.HasOne(p => p.SecurityUserNavigation).WithMany().HasForeignKey(p => p.UserCode);
            b.HasOne(p => p.WFRequestStatusNavigation).WithMany().HasForeignKey(p => p.Approved);
        }

        public void Configure(EntityTypeBuilder<VacationRequest> b)
        {
            b.HasKey(p => p.VacationRequestId);
            // VacationRequest uses EmployeeId as its employee foreign key, and Hrapproval, spelled
            // as on the entity, for HR's status.
            b.HasOne(p => p.EmployeeCodeNavigation).WithMany().HasForeignKey(p => p.EmployeeId);
            b.HasOne(p => p.HRApprovalStatusNavigation).WithMany().HasForeignKey(p => p.Hrapproval);
            b.HasOne(p => p.DisclaimerDepartmentApprovalNavigation).WithMany().HasForeignKey(p => p.DisclaimerDepartmentApproval);
        }

        public void Configure(EntityTypeBuilder<WfRequestStatus> b) => b.ToTable("WF_RequestStatus").HasKey(p => p.RequestStatusId);
        public void Configure(EntityTypeBuilder<RequestSignaturesFile> b) => b.HasKey(p => p.RequestSignaturesFileCode);
    }
}

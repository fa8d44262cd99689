using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using System;

namespace Migrations.Workflow.Migrations
{
    /// <summary>
    /// Permission requests and their types and signatures, mission places, vacation requests with
    /// their signatures, types and balances.
    /// </summary>
    [DbContext(typeof(WorkflowContext))]
    [Migration("20250109000000_AttendanceTables")]
    public partial class AttendanceTables : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.CreateTable(
                name: "TimePermissionsTypes",
                columns: t => new
                {
                    PermissionTypeId = t.Column<int>(nullable: false).Annotation("Sqlite:Autoincrement", true),
                    Name = t.Column<string>(nullable: true),
                    Arabic_Name = t.Column<string>(nullable: true),
                    MaxMinutesPerMonth = t.Column<int>(nullable: true),
                    EffectInAppraisal = t.Column<bool>(nullable: false)
                },
                constraints: t => t.PrimaryKey("PK_TimePermissionsTypes", x => x.PermissionTypeId));

            migrationBuilder.CreateTable(
                name: "MissionPlaces",
                columns: t => new
                {
                    MissionPlaceCode = t.Column<int>(nullable: false).Annotation("Sqlite:Autoincrement", true),
                    Name = t.Column<string>(nullable: true),
                    Arabic_Name = t.Column<string>(nullable: true)
                },
                constraints: t => t.PrimaryKey("PK_MissionPlaces", x => x.MissionPlaceCode));

            migrationBuilder.CreateTable(
                name: "WF_PermissionRequest",
                columns: t => new
                {
                    PermissionRequestId = t.Column<long>(nullable: false).Annotation("Sqlite:Autoincrement", true),
                    EmployeeId = t.Column<int>(nullable: false),
                    PermissionTypeId = t.Column<int>(nullable: false),
                    FromDate = t.Column<DateTime>(nullable: false),
                    ToDate = t.Column<DateTime>(nullable: false),
                    Minutes = t.Column<int>(nullable: false),
                    TrackCode = t.Column<int>(nullable: false),
                    MissionPlaceCode = t.Column<int>(nullable: true),
                    Notes = t.Column<string>(nullable: true),
                    MainType = t.Column<byte>(nullable: false),
                    DepartmentApproval = t.Column<byte>(nullable: false),
                    HRApproval = t.Column<byte>(nullable: false),
                    HRApprovalMailSent = t.Column<bool>(nullable: false),
                    AddBy = t.Column<int>(nullable: false),
                    AddDate = t.Column<DateTime>(nullable: false),
                    ModifiedBy = t.Column<int>(nullable: true),
                    ModifiedDate = t.Column<DateTime>(nullable: true)
                },
                constraints: t =>
                {
                    t.PrimaryKey("PK_WF_PermissionRequest", x => x.PermissionRequestId);
                    t.ForeignKey("FK_WF_PermissionRequest_Type", x => x.PermissionTypeId, "TimePermissionsTypes", "PermissionTypeId");
                });

            migrationBuilder.CreateTable(
                name: "WF_PermissionRequestSignature",
                columns: t => new
                {
                    SignatureId = t.Column<long>(nullable: false).Annotation("Sqlite:Autoincrement", true),
                    PermissionRequestId = t.Column<long>(nullable: false),
                    UserId = t.Column<int>(nullable: false),
                    UserTypeCode = t.Column<int>(nullable: false),
                    StepNumber = t.Column<int>(nullable: false),
                    Turn = t.Column<byte>(nullable: false),
                    Approved = t.Column<byte>(nullable: false),
                    SignatureDate = t.Column<DateTime>(nullable: true),
                    SignatureComment = t.Column<string>(nullable: true)
                },
                constraints: t =>
                {
                    t.PrimaryKey("PK_WF_PermissionRequestSignature", x => x.SignatureId);
                    t.ForeignKey("FK_WF_PermissionRequestSignature_Request", x => x.PermissionRequestId, "WF_PermissionRequest", "PermissionRequestId", onDelete: ReferentialAction.Cascade);
                });
        }
    }
}

/*
 * Adds signature and lookup tables and extends the existing request-type, permission and user
 * tables with new columns. One loop builds three signature tables from a single column list, and
 * another loop builds Org4, Org5 and Org6, so editing either list changes every table it produces.
 * Column calls that pass no nullable argument make NOT NULL columns, because that is EF Core's
 * default. The AddColumn calls need TimePermissionsTypes, TimePermissionsKind, SecurityUser and
 * WF_RequestType to exist already.
 */
using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using System;

namespace Migrations.Workflow.Migrations
{
    /// <summary>
    /// The signature tables of the request types the notification counts and signature states
    /// read but no area built (compensation day and its final approval, change day off; the
    /// others come with their requests in ChangeSignatureTables), airline companies, Org4-6 and
    /// the new job request conditions.
    /// </summary>
    [DbContext(typeof(WorkflowContext))]
    [Migration("20250113000000_CommonTables2")]
    public partial class CommonTables2 : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Each table gets a long autoincrement Id, a long RequestCode and a SignatureComment
            // capped at 500 characters. These differ from the int keys of the signature tables in
            // ChangeSignatureTables. The key name is built per table, for example
            // PK_ChangeDayOffRequestSignatures.
            foreach (var table in new[] { "CompensationDayOfRequestSignatures", "CompensationDayOfRequestFinalSignatures", "ChangeDayOffRequestSignatures" })
                migrationBuilder.CreateTable(table, t => new
                {
                    Id = t.Column<long>().Annotation("Sqlite:Autoincrement", true),
                    RequestCode = t.Column<long>(),
                    UserCode = t.Column<int>(),
                    UserTypeCode = t.Column<int>(),
                    StepNumber = t.Column<int>(),
                    Turn = t.Column<int>(),
                    Approved = t.Column<byte>(),
                    SignatureDate = t.Column<DateTime>(nullable: true),
                    SignatureComment = t.Column<string>(maxLength: 500, nullable: true)
                }, constraints: t => t.PrimaryKey("PK_" + table, x => x.Id));
            // AirlinesCompanyCode carries no autoincrement annotation, unlike the signature and
            // condition keys, so each row's code is supplied on insert.
            migrationBuilder.CreateTable("AirlinesCompanies", t => new { AirlinesCompanyCode = t.Column<int>(), Name = t.Column<string>(maxLength: 200, nullable: true), Arabic_Name = t.Column<string>(maxLength: 200, nullable: true) },
                constraints: t => t.PrimaryKey("PK_AirlinesCompanies", x => x.AirlinesCompanyCode));
            // The anonymous property is always Code, but name: renames the column per table. Org5,
            // for example, gets a string key column Org5Code of up to 50 characters under PK_Org5.
            foreach (var table in new[] { "Org4", "Org5", "Org6" })
                migrationBuilder.CreateTable(table, t => new { Code = t.Column<string>(name: table + "Code", maxLength: 50), Name = t.Column<string>(maxLength: 200, nullable: true), Arabic_Name = t.Column<string>(maxLength: 200, nullable: true) },
                    constraints: t => t.PrimaryKey("PK_" + table, x => x.Code));
            // Pairs a master request code with a condition code. Neither column has a foreign key.
            migrationBuilder.CreateTable("WF_NewJobRequestCondition", t => new
            {
                NewJobRequestConditionCode = t.Column<int>().Annotation("Sqlite:Autoincrement", true),
                MasterRequestCode = t.Column<int>(),
                ConditionCode = t.Column<int>()
            }, constraints: t => t.PrimaryKey("PK_WF_NewJobRequestCondition", x => x.NewJobRequestConditionCode));
            // Non-null columns added to existing tables need a default, so existing rows get false
            // here and 0 for ComeLateOrOutEarly below.
            migrationBuilder.AddColumn<bool>("HaveDifferentTrack", "TimePermissionsTypes", nullable: false, defaultValue: false);
            migrationBuilder.AddColumn<byte>("ComeLateOrOutEarly", "TimePermissionsKind", nullable: false, defaultValue: (byte)0);
            migrationBuilder.AddColumn<bool>("IsGeneral", "SecurityUser", nullable: false, defaultValue: false);
            migrationBuilder.AddColumn<bool>("IsMobile", "WF_RequestType", nullable: false, defaultValue: false);
            // Nullable with no default, so existing request types read null rather than false.
            migrationBuilder.AddColumn<bool>("IsMasterRequest", "WF_RequestType", nullable: true);
            // Adds three nullable strings of up to 100 characters to WF_RequestType, one per pass
            // of the loop.
            foreach (var column in new[] { "NotifSignCountAction", "NotifSignCountController", "NotifSignCountArea" })
                migrationBuilder.AddColumn<string>(column, "WF_RequestType", maxLength: 100, nullable: true);
        }
    }
}

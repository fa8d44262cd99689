/*
 * Creates the check-in schema: area headers, the latitude/longitude points of each area, a log of
 * each employee check with position and direction, a login log, and a table of raw device punches.
 * FingerAreaPoints is the only table tied to another by a foreign key. The other tables store
 * codes as plain integers that the database does not check. FingerAreas is created before
 * FingerAreaPoints because the points' foreign key references it; the order of the other three
 * does not matter.
 */
using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using System;

namespace Migrations.Workflow.Migrations
{
    /// <summary>
    /// Finger areas with their polygons, the punches in them and the log of each check-in, and
    /// the punches of the attendance devices.
    /// </summary>
    [DbContext(typeof(WorkflowContext))]
    [Migration("20250112000000_FingerAreaTables")]
    public partial class FingerAreaTables : Migration
    {
        /// <summary>
        /// Every key is an int marked with the SQLite autoincrement annotation, so on that provider
        /// the database hands out the codes when rows are inserted.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Name and ArabicName are nullable strings with no length limit, so an area can be
            // stored without either name.
            migrationBuilder.CreateTable(
                name: "FingerAreas",
                columns: t => new
                {
                    FingerAreaCode = t.Column<int>(nullable: false).Annotation("Sqlite:Autoincrement", true),
                    Name = t.Column<string>(nullable: true),
                    ArabicName = t.Column<string>(nullable: true)
                },
                constraints: t => t.PrimaryKey("PK_FingerAreas", x => x.FingerAreaCode));

            // Each row is one vertex of an area. No column records the order of the vertices.
            migrationBuilder.CreateTable(
                name: "FingerAreaPoints",
                columns: t => new
                {
                    FingerAreaPointCode = t.Column<int>(nullable: false).Annotation("Sqlite:Autoincrement", true),
                    FingerAreaCode = t.Column<int>(nullable: false),
                    Latitude = t.Column<double>(nullable: false),
                    Longitude = t.Column<double>(nullable: false)
                },
                constraints: t =>
                {
                    t.PrimaryKey("PK_FingerAreaPoints", x => x.FingerAreaPointCode);
                    // Cascade delete: removing a FingerAreas row removes all of its points with
                    // it.
                    t.ForeignKey("FK_FingerAreaPoints_FingerAreas", x => x.FingerAreaCode, "FingerAreas", "FingerAreaCode", onDelete: ReferentialAction.Cascade);
                });

            // One row per check, holding the employee, the time, the direction as an int, the
            // position and the device MAC address. FingerAreaCode has no foreign key here, so
            // deleting an area leaves its logs in place. LogoutId is the only nullable number in
            // the table; IsManual and CreatedBy are required.
            migrationBuilder.CreateTable(
                name: "FingerAreaCheckPointLogs",
                columns: t => new
                {
                    FingerAreaCheckPointLogCode = t.Column<int>(nullable: false).Annotation("Sqlite:Autoincrement", true),
                    FingerAreaCode = t.Column<int>(nullable: false),
                    EmployeeCode = t.Column<int>(nullable: false),
                    CheckDateTime = t.Column<DateTime>(nullable: false),
                    DirectionType = t.Column<int>(nullable: false),
                    Latitude = t.Column<double>(nullable: false),
                    Longitude = t.Column<double>(nullable: false),
                    DeviceMacAddress = t.Column<string>(nullable: true),
                    CheckPointURL = t.Column<string>(nullable: true),
                    IsManual = t.Column<bool>(nullable: false),
                    LogoutId = t.Column<int>(nullable: true),
                    CreatedBy = t.Column<int>(nullable: false)
                },
                constraints: t => t.PrimaryKey("PK_FingerAreaCheckPointLogs", x => x.FingerAreaCheckPointLogCode));

            // Holds only a key and a required LoginId. FingerAreaProjectTables later adds project
            // and unit columns to this table.
            migrationBuilder.CreateTable(
                name: "FingerAreaLogs",
                columns: t => new
                {
                    FingerAreaLogId = t.Column<int>(nullable: false).Annotation("Sqlite:Autoincrement", true),
                    LoginId = t.Column<int>(nullable: false)
                },
                constraints: t => t.PrimaryKey("PK_FingerAreaLogs", x => x.FingerAreaLogId));

            // Raw punches with an employee, a time and an int CheckType. ModifiedBy and
            // ModificationDate are nullable, so a punch that was never edited leaves them empty.
            migrationBuilder.CreateTable(
                name: "TimeCheckPures",
                columns: t => new
                {
                    TimeCheckId = t.Column<int>(nullable: false).Annotation("Sqlite:Autoincrement", true),
                    EmployeeCode = t.Column<int>(nullable: false),
                    CheckDateTime = t.Column<DateTime>(nullable: false),
                    CheckType = t.Column<int>(nullable: false),
                    ModifiedBy = t.Column<int>(nullable: true),
                    ModificationDate = t.Column<DateTime>(nullable: true)
                },
                constraints: t => t.PrimaryKey("PK_TimeCheckPures", x => x.TimeCheckId));
        }
    }
}

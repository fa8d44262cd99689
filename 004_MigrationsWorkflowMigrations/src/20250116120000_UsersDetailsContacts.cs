/*
 * Adds nullable Email and Mobile text columns to TWF_A_UsersDetails and drops them again on
 * rollback.
 */
using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Migrations.Workflow.Migrations
{
    /// <summary>The e-mail and mobile of a grid user's details, which the overtime grid rows show.</summary>
    [DbContext(typeof(WorkflowContext))]
    [Migration("20250116120000_UsersDetailsContacts")]
    public partial class UsersDetailsContacts : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The columns are nullable, so existing rows need no default and get null.
            migrationBuilder.AddColumn<string>(name: "Email", table: "TWF_A_UsersDetails", nullable: true);
            migrationBuilder.AddColumn<string>(name: "Mobile", table: "TWF_A_UsersDetails", nullable: true);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the columns loses any e-mail and mobile values stored since Up ran.
            migrationBuilder.DropColumn(name: "Email", table: "TWF_A_UsersDetails");
            migrationBuilder.DropColumn(name: "Mobile", table: "TWF_A_UsersDetails");
        }
    }
}

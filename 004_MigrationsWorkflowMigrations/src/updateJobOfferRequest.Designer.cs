using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Migrations.Workflow.Migrations
{
    [DbContext(typeof(WorkflowContext))]
    [Migration("20250301000000_updateJobOfferRequest")]
    public partial class updateJobOfferRequest
    {
        /// <summary>
        /// Job offers record whether the department has approved them.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.AddColumn<bool>(
                name: "DepartmentApproval",
                table: "WF_JobOfferRequest",
                nullable: false,
                defaultValue: false);
        }
    }
}

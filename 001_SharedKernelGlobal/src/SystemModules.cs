/*
 * Module numbers are explicit and skip 10, 13 to 15 and 17 to 19, so a cast from those numbers
 * gives an unnamed value.
 */
namespace SharedKernel.Global
{
    public enum SystemModules
    {
        Workflow = 1,
        AdminComm = 2,
        Archive = 3,
        Recruitment = 4,
        Dashboard = 5,
        General = 6,
        Housing = 7,
        Appraisal = 8,
        ConsolidatedDashboard = 9,
        Attendance = 11,
        Inventory = 12,
        WorkflowAcademic = 16,
        Training = 20
    }
}

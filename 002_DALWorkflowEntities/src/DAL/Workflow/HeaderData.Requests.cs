/*
 * Adds a CreateLogData overload for a workflow Menus value, which is cast to int and passed to the
 * integer-menu overload.
 */
using SharedKernel.Global.Log;

namespace DAL.Workflow
{
    public static partial class HeaderData
    {
        public static LogData CreateLogData(string ipAddress, int actionBy, global::Models.Workflow.Enum.Menus menu, string winUserName, bool isAuditingDataEnabled)
            => CreateLogData(ipAddress, actionBy, (int)menu, winUserName, isAuditingDataEnabled);
    }
}

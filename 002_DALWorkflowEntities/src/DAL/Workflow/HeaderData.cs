using SharedKernel.Global.Log;
using SharedKernel.Global.SendEmailSetting;

namespace DAL.Workflow
{
    /// <summary>
    /// Builds the log and mail data that controllers hand to the services from the request's data.
    /// </summary>
    public static class HeaderData
    {
        /// <summary>User name written in the log for actions that come from the mobile app.</summary>
        public static string MobileUserName => "Mobile";

        public static LogData CreateLogData(string ipAddress, int actionBy, int menuCode, string winUserName, bool isAuditingDataEnabled)
        {
            return new LogData
            {
                IPAddress = ipAddress,
                UserCode = actionBy,
                MenuCode = menuCode,
                WinUserName = winUserName,
                IsAuditingDataEnabled = isAuditingDataEnabled
            };
        }

        public static LogData CreateLogData(string ipAddress, int actionBy, System.Enum menu, string winUserName, bool isAuditingDataEnabled) => CreateLogData(ipAddress, actionBy, System.Convert.ToInt32(menu), winUserName, isAuditingDataEnabled);

        public static SendMailData SendMailData(bool isSendMail, bool isGeneralPassword)
        {
            return new SendMailData { IsSendMail = isSendMail, IsGeneralPassword = isGeneralPassword };
        }
    }
}

/*
 * Setting keys numbered 1 to 7 explicitly; the enum's default value 0 matches no member.
 */
namespace SharedKernel.Global
{
    public enum ClientKeySetting
    {
        AuditingActionEnabled = 1,
        AuditingDataEnabled = 2,
        CountryCode = 3,
        ClientHaveLogo = 4,
        DefaultDate = 5,
        BackupAndRestoreDir = 6,
        EmployeePicPath = 7
    }
}

/*
 * Two members valued 99 and 100; the default 0 names neither.
 */
namespace SharedKernel.Global
{
    public enum WhatsAppNotificationSettings
    {
        Default = 99,
        Valreza = 100
    }
}

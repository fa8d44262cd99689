/*
 * Lets code get or set a SendMailData through any implementing type.
 */
namespace SharedKernel.Global.SendEmailSetting
{
    public interface ISendMailData
    {
        SendMailData SendMailData { get; set; }
    }
}

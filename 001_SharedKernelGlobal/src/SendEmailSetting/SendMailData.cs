namespace SharedKernel.Global.SendEmailSetting
{
    /// <summary>
    /// Whether an action sends its e-mails, and whether the general password is used for them.
    /// </summary>
    public class SendMailData
    {
        public bool IsSendMail { get; set; }
        public bool IsGeneralPassword { get; set; }
    }
}

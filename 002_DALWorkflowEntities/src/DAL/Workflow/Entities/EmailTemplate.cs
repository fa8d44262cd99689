namespace DAL.Workflow.Entities
{
    /// <summary>
    /// A mail template of a kind (EmailTemplateTypeCode); a level, general type, job type or main
    /// type narrows whom it is for, null meaning any. Subject, Body and MessageTemplate are Razor text.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Table("EmailTemplates")]
    public partial class EmailTemplate
    {
        [System.ComponentModel.DataAnnotations.Key]
        public int EmailTemplateCode { get; set; }
        public int EmailTemplateTypeCode { get; set; }
        public int? LevelCode { get; set; }
        public byte? GeneralTypeCode { get; set; }
        public int? JobTypeCode { get; set; }
        public int? MainType { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
        public string MessageTemplate { get; set; }
        public int? SubjectAppendCode { get; set; }
    }
}

/*
 * Carries an e-mail template: names, Subject and Body text, a type code with its display name, a
 * default flag and optional codes for subject append, general type, job type and request type.
 */
using SharedKernel.Global.Entities;
using System.ComponentModel.DataAnnotations;
namespace SharedKernel.Global.Dto
{
    public partial class EmailTemplateDto
    {
        /// <summary>
        /// Nullable, unlike EmailTemplateTypeCode, which reads 0 when unset.
        /// </summary>
        public int? EmailTemplateCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public int EmailTemplateTypeCode { get; set; }
        /// <summary>
        /// Kept beside EmailTemplateTypeCode; nothing here keeps the two in step.
        /// </summary>
        public string EmailTemplateTypeName { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
        public bool IsDefault { get; set; }
        public int? SubjectAppendCode { get; set; }
        public byte? GeneralTypeCode { get; set; }
        public int? JobTypeCode { get; set; }
        public int? RequestTypeCode { get; set; }
    }
}

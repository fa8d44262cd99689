namespace SharedKernel.Global.Dto
{
    public partial class EmailTemplateDto
    {
        /// <summary>A plain-text variant of the body (for short messages).</summary>
        public string MessageTemplate { get; set; }
    }
}

namespace Models.Workflow
{
    public partial class WfMasterRequestsFileDto
    {
        /// <summary>The request type whose request the file belongs to.</summary>
        public int RequestTypeCode { get; set; }
    }
}

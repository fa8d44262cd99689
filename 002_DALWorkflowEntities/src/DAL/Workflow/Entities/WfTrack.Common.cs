namespace DAL.Workflow.Entities
{
    public partial class WfTrack
    {
        /// <summary>The track's English name (Name is the Arabic one).</summary>
        public string NameEn { get; set; }
    }
}

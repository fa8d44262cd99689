namespace DAL.Workflow.Entities.Academic
{
    /// <summary>
    /// Award record of a master request, which graduation projects can refer to.
    /// </summary>
    public class Academic_Award
    {
        public int MasterRequestCode { get; set; }
        public int AwardCode { get; set; }
        public string Title { get; set; }
        public int? TrackTypeCode { get; set; }
        public virtual Academic_TrackType TrackTypeNavigation { get; set; }
    }
}

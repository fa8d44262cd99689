namespace DAL.Workflow.Entities
{
    /// <summary>
    /// IsOrdered: the steps sign one after another (else all at once); AutoApproveSigSequence: a
    /// user who approved an earlier step approves his later steps.
    /// </summary>
    public partial class WfTrack
    {
        public bool IsOrdered { get; set; }
        public bool AutoApproveSigSequence { get; set; }
    }
}

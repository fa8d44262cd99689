namespace DAL.Workflow.Entities
{
    public partial class SecurityUser
    {
        /// <summary>The client (portal) user this login belongs to; one client user has a login in each branch.</summary>
        public int? ClientUserCode { get; set; }
    }
}

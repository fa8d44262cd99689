namespace DAL.Workflow.Entities
{
    public partial class SecurityUserEmployee
    {
        /// <summary>The user handles every side of the employee, its finances included.</summary>
        public bool FullOption { get; set; }
    }
}

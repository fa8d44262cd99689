namespace DAL.Workflow.Entities
{
    public partial class UserTypes
    {
        /// <summary>Users of this type are employees.</summary>
        public bool? HaveEmployee { get; set; }
    }
}

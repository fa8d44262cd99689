namespace SharedKernel.Global.Entities
{
    public partial class Employee
    {
        /// <summary>The cost centre the employee's overtime is charged to.</summary>
        public string CostCenterCode { get; set; }
    }
}

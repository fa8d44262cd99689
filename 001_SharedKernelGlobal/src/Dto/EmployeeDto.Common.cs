namespace SharedKernel.Global.Dto
{
    public partial class EmployeeDto
    {
        /// <summary>The name of the employee's HR status, in the current language.</summary>
        public string HrStatusName { get; set; }
    }
}

namespace SharedKernel.Global.Entities
{
    /// <summary>
    /// Employee row that sections, locations and the extended data point to.
    /// </summary>
    public partial class Employee
    {
        public int EmployeeCode { get; set; }
        public string Name { get; set; }
        public string ArabicName { get; set; }
        public string SectionCode { get; set; }
        public byte? LocationCode { get; set; }

        public virtual Section Section { get; set; }
        public virtual Location Location { get; set; }
        public virtual EmployeesExtend EmployeesExtend { get; set; }
    }
}

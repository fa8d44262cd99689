namespace SharedKernel.Global.Entities
{
    public partial class Employee
    {
        public string PositionCode { get; set; }
    }
}

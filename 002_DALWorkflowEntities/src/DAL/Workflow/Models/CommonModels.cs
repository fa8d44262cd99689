using System;

namespace DAL.Workflow.Models
{
    /// <summary>The personal data an employee may ask to change, as it stands.</summary>
    public class EmployeeOldData
    {
        public int EmployeeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public DateTime? BirthDate { get; set; }
        public byte? BankCode { get; set; }
        public string BankAccountNumber { get; set; }
        public string ArabicFullAddress { get; set; }
        public string EngFullAddress { get; set; }
        public string EMail { get; set; }
        public string Mobile { get; set; }
        public byte? MaritalCode { get; set; }
        public string ExtensionNumber { get; set; }
    }

    /// <summary>A salary item of an employee: its current value, and the new value (the same until changed).</summary>
    public class EmployeeSalaryDetail
    {
        public int BandCode { get; set; }
        public double ItemValue { get; set; }
        public double NewItemValue { get; set; }
        public string BasisNameAr { get; set; }
        public string BasisNameEn { get; set; }
    }
}

/*
 * Adds to Employee the organisation, contract, status, personal, bank, address and contact
 * columns, spread over three parts of the same partial class in this file. Every code and date
 * here is nullable except the string columns, which can also hold null.
 */
using System;

namespace SharedKernel.Global.Entities
{
    /// <summary>
    /// The employee's organisation, contract and status columns the common look-ups read.
    /// Sex true means female; Active 1 means active.
    /// </summary>
    public partial class Employee
    {
        public string DivisionCode { get; set; }
        /// <summary>
        /// A text code, the same type as the string DepartmentCode on Department.
        /// </summary>
        public string DepartmentCode { get; set; }
        public string PositionCode { get; set; }
        /// <summary>
        /// A nullable byte, the same type as the byte key of the Levels table.
        /// </summary>
        public byte? LevelCode { get; set; }
        public string CostCenter { get; set; }
        public DateTime? HiringDate { get; set; }
        public string HiringDateHijri { get; set; }
        public bool? Sex { get; set; }
        public byte? Active { get; set; }
        public int? HrstatusCode { get; set; }
    }
}

namespace SharedKernel.Global.Entities
{
    public partial class Employee
    {
        public string Email { get; set; }
        public string Mobile { get; set; }
        public byte? ContractCode { get; set; }
        public DateTime? ContractDate { get; set; }
        public DateTime? ContractExpireDate { get; set; }
        public byte? NationalityCode { get; set; }
    }
}

namespace SharedKernel.Global.Entities
{
    public partial class Employee
    {
        public DateTime? ResignationDate { get; set; }
        public byte? GeneralTypeCode { get; set; }
        public DateTime? BirthDate { get; set; }
        public byte? BankCode { get; set; }
        public string BankAccountNumber { get; set; }
        public string ArabicFullAddress { get; set; }
        public string EngFullAddress { get; set; }
        public byte? MaritalCode { get; set; }
        public string ExtensionNumber { get; set; }
        /// <summary>
        /// Org4Code to Org9Code are six more text organisation codes kept beside the division,
        /// department and section codes.
        /// </summary>
        public string Org4Code { get; set; }
        public string Org5Code { get; set; }
        public string Org6Code { get; set; }
        public string Org7Code { get; set; }
        public string Org8Code { get; set; }
        public string Org9Code { get; set; }
    }
}

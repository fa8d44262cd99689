/*
 * Describes one location: its display names, company and general manager names in two languages,
 * address parts, telephone and manager fields, closed and main flags, and the employees at that
 * location. LocationCode is a byte, which limits codes to 0 to 255.
 */
using System;
using System.Collections.Generic;

namespace SharedKernel.Global.Entities
{
    public class Location
    {
        public byte LocationCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public string ArabicCompanyAddress { get; set; }
        public string ArabicCompanyArea { get; set; }
        public string GMArabicName { get; set; }
        public string GMEnglishName { get; set; }
        public string CompanyName { get; set; }
        public string CompanyArabicName { get; set; }
        public Nullable<byte> MainLink { get; set; }
        public string Telephone { get; set; }
        public string Area { get; set; }
        public string Office { get; set; }
        public string HrManager { get; set; }
        public string LowStatus { get; set; }
        public string BuildingNumber { get; set; }
        public string StreetName { get; set; }
        public string Village { get; set; }
        public string Section { get; set; }
        public string City { get; set; }
        public string Insurnumber { get; set; }
        public Nullable<System.DateTime> MyDate { get; set; }
        public string AsBe { get; set; }
        public string Confess { get; set; }
        public Nullable<bool> Closed { get; set; }
        /// <summary>
        /// IsMain is a nullable flag per location, and nothing here keeps it set on only one
        /// location.
        /// </summary>
        public Nullable<bool> IsMain { get; set; }
        public Nullable<int> ManagerCode { get; set; }
        /// <summary>
        /// The logo is stored as a string, not as bytes.
        /// </summary>
        public string LocationLogo { get; set; }

        /// <summary>
        /// Collection of Employee records at this location. It has no initializer, so it stays null
        /// until something assigns or loads it.
        /// </summary>
        public virtual ICollection<Employee> Employees { get; set; }
    }
}

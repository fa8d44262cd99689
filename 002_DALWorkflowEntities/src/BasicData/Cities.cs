/*
 * City lookup with English and Arabic names and transportation allowance and bus settings. It also
 * holds mapping and serial numbers and plain audit columns.
 */
using System;

namespace DAL.Workflow.Entities.BasicData
{
    public class Cities
    {
        public int CityCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public double? TransportationAllowance { get; set; }
        public bool? OutofBusSystem { get; set; }
        public bool? Transportation2 { get; set; }
        public byte? BusDirectionCode { get; set; }
        public int? MappingCode { get; set; }
        public int? Serial { get; set; }
        /// <summary>
        /// Creator and creation date are required, while the modifier fields stay null until the
        /// city is changed.
        /// </summary>
        public int CreatedBy { get; set; }
        public DateTime CreationDate { get; set; }
        public int? ModifiedBy { get; set; }
        public DateTime? ModificationDate { get; set; }
    }
}

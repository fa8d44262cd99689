/*
 * Carries one configuration parameter: its key and string value, English and Arabic names,
 * category, order number, type byte and visibility, plus who last modified it and when.
 */
using System;
using System.ComponentModel.DataAnnotations;


namespace SharedKernel.Global.Dto
{
    public class ConfigParameterDto
    {

        public string ConfigKey { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public string ConfigValue { get; set; }
        public int ConfigCategoryCode { get; set; }
        public int OrderNo { get; set; }

        public byte ConfigType { get; set; }
        public bool IsVisible { get; set; }
        public int? ModifiedBy { get; set; }
        public int? RequestTypeId { get; set; }
        public DateTime? ModificationDate { get; set; }

    }
}

/*
 * Describes a security group keyed by SecurityGroupCode, with names, editable and default flags,
 * and an optional password policy code.
 */
using System.ComponentModel.DataAnnotations;

namespace SharedKernel.Global.Entities
{
    public class SecurityGroup
    {
        [Key]
        public int SecurityGroupCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public bool IsEditable { get; set; }
        public bool IsDefault { get; set; }
        public int? PasswordPolicyCode { get; set; }

    }
}

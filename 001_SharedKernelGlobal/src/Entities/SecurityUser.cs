/*
 * Describes one user account keyed by SecurityUserCode. It holds group membership, a login name
 * and password string, active and admin flags, language and skin choices, contact, image and
 * signature fields, and an optional employee link.
 */
using System.ComponentModel.DataAnnotations;

namespace SharedKernel.Global.Entities
{
    public class SecurityUser
    {
        [Key]
        public int SecurityUserCode { get; set; }
        /// <summary>
        /// This field is non-nullable, so every user carries a group code, and it is 0 if never
        /// set.
        /// </summary>
        public int SecurityGroupCode { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public bool IsActive { get; set; }
        public bool IsAdmin { get; set; }
        public string Lang { get; set; }
        public string Skin { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public bool IsEditable { get; set; }
        public string Email { get; set; }
        public bool RecieveEmailNotifications { get; set; }
        public string UserImage { get; set; }
        public int? EmployeeCode { get; set; }
        public int? UserTypeCode { get; set; }
        public int? DefaultMenuCode { get; set; }
        public int? MaxStorageSize { get; set; }
        public int SecurityLevel { get; set; }
        public string SignaturePhoto { get; set; }
        public bool RecruitResponsibleInterview { get; set; }
    }
}

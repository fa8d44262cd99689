/*
 * Carries one security user: group, login name, flags, language and skin settings, email
 * preferences, and optional links to an employee and a user type.
 */
namespace SharedKernel.Global.Dto
{
    public class SecurityUserDto
    {
        /// <summary>
        /// The empty constructor sets nothing, so both navigation properties start null and the int
        /// codes start at 0.
        /// </summary>
        public SecurityUserDto()
        {
        }

        public int SecurityUserCode { get; set; }
        public int SecurityGroupCode { get; set; }
        public string UserName { get; set; }
        public bool IsActive { get; set; }
        public bool IsAdmin { get; set; }
        public string Lang { get; set; }
        public string MobileLang { get; set; }
        public string Skin { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public string UserImage { get; set; }
        public bool IsEditable { get; set; }
        public string Email { get; set; }
        public bool RecieveEmailNotifications { get; set; }
        public int? EmployeeCode { get; set; }
        public int? UserTypeCode { get; set; }
        public int? DefaultMenuCode { get; set; }
        public int? MaxStorageSize { get; set; }
        public int SecurityLevel { get; set; }
        /// <summary>
        /// IsFirstLogin is bool?, so unlike the other flags it can be unset.
        /// </summary>
        public bool? IsFirstLogin { get; set; }
        public bool RecruitResponsibleInterview { get; set; }
        /// <summary>
        /// An EmployeeListDto, so only code and names come with the user, not the full EmployeeDto.
        /// </summary>
        public virtual EmployeeListDto EmployeeCodeNavigation { get; set; }
        public virtual UserTypeDto UserTypeCodeNavigation { get; set; }
    }
}

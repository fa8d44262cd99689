/*
 * Holds a user type's code, names, an optional HaveEmployee flag and organization category code;
 * SecurityUserDto.UserTypeCodeNavigation points to it.
 */
namespace SharedKernel.Global.Dto
{
    public class UserTypeDto
    {
        public UserTypeDto()
        {
        }

        public int UserTypeCode { get; set; }
        public string Name { get; set; }
        public string ArabicName { get; set; }
        public bool? HaveEmployee { get; set; }
        public int? OrganizationCategoryCode { get; set; }
    }
}

/*
 * Describes a branch: its display names, the database and server names it uses, license counts
 * kept as strings, visibility and default flags, and a list of client settings. GetAppSettingByKey
 * reads one value from that list by key.
 */
using System.Collections.Generic;
using System.Linq;

namespace SharedKernel.Global.Dto
{
    public class BranchModel
    {
        public int? BranchId { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public string DataBaseName { get; set; }
        public string ServerName { get; set; }
        public string LogDatabaseName { get; set; }
        public string DCenterFolderName { get; set; }
        public bool IsVisible { get; set; }
        public bool IsDefault { get; set; }
        public string EmployeesCountLicense { get; set; }
        public string UsersCountLicense { get; set; }
        public string ConcurrentUsersCountLicense { get; set; }
        public int? BranchCode { get; set; }
        public string PayrollDataBaseName { get; set; }
        public string PayrollServerName { get; set; }
        public string BranchColor { get; set; }
        public string InventoryBranchCountLicense { get; set; }
        public int RoomsCount { get; set; }
        public int BranchGroupCode { get; set; }

        //  UI Client App Settings
        public List<AppSettingModel> BranchAppSettings { get; set; }


        /// <summary>
        /// Returns the ValueSetting of the first entry whose AppSettingId equals the key's integer
        /// value. It returns null when the list is null or nothing matches. For a key with value 5,
        /// it takes the first setting with AppSettingId 5, and later duplicates are ignored.
        /// </summary>
        public string GetAppSettingByKey(ClientKeySetting key)
        {
            var item = this.BranchAppSettings;

            return item?.FirstOrDefault(p => p.AppSettingId == (int)key)?.ValueSetting;
        }
    }
}

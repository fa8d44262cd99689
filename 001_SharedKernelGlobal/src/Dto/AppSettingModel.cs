/*
 * Holds one key/value setting. BranchModel.GetAppSettingByKey finds an entry by comparing
 * AppSettingId with an enum's integer value.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace SharedKernel.Global.Dto
{
    public class AppSettingModel
    {
        public int AppSettingId { get; set; }
        public string KeySetting { get; set; }
        public string ValueSetting { get; set; }
        public string KeyHint { get; set; }
    }
}

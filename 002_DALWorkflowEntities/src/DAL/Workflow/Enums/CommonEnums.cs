namespace DAL.Workflow
{
    /// <summary>Gender codes of the look-ups.</summary>
    public enum GenderTypes
    {
        Male = 1,
        Female = 2
    }

    /// <summary>The WFGuarantor setting: the level at which a guarantor is sought.</summary>
    public enum WfGuarantorTypeEnum : byte
    {
        Division = 1,
        Department = 2,
        Section = 3,
        MultiLocation = 4
    }

    /// <summary>Menus whose files are kept apart from the requests' files.</summary>
    public enum SystemMenu
    {
        CircularsDecision = 1,
        EmployeeArchieve = 2
    }

    public static partial class ConfigParametersKeys
    {
        public const string WFPermissionMissionNo = nameof(WFPermissionMissionNo);
        public const string WorkBySeason = nameof(WorkBySeason);
        public const string SyncYear = nameof(SyncYear);
        public const string WFGuarantor = nameof(WFGuarantor);
        public const string LocationManadatory = nameof(LocationManadatory);
        public const string WFWorkedAzure = nameof(WFWorkedAzure);
    }
}

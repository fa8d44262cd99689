/*
 * Declares vacation setting keys in the static partial ConfigParametersKeys class, which
 * ConfigParametersKeys.OverTime.cs extends. Each constant is set with nameof, so its value equals
 * its own name, for example WFReplacementApprove holds "WFReplacementApprove"; renaming a constant
 * therefore changes the key string it stands for.
 */
namespace DAL.Workflow
{
    /// <summary>The vacation settings (ConfigParameters keys).</summary>
    public static partial class ConfigParametersKeys
    {
        public const string WFWorkByVacationTracks = nameof(WFWorkByVacationTracks);
        public const string WFAllowMultipleVacationRequest = nameof(WFAllowMultipleVacationRequest);
        public const string VacCheckCalculationWays = nameof(VacCheckCalculationWays);
        public const string WFReplacementApprove = nameof(WFReplacementApprove);
        public const string VacOverlappingVacation = nameof(VacOverlappingVacation);
        public const string VacBalanceCalcPeriod = nameof(VacBalanceCalcPeriod);
        public const string VacCompensationDateRequired = nameof(VacCompensationDateRequired);
        public const string WFStartPeriodTransaction = nameof(WFStartPeriodTransaction);
        public const string WFVacationRequestAttachment = nameof(WFVacationRequestAttachment);
        public const string HideReplacementEmployee = nameof(HideReplacementEmployee);
    }
}

/*
 * One member valued 30; the default 0 matches no member.
 */
namespace SharedKernel.Global
{
    public enum NotificationTemplateTypeCode
    {
        SendCompetencyEvaluatorEmployee = 30
    }
}

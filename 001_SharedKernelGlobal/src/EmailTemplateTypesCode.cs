/*
 * Gives template types fixed values that are not contiguous: 375 to 378, 490 and 492 to 501 have
 * no member, so casting those numbers yields an unnamed value, and the default 0 matches nothing.
 */
namespace SharedKernel.Global
{
    public enum EmailTemplateTypesCode {
        CoursePlanPublished = 372,
        CoursePlanRegistration = 373,
        CoursePlanRegistrationCancel = 374,
        CoursePlanRegistrationStatusChange = 379,

        SendAppraisalGoalSetting = 484,
        SendAppraisalSetting = 485,
        SendAppraisalGoalObjective = 486,
        ReturnDepartmentGoals = 487,
        ApproveDepartmentGoals = 488,
        SendAppraisalStartToEmployeeFromMonitor = 489,
        SendForwerdAppraisalGoalObjective = 491,
        SendToSignatureCompetency = 502,
        SendCompetencyEvaluatorEmployee = 503,
    }
}

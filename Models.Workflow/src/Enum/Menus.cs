namespace Models.Workflow.Enum
{
    /// <summary>Menu codes the controllers write in the log.</summary>
    public enum Menus
    {
        WfChangeSectionDepartRequest3 = 1093,
        WfIntroductionletterRequest = 1094,
        SaveDisclaimerSignature = 3291
    }
}

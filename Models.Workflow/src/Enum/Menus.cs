namespace Models.Workflow.Enum
{
    /// <summary>Menu codes written in the log.</summary>
    public enum Menus
    {
        SaveDisclaimerSignature = 3291
    }
}

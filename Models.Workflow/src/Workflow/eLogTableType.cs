namespace Models.Workflow.Workflow
{
    /// <summary>The screen (menu) a log row names, for the overtime controllers.</summary>
    public enum eLogTableType
    {
        OverTimeRequestSignatures = 3060,
        OverTimeSymphonyRequest = 3053,
        OverTimeSymphonyRequestSignatures = 3062
    }
}

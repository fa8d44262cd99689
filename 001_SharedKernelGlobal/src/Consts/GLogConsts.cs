namespace SharedKernel.Global.Consts
{
    /// <summary>Where a display of user data happened (DisplayLogs.Screen).</summary>
    public enum GLogDisplays
    {
        ScreenView = 1
    }

    /// <summary>What the user did with the data (DisplayLogs.FunType).</summary>
    public enum GLogFunTypes
    {
        View = 1
    }
}

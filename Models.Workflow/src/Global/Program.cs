namespace Models.Global
{
    /// <summary>Menu codes the recruitment screens write in the log: their view privileges.</summary>
    public enum Program
    {
        MarcoPOSizV5 = 3229,
        MarcoPOSizV5_Signature = 3236,
        MarcoPOSizV5_Portal = 15585
    }
}

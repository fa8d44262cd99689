/*
 * One member with explicit value 46; the default 0 names nothing.
 */
namespace SharedKernel.Global
{
    public enum ClientSST
    {
        Valreza = 46
    }
}

/*
 * Arabic is 1, English 2; the default 0 matches neither.
 */
namespace SharedKernel.Global
{
    public enum Languages
    {
        Arabic  = 1,
        English = 2,
    }
}

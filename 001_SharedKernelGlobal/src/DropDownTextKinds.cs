/*
 * Two kinds valued 1 and 2; the default 0 matches neither.
 */
namespace SharedKernel.Global
{
    public enum DropDownTextKinds
    {
        NameOnly = 1,
        CodeAndName = 2,
    }
}

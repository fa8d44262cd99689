/*
 * In is 0, so an unset value reads as In; Out is 1.
 */
namespace SharedKernel.Global
{
    public enum FingerAreaDirectionType
    {
        In = 0,
        Out = 1,
    }
}

/*
 * Requires a readable and settable CreateModify Audit property on implementing types.
 */
namespace SharedKernel.Global.Entities
{
    public interface IAudit
    {
        CreateModify Audit { get; set; }
    }
}

/*
 * Three options from 0, so an unset value means CreationProperties.
 */
namespace SharedKernel.Global
{
    public enum FillOptions
    {
        CreationProperties = 0,
        ModificationProperties = 1,
        AllProperties = 2,
    }
}

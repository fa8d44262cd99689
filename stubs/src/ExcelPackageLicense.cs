// Stand-in for the licence members of EPPlus 5 and newer (ExcelPackage.LicenseContext,
// LicenseContext), which EPPlus 4.5.3.3, the version used here, does not have. It keeps the
// licence the code declares and checks nothing.
namespace OfficeOpenXml
{
    public enum LicenseContext
    {
        NonCommercial,
        Commercial
    }

    public static class ExcelPackageLicense
    {
        private static LicenseContext? _licenseContext;

        extension(ExcelPackage)
        {
            public static LicenseContext? LicenseContext
            {
                get => _licenseContext;
                set => _licenseContext = value;
            }
        }
    }
}

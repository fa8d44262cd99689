using SharedKernel.Global;
using System.Globalization;

namespace DAL.Workflow.ApplicationContext
{
    public static partial class AppConfiguration
    {
        /// <summary>The language of the current request's culture.</summary>

    }
}

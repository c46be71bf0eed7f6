using System.Collections.Generic;
using ClinicOffice;

namespace CO_Plugin
{
    /// <summary>The program's settings as the plug-ins read them.</summary>
    public static class Main
    {
        public static readonly Dictionary<string, string> appSettings = new Dictionary<string, string> { { "ProductName", cGlobals.PROP_APP_PRODUCT_NAME } };
    }
}

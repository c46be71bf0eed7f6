using System;
using System.IO;
using System.Windows.Forms;

namespace ClinicOffice
{
    public static class PSFuncs
    {
        /// <summary>The running program's name, without its folder and extension.</summary>
        public static string DerivedExecutableName
        {
            get { return Path.GetFileNameWithoutExtension(Application.ExecutablePath); }
        }

        /// <summary>The two texts are the same, leaving out surrounding spaces and case.</summary>
        public static bool MatchTextUniformString(string Text, string Match)
        {
            return string.Equals((Text ?? "").Trim(), (Match ?? "").Trim(), StringComparison.OrdinalIgnoreCase);
        }
    }
}

using System;
using System.IO;

namespace ClinicOffice
{
    /// <summary>Small helpers of the database manager (frmEDBManagerFS).</summary>
    public static class commonLib
    {
        /// <summary>Two line breaks: a blank line between the parts of a message.</summary>
        public const string CrLf2 = "\r\n\r\n";

        /// <summary>True when both paths name the same folder (full paths, a closing separator and case aside).</summary>
        public static bool IsSameFolder(string Folder1, string Folder2)
        {
            if (string.IsNullOrEmpty(Folder1) || string.IsNullOrEmpty(Folder2))
                return false;
            char[] separators = { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar };
            return string.Equals(Path.GetFullPath(Folder1).TrimEnd(separators), Path.GetFullPath(Folder2).TrimEnd(separators),
                StringComparison.OrdinalIgnoreCase);
        }
    }
}

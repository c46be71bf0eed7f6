using System;
using System.IO;

namespace ZenleVo
{
    /// <summary>File and folder helpers.</summary>
    public static class cMisc
    {
        /// <summary>Returns FileName, or "name (n).ext" beside it where FileName is taken.</summary>
        public static string GetUnusedFileName(string FileName)
        {
            if (!File.Exists(FileName) && !Directory.Exists(FileName)) return FileName;
            string folder = Path.GetDirectoryName(FileName) ?? "";
            string name = Path.GetFileNameWithoutExtension(FileName);
            string ext = Path.GetExtension(FileName);
            for (int i = 1; ; i++)
            {
                string candidate = Path.Combine(folder, name + " (" + i + ")" + ext);
                if (!File.Exists(candidate) && !Directory.Exists(candidate)) return candidate;
            }
        }

        /// <summary>Returns FolderName, or "FolderName (n)" where it is taken; creates it when Create is set.</summary>
        public static string GetUnusedFolderName(string FolderName, bool Create)
        {
            string result = FolderName;
            for (int i = 1; Directory.Exists(result) || File.Exists(result); i++)
            {
                result = FolderName + " (" + i + ")";
            }
            if (Create) Directory.CreateDirectory(result);
            return result;
        }

        /// <summary>Deletes a folder with everything in it, read-only files included.</summary>
        public static void NukeFolder(string FolderName)
        {
            if (!Directory.Exists(FolderName)) return;
            foreach (string file in Directory.GetFiles(FolderName, "*", SearchOption.AllDirectories))
            {
                File.SetAttributes(file, FileAttributes.Normal);
            }
            Directory.Delete(FolderName, true);
        }
    }
}

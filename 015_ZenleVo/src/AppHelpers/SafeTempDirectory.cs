using System;
using System.IO;

namespace ZenleVo.AppHelpers
{
    /// <summary>A folder of its own under a parent folder for temporary files; disposing it deletes it with its files.</summary>
    public class SafeTempDirectory : IDisposable
    {
        public SafeTempDirectory(string ParentFolder, string Prefix)
        {
            TempPath = Path.Combine(ParentFolder, Prefix + "_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(TempPath);
        }

        public string TempPath { get; }

        public void Dispose()
        {
            if (Directory.Exists(TempPath)) Directory.Delete(TempPath, true);
        }
    }

    /// <summary>File helpers.</summary>
    public static class FileX
    {
        /// <summary>Overwrites the file's bytes with zeros, then deletes it.</summary>
        public static void SecureDelete(string FileName)
        {
            using (var f = new FileStream(FileName, FileMode.Open, FileAccess.Write))
                f.Write(new byte[f.Length], 0, (int)f.Length);
            File.Delete(FileName);
        }
    }
}

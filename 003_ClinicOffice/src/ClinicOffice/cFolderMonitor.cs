using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ClinicOffice
{
    /// <summary>
    /// Watches the files opened for editing: remembers when each was last written, and tells which have been
    /// written since.
    /// </summary>
    public class cFolderMonitor
    {
        private readonly Dictionary<string, DateTime> m_files = new Dictionary<string, DateTime>();

        public void Add(string FileName) { m_files[FileName] = File.GetLastWriteTimeUtc(FileName); }

        public List<string> ChangedFiles()
        {
            return m_files.Where(f => File.Exists(f.Key) && File.GetLastWriteTimeUtc(f.Key) != f.Value).Select(f => f.Key).ToList();
        }

        public void Clear() { m_files.Clear(); }
    }
}

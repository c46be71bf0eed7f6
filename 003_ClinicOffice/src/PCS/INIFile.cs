using System;
using System.Collections.Generic;
using System.IO;

namespace PCS
{
    /// <summary>
    /// The user's own settings file for one part of the program (its name given), kept under the
    /// user's application data: [section] headers and key=value lines.
    /// </summary>
    public class INIFile
    {
        /// <summary>
        /// The file sits under the user's application data, in ClinicOffice, named Name plus
        /// ".ini".
        /// </summary>
        private readonly string m_path;

        public INIFile(string Name)
        {
            m_path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ClinicOffice", Name + ".ini");
        }

        public int ReadInteger(string Section, string Key, int Default)
        {
            int value;
            // Pairs are keyed as section, newline, key. A missing key or text that is not a whole
            // number gives Default.
            return Read().TryGetValue(Section + "\n" + Key, out string text) && int.TryParse(text, out value) ? value : Default;
        }

        public void WriteInteger(string Section, string Key, int Value)
        {
            var values = Read();
            values[Section + "\n" + Key] = Value.ToString();
            var lines = new List<string>();
            string section = null;
            // The whole file is rewritten from the sorted pairs, so any line without '=' is lost.
            foreach (var pair in new SortedDictionary<string, string>(values))
            {
                string[] parts = pair.Key.Split('\n');
                // A header is written whenever a pair's section differs from the one before. Keys
                // read before any header have section "", which writes "[]" and reads back as ""
                // again.
                if (parts[0] != section) lines.Add("[" + (section = parts[0]) + "]");
                lines.Add(parts[1] + "=" + pair.Value);
            }
            Directory.CreateDirectory(Path.GetDirectoryName(m_path));
            File.WriteAllLines(m_path, lines);
        }

        private Dictionary<string, string> Read()
        {
            var values = new Dictionary<string, string>();
            if (!File.Exists(m_path)) return values;
            string section = "";
            foreach (string line in File.ReadAllLines(m_path))
            {
                // The key is the text before the first '=', not trimmed. A key repeated later in
                // the file replaces the earlier value.
                if (line.StartsWith("[") && line.EndsWith("]")) section = line.Substring(1, line.Length - 2);
                else if (line.Contains("=")) values[section + "\n" + line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
            }
            return values;
        }
    }
}

using System.Collections.Generic;

namespace COLib
{
    /// <summary>
    /// The records a change notice names: its text lists them as "field:value" pairs parted by ";",
    /// one record a line ("tid:5;value:20").
    /// </summary>
    public class cRecordCollection
    {
        public List<cRecord> Items { get; } = new List<cRecord>();

        public cRecordCollection(string Info)
        {
            foreach (string line in (Info ?? "").Split('\n'))
                if (line.Trim() != "") Items.Add(new cRecord(line));
        }
    }

    public class cRecord
    {
        private readonly Dictionary<string, string> m_fields = new Dictionary<string, string>();

        public cRecord(string Line)
        {
            foreach (string pair in Line.Split(';'))
            {
                int c = pair.IndexOf(':');
                if (c > 0) m_fields[pair.Substring(0, c).Trim()] = pair.Substring(c + 1).Trim();
            }
        }

        public string getFieldValueAsString(string Field)
        {
            string v;
            return m_fields.TryGetValue(Field, out v) ? v : "";
        }
    }
}

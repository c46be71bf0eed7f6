using System;
using System.Collections.Generic;

namespace COLib
{
    /// <summary>
    /// A values string: key=value pairs parted by a NUL character (as the editors build them, for
    /// example "type=patient\0type.value=12").
    /// </summary>
    public class cStringDB
    {
        private readonly List<KeyValuePair<string, string>> m_items = new List<KeyValuePair<string, string>>();

        public cStringDB(string Values)
        {
            foreach (string part in (Values ?? "").Split('\0'))
            {
                int eq = part.IndexOf('=');
                if (eq > 0) m_items.Add(new KeyValuePair<string, string>(part.Substring(0, eq), part.Substring(eq + 1)));
            }
        }

        /// <summary>The first value of the key; "" when there is none.</summary>
        public string getFirstAsString(string Key)
        {
            foreach (var kv in m_items) if (kv.Key == Key) return kv.Value;
            return "";
        }

        public long getFirstAsLng(string Key)
        {
            long v;
            return long.TryParse(getFirstAsString(Key), out v) ? v : 0;
        }
    }
}

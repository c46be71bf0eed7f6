using System.Collections.Generic;

namespace COLib
{
    /// <summary>Helpers for a report's stored texts.</summary>
    public static class CReportUtils
    {
        public const string OPTIONS_HEADER = "rptoptions";

        /// <summary>
        /// Splits a report's options text ("rptoptions", then name and value, each on its own line)
        /// into a list whose item 0 stands for the header and whose names and values follow from 1.
        /// </summary>
        public static List<string> splitReportOptions(string Source)
        {
            List<string> list = new List<string>((Source ?? "").Split('\r'));
            while (list.Count > 0 && list[0] == OPTIONS_HEADER)
                list.RemoveAt(0);
            if (list.Count == 0 || list[0] != "")
                list.Insert(0, "");
            return list;
        }
    }
}

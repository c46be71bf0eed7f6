using System.Collections.Generic;
using System.Linq;

namespace ClinicOffice
{
    /// <summary>Lines of fields joined with "|", as the e-mail tree's kept state has them.</summary>
    public static class StringParser
    {
        /// <summary>The fields 0 to LastIndex joined with "|".</summary>
        public static string MakePiped(List<string> Fields, int LastIndex)
        {
            return string.Join("|", Fields.Take(LastIndex + 1));
        }

        /// <summary>The text's lines that are not empty.</summary>
        public static List<string> BreakByTokens(string Text)
        {
            return Text.Split(new[] { "\r\n" }, System.StringSplitOptions.RemoveEmptyEntries).Where(l => l.Trim() != "").ToList();
        }

        public static List<string> BreakByPipes(string Line)
        {
            return Line.Split('|').ToList();
        }
    }
}

using System.Text.RegularExpressions;

namespace ZenleVo
{
    /// <summary>Text replacement helpers.</summary>
    public static class StringOperations
    {
        /// <summary>Every occurrence of Match in Source replaced by Replacement, the case ignored when IgnoreCase is set.</summary>
        public static string ReplaceMatch(string Source, string Match, string Replacement, bool IgnoreCase)
        {
            if (string.IsNullOrEmpty(Source) || string.IsNullOrEmpty(Match)) return Source ?? "";
            return Regex.Replace(Source, Regex.Escape(Match), (Replacement ?? "").Replace("$", "$$"), IgnoreCase ? RegexOptions.IgnoreCase : RegexOptions.None);
        }
    }
}

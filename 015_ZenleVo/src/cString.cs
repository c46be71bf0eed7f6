using System;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace ZenleVo
{
    /// <summary>String helpers.</summary>
    public static class cString
    {
        /// <summary>The value as text; "" for null or DBNull.</summary>
        public static string ForceStr(object Value) { return Value == null || Value is DBNull ? "" : Convert.ToString(Value); }
        /// <summary>The value as a number; 0 for null, DBNull or text that is no number.</summary>
        public static long ForceLong(object Value) { long n; return long.TryParse(ForceStr(Value), out n) ? n : 0; }
        public static int ForceInt(object Value) { return (int)ForceLong(Value); }
        /// <summary>The two texts are equal, case aside.</summary>
        public static bool StrEqualNC(this string Value, string Other) { return string.Equals(Value, Other, StringComparison.OrdinalIgnoreCase); }

        /// <summary>The text is not null and not empty.</summary>
        public static bool HasValue(this string Value)
        {
            return !string.IsNullOrEmpty(Value);
        }
        /// <summary>The order in which a person's name is written.</summary>
        public enum eNameFormat { FirstLast, LastFirst, TitleFirstLast }

        private static readonly string[] s_titles = { "MR", "MRS", "MS", "MISS", "DR", "PROF", "REV", "SIR", "MX", "LADY", "LORD" };

        /// <summary>Splits a full name such as "Dr John Paul Smith" into title, first, middle and last names.</summary>
        public static void SplitName(string FullName, out string Title, out string FirstName, out string MiddleName, out string LastName)
        {
            Title = FirstName = MiddleName = LastName = "";
            string[] parts = (FullName ?? "").Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            int start = 0;
            if (parts.Length > 1 && Array.IndexOf(s_titles, parts[0].TrimEnd('.').ToUpperInvariant()) >= 0)
            {
                Title = parts[0];
                start = 1;
            }
            int count = parts.Length - start;
            if (count <= 0) return;
            FirstName = parts[start];
            if (count == 1) return;
            LastName = parts[parts.Length - 1];
            if (count > 2) MiddleName = string.Join(" ", parts, start + 1, count - 2);
        }

        public static string StrTitleCase(string value)
        {
            if (string.IsNullOrEmpty(value)) return "";
            return CultureInfo.CurrentCulture.TextInfo.ToTitleCase(value.ToLower().Replace('_', ' '));
        }

        public static bool ValidateEmail(string value)
        {
            if (string.IsNullOrWhiteSpace(value)) return false;
            return Regex.IsMatch(value.Trim(), @"^[^@\s]+@[^@\s]+\.[^@\s]+$");
        }

        /// <summary>The text between the first Start and the next Finish after it, or "" where either is missing.</summary>
        public static string StrGetBetween(string value, string Start, string Finish)
        {
            if (string.IsNullOrEmpty(value)) return "";
            int from = value.IndexOf(Start, StringComparison.Ordinal);
            if (from < 0) return "";
            from += Start.Length;
            int to = value.IndexOf(Finish, from, StringComparison.Ordinal);
            if (to < 0) return "";
            return value.Substring(from, to - from);
        }

        /// <summary>Keeps the digits (and a leading minus), and the decimal point where AllowDecimalPoint is set.</summary>
        public static string StrStripNonNumeric(string value, bool AllowDecimalPoint)
        {
            if (string.IsNullOrEmpty(value)) return "";
            StringBuilder sb = new StringBuilder();
            foreach (char c in value)
            {
                if (char.IsDigit(c) || (c == '-' && sb.Length == 0) || (AllowDecimalPoint && c == '.'))
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }

        public static string Base64Encode(string value)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(value ?? ""));
        }

        /// <summary>Equal ignoring case.</summary>
        public static bool csEqualsI(this string value, string other)
        {
            return string.Equals(value, other, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>The non-empty name parts joined by single spaces.</summary>
        public static string ConcatNames(params string[] Parts)
        {
            return string.Join(" ", Array.FindAll(Parts, p => !string.IsNullOrWhiteSpace(p)).Select(p => p.Trim()));
        }
    }
}

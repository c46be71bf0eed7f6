using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;

namespace ClinicOffice
{
    /// <summary>Checks on text that the user typed.</summary>
    public static class Validator
    {
        public static bool IsInteger(string Value)
        {
            int i;
            return int.TryParse((Value ?? "").Trim(), NumberStyles.Integer, CultureInfo.CurrentCulture, out i);
        }

        public static bool IsInteger64CS(string Value)
        {
            long l;
            return long.TryParse((Value ?? "").Trim(), NumberStyles.Integer, CultureInfo.CurrentCulture, out l);
        }

        public static bool IsFloat(string Value)
        {
            double d;
            return double.TryParse((Value ?? "").Trim(), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out d);
        }

        /// <summary>One address: a local part, "@", and a domain with a dot, no spaces.</summary>
        public static bool ValidateEmail(string Email)
        {
            return Regex.IsMatch((Email ?? "").Trim(), @"^[^@\s]+@[^@\s]+\.[^@\s]+$");
        }

        /// <summary>Could be an address: something on each side of one "@", no spaces (the check when strict_email_validation is off).</summary>
        public static bool IsPossibleValidEmail(string Email)
        {
            return Regex.IsMatch((Email ?? "").Trim(), @"^[^@\s]+@[^@\s]+$");
        }

        /// <summary>Digits, spaces, brackets, dashes and a leading "+"; at least 6 digits.</summary>
        public static bool ValidateTelNum(string Tel)
        {
            string t = (Tel ?? "").Trim();
            return Regex.IsMatch(t, @"^\+?[0-9 ()\-]+$") && Regex.Matches(t, "[0-9]").Count >= 6;
        }

        public static bool ValidateNoIllegalFileNameChars(string Value)
        {
            return (Value ?? "").IndexOfAny(Path.GetInvalidFileNameChars()) < 0;
        }
    }
}

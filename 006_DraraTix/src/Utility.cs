using System;

namespace DraraTix.Utility
{
    /// <summary>
    /// String helpers as extension methods; NC = no case: the comparison ignores case.
    /// </summary>
    public static class StringExtensions
    {
        public static bool StrContainsNC(this string Value, string Find)
        {
            return Value != null && Find != null && Value.IndexOf(Find, StringComparison.OrdinalIgnoreCase) >= 0;
        }
    }
}

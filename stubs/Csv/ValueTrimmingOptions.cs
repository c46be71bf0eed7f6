// Stand-in for the outside Csv library's ValueTrimmingOptions: which field values lose their
// surrounding white space.
using System;

namespace Csv
{
    [Flags]
    public enum ValueTrimmingOptions
    {
        None = 0,
        UnquotedOnly = 1,
        QuotedOnly = 2,
        All = UnquotedOnly | QuotedOnly
    }
}

using System.Collections.Generic;
using System.Linq;

namespace ObvaNex
{
    public static class Helper
    {
        /// <summary>The ids picked last, by the name of their field ("per_id"), in a selection dialog.</summary>
        internal static readonly Dictionary<string, long[]> Selected = new Dictionary<string, long[]>();

        /// <summary>The amount rounded to two places.</summary>
        public static decimal RoundToPlaces(decimal Amount) { return System.Math.Round(Amount, 2); }

        public static long[] GetSelectedbjNums(string FieldName)
        {
            long[] ids;
            return Selected.TryGetValue(FieldName, out ids) ? ids : new long[0];
        }

        internal static void SetSelected(string FieldName, IEnumerable<long> Ids)
        {
            Selected[FieldName] = Ids.ToArray();
        }
    }
}

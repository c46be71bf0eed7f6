using System;

namespace PS
{
    /// <summary>Reads numbers from database values: null, DBNull and text that is no number give 0.</summary>
    public static class Parse
    {
        public static long ParseInt64(object Value)
        {
            long result;
            if (Value == null || Value == DBNull.Value)
                return 0;
            return long.TryParse(Convert.ToString(Value), out result) ? result : 0;
        }
    }
}

using System;

namespace ClinicOffice
{
    /// <summary>
    /// Values read from the database or an editor, with a default for null, DBNull and text that is no number.
    /// </summary>
    public static class Number
    {
        public static DateTime NzDate(object Value, DateTime Default)
        {
            DateTime v;
            return Value == null || Value is DBNull || !DateTime.TryParse(Convert.ToString(Value), out v) ? Default : v;
        }

        public static long NzLong(object Value, long Default = 0)
        {
            long v;
            return Value == null || Value is DBNull || !long.TryParse(Convert.ToString(Value), out v) ? Default : v;
        }
    }
}

using System;
using System.Data;

namespace CO_DB
{
    /// <summary>How a patient's name is written: Cap, the name as a caption (title, first name and surname).</summary>
    public enum ePatNameStyle { Cap }

    /// <summary>The consent panel's data helpers: a person's name, and a row's values with a null as empty.</summary>
    public static class CODAO
    {
        public static string PatName(long PerID, ePatNameStyle Style)
        {
            return SQL.Str("SELECT trim(trim(title || ' ' || firstname) || ' ' || lastname) FROM per WHERE id = {0}", CommandFlags.Parameters, PerID) ?? "";
        }

        public static int getInt(DataRow Row, string Column)
        {
            return Row[Column] is DBNull ? 0 : Convert.ToInt32(Row[Column]);
        }

        public static string getString(DataRow Row, string Column)
        {
            return Row[Column] is DBNull ? "" : Convert.ToString(Row[Column]);
        }

        /// <summary>DateTime.MinValue when the value is null.</summary>
        public static DateTime getDateTime(DataRow Row, string Column)
        {
            return Row[Column] is DBNull ? DateTime.MinValue : Convert.ToDateTime(Row[Column]);
        }
    }
}

using System.Reflection;
using System.Windows.Forms;
using CO_DB;

namespace ClinicOffice
{
    /// <summary>Helpers of the diary's appointment flyout (ucAppFlyout).</summary>
    public static class ClinicalOffice
    {
        /// <summary>Draws the control through a buffer, so it does not flicker while it is filled.</summary>
        public static void SetDoubleBuffered(Control Control)
        {
            typeof(Control).GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(Control, true, null);
        }

        /// <summary>The record's notes in the table (Maintenance.tbl_apps or tbl_patients); null without a record.</summary>
        public static string GetFieldValueText(string Table, long? ID)
        {
            if (!ID.HasValue || (Table != Maintenance.tbl_apps && Table != Maintenance.tbl_patients))
                return null;
            return SQL.Scalar("SELECT notes FROM " + Table + " WHERE id = {0}", CommandFlags.Parameters, ID.Value) as string;
        }
    }

    public static class DataHelpers
    {
        /// <summary>Zero, which no record has for id, as no value.</summary>
        public static long? ZeroToNothing(long Value) { return Value == 0 ? (long?)null : Value; }
    }
}

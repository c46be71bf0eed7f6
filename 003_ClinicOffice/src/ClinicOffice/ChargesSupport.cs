using System;
using System.Data;
using System.Windows.Forms;
using CO_DB;

namespace ClinicOffice
{
    /// <summary>Small helpers the charges screen uses: checked conversions, table columns, showing a form.</summary>
    public static partial class cCommon
    {
        /// <summary>True for true, "1", "true", "yes" or a non-zero number; false for anything else (null included).</summary>
        public static bool CK_BOOL(object Value)
        {
            if (Value == null || Value is DBNull) return false;
            if (Value is bool b) return b;
            string s = Value.ToString().Trim().ToLowerInvariant();
            return s == "true" || s == "yes" || (decimal.TryParse(s, out decimal d) && d != 0);
        }

        public static string CK_STR(object Value) { return Value == null || Value is DBNull ? "" : Value.ToString(); }

        public static long CK_LONG(object Value)
        {
            return Value == null || Value is DBNull || !long.TryParse(Value.ToString(), out long l) ? 0 : l;
        }

        /// <summary>Adds the column, typed as the table's column LikeColumn, unless the table has it.</summary>
        public static void DAddColumn(DataTable Table, string Name, string LikeColumn)
        {
            if (!Table.Columns.Contains(Name))
                Table.Columns.Add(Name, Table.Columns.Contains(LikeColumn) ? Table.Columns[LikeColumn].DataType : typeof(string));
        }

        /// <summary>Adds the column of the type unless the table has it.</summary>
        public static void DAddColumn(DataTable Table, string Name, DbType Type)
        {
            if (!Table.Columns.Contains(Name))
                Table.Columns.Add(Name, Type == DbType.String ? typeof(string) : typeof(object));
        }

        /// <summary>Shows the form modelessly, in front.</summary>
        public static void DShowForm(Form Form)
        {
            Form.Show();
            Form.BringToFront();
        }
    }

    /// <summary>The program's globals that the charges screen reads: its configuration and the main form's font size.</summary>
    public static class MyGlobs
    {
        public static readonly cConfigStore cfg = new cConfigStore();

        public static float MasterFormFontSize { get { return Control.DefaultFont.Size; } }
    }

    /// <summary>Settings kept by name in table options.</summary>
    public class cConfigStore
    {
        public string GetValue(string Key, string Default)
        {
            object v = SQL.Scalar("SELECT value FROM options WHERE name = {0}", CommandFlags.Parameters, Key);
            return v == null || v is DBNull ? Default : v.ToString();
        }

        public void SetValue(string Key, object Value)
        {
            SQL.Execute("INSERT INTO options (name, value) VALUES ({0}, {1}) ON CONFLICT (name) DO UPDATE SET value = EXCLUDED.value",
                CommandFlags.Parameters, Key, Convert.ToString(Value, System.Globalization.CultureInfo.InvariantCulture));
        }
    }

    /// <summary>The names of the settings (table options).</summary>
    public static class cSettings
    {
        /// <summary>When true, the charges screen offers Raise Invoices and keeps to a patient's appointment under way.</summary>
        public const string ENABLE_INVOICE_CHARGES = "ENABLE_INVOICE_CHARGES";
    }

    /// <summary>The entity kinds and calendars the diary opens forms for.</summary>
    public static class cScheduler
    {
        public const int EntityPersonNotes = 1;
        public const long NoCalendarID = 0;
    }

    /// <summary>The diary's look-ups and form opening that the charges screen uses.</summary>
    public static class cDiaryHelper
    {
        /// <summary>The patient's latest appointment of today that has started; null when there is none.</summary>
        public static cAppointment FindNewestCurrentAppointment(long PerID)
        {
            DataTable t = SQL.Table("SELECT id, per_id, staff_id, clinic_id FROM appointment WHERE per_id = {0} AND start::date = current_date AND start <= now() ORDER BY start DESC LIMIT 1",
                CommandFlags.Parameters, PerID);
            if (t.Rows.Count == 0) return null;
            DataRow r = t.Rows[0];
            return new cAppointment { app_id = (long)r["id"], app_patient_per_id = r["per_id"] as long?, app_staff_id = r["staff_id"] as long?, app_clinic_id = r["clinic_id"] as long? };
        }

        /// <summary>Opens the entity's form: a person-notes entity is a charge, opened in the charge editor.</summary>
        public static void DoOpenForm(long EntityID, int EntityType, long CalendarID, bool Modal, bool ReadOnly)
        {
            if (EntityType == cScheduler.EntityPersonNotes)
                ufmAddCharge.EditCharge(EntityID);
        }
    }
}

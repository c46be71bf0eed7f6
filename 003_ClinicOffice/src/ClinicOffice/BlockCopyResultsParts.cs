// The classes the block copy's results panel (ucBlockApptCopyResults) calls that no file holds:
// its appointment helpers (ApptBookFuncs), the record reader by table (PSDBNavigator), the
// caption flags, and the small format and setting helpers, over CO_DB.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using CO_DB;

namespace ZenleVo._ZenleVoApp { internal static class NamespaceMarker { } }

namespace ClinicOffice
{
    /// <summary>Checks of the block copy's results (the callers name it PSExc).</summary>
    public static class PSExc
    {
        public static void Assert(bool Condition)
        {
            if (!Condition) throw new InvalidOperationException("Assertion failed");
        }
    }

    public static class eLib
    {
        public const string CrLf = "\r\n";
        public static string JoinToString<T>(IEnumerable<T> Values, string Separator, bool Quote)
        {
            List<string> parts = new List<string>();
            foreach (T v in Values) parts.Add(Quote ? "'" + v + "'" : Convert.ToString(v));
            return string.Join(Separator, parts);
        }
        public static string FormatDateTime(DateTime Value) { return Value.ToString("g"); }
    }

    public static class SollaNex
    {
        public static string FormatDate(DateTime Value) { return Value.ToShortDateString(); }
    }

    /// <summary>The program (PSApp.TheApp): its main form's ribbon and its licence layer.</summary>
    public class PSApp
    {
        public static PSApp TheApp { get; } = new PSApp();
        public DevExpress.XtraBars.Ribbon.RibbonControl Ribbon { get { return null; } }
        /// <summary>The licence layer, which the program asks whether a module is licensed.</summary>
        public cSecurityLayer GetSecurityLayer() { return new cSecurityLayer(); }
    }

    public static class PSSettingsUtils
    {
        /// <summary>A setting of the program; DateFormat is the short date pattern of the culture.</summary>
        public static string GetString(PSApp App, string Name)
        {
            return Name == "DateFormat" ? System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern : "";
        }
    }

    public static class PSDBNavigator
    {
        /// <summary>The row of a table (or view) with the given id, by its key column (appid for Diary).</summary>
        public static DataRow LastRecordSelectByID(string Table, long ID)
        {
            string key = Table.Equals("Diary", StringComparison.OrdinalIgnoreCase) ? "appid" : "id";
            DataTable tbl = SQL.Table("SELECT * FROM " + Table.ToLowerInvariant() + " WHERE " + key + " = {0}", CommandFlags.Parameters, ID);
            return tbl.Rows.Count == 0 ? null : tbl.Rows[0];
        }
    }

    /// <summary>The flags of an appointment's info bar; Image is the caption's icon (none is set).</summary>
    public class PatientInfoBarFlags
    {
        public PatientInfoBarFlags(short Flags) { this.Flags = Flags; }
        public short Flags { get; }
        public Image Image { get { return null; } }
    }

    /// <summary>Appointment helpers of the block copy's results.</summary>
    public static class ApptBookFuncs
    {
        /// <summary>Shows the appointment in the diary, moving it to the appointment's day.</summary>
        public static void DisplayAppointment(DevExpress.XtraBars.Docking.DockPanel Panel, long AppID)
        {
            DataRow row = cApp.LastRecordSelectByID(AppID);
            ucDiaryFrame diary = cGlobals.MainForm?.FindDiaryFrame();
            if (row != null && diary != null)
                diary.SelectAppointment(AppID, Convert.ToDateTime(row["start"]));
        }

        public static void ViewAppDetails(long AppID) { DisplayAppointment(null, AppID); }

        /// <summary>Removes the copied appointments.</summary>
        public static void UndoCopyApps(List<long> AppIDs)
        {
            foreach (long id in AppIDs)
                SQL.Execute("DELETE FROM appointment WHERE id = {0}", CommandFlags.Parameters, id);
        }
    }
}

namespace ZenleVo
{
    public static class cDataTypeUtils
    {
        public static long ObjectToLong(object Value) { return Value == null || Value == DBNull.Value ? 0 : Convert.ToInt64(Value); }
        public static short ObjectToInt16(object Value) { return Value == null || Value == DBNull.Value ? (short)0 : Convert.ToInt16(Value); }
        public static DateTime ObjectToDateTime(object Value) { return Value == null || Value == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(Value); }
    }
}

using System;
using System.Data;
using ClinicOffice;
using DevExpress.XtraEditors;

namespace PostgreSQLDB
{
    /// <summary>
    /// The connection string the data code opens PgSqlConnection with, built from the cGlobals database settings.
    /// </summary>
    public static class SystemUtils
    {
        public static string dbConnectionString
        {
            get
            {
                return "Host=" + cGlobals.DBHost + ";Port=" + cGlobals.DBPort + ";Database=" + cGlobals.DBName +
                       ";Username=" + cGlobals.DBUser + ";Password=" + cGlobals.DBPassword;
            }
        }

        /// <summary>The program has its staff area: staff can be listed and chosen.</summary>
        public static bool HAS_Staff_area { get { return true; } }

        /// <summary>A value for a command parameter: text loses the NUL characters PostgreSQL refuses; other values pass as they are.</summary>
        public static object cleanSQLString(object Value)
        {
            string text = Value as string;
            return text == null ? Value : text.Replace("\0", "");
        }

        /// <summary>A column's value as text (booleans as PostgreSQL writes them, "t" / "f"), or Default when it is null.</summary>
        public static string GetSafeDataRow(DataRow Row, string Column, string Default = "")
        {
            object value = Row[Column];
            if (value == DBNull.Value) return Default;
            if (value is bool) return (bool)value ? "t" : "f";
            return Convert.ToString(value);
        }

        public static decimal GetSafeDataRowDecimal(DataRow Row, string Column)
        {
            return Row[Column] == DBNull.Value ? 0m : Convert.ToDecimal(Row[Column]);
        }

        public static void ShowSystemErrorMessage(Exception ex)
        {
            XtraMessageBox.Show(ex.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
        }

        public static void ShowMessageBox(string Caption, string Text, MsgBoxStyle Style)
        {
            XtraMessageBox.Show(Text, Caption, System.Windows.Forms.MessageBoxButtons.OK,
                Style == MsgBoxStyle.Exclamation ? System.Windows.Forms.MessageBoxIcon.Exclamation : System.Windows.Forms.MessageBoxIcon.Information);
        }
    }

    public enum MsgBoxStyle { Information, Exclamation }

    /// <summary>Holds a disposable value (set now or later) and disposes it with itself.</summary>
    public class Disposable<T> : IDisposable where T : class, IDisposable
    {
        public T value;
        public Disposable() { }
        public Disposable(T Value) { value = Value; }
        public void Dispose() { value?.Dispose(); }
    }
}

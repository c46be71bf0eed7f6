using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CO_Plugin;

namespace ClinicOffice
{
    public enum enumAppMode { STANDALONE, ADVANCED }

    /// <summary>
    /// The program-wide things the e-mail frame reaches through one name: the plug-in's database
    /// access, the logged-on staff member, the mail account in use, temp folders, shared images
    /// and the main form's frames.
    /// </summary>
    public static class Global
    {
        public static clsPlugin MyPlugin = new clsPlugin();
        public static clsApp MyApp = new clsApp();
        public static clsConnection MyCon = new clsConnection();
        public static cFramework gblFramework = new cFramework();
        public static enumAppMode AppMode = enumAppMode.STANDALONE;

        public static long CurUserID { get { return COLib.Staff.Current?.ID ?? ZenleVo.cMisc.LastLoggedOnStaffID; } }

        /// <summary>The administrator (ADM) has level 4, everyone else 1.</summary>
        public static int CurAccessRightsLevel { get { return CurUserHotdeskUserName == "ADM" ? 4 : 1; } }
        public static string CurUserHotdeskUserName { get { return CO_DB.SQL.Str("SELECT username FROM staff WHERE id = {0}", CO_DB.CommandFlags.Parameters, CurUserID); } }

        /// <summary>The logged-on staff member's first mail account (by name); null when there is none.</summary>
        public static cEmailacc CurrentEmailAcct
        {
            get
            {
                object id = CO_DB.SQL.Scalar("SELECT id FROM emailacc WHERE owner_staff_id = {0} ORDER BY lower(name) LIMIT 1", CO_DB.CommandFlags.Parameters, CurUserID);
                return id == null ? null : cEmailacc.Load(Convert.ToInt64(id));
            }
        }

        public static string STR_PATH_TEMP { get { return Path.GetTempPath(); } }
        public static string STR_PATH_TEMP_USERDOCUMENTS { get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "ClinicOffice", "Temp"); } }

        public static ImageList imageListSmall2 = new ImageList();
        public static PictureBox imgInformationIcon = new PictureBox { Image = SystemIcons.Information.ToBitmap() };
        public static Label lblFont = new Label();

        public static void AdoDbUtils_ExecuteNonQuery(string sql, params SQLParam[] values)
        {
            MyPlugin.DataOp_RunActionQuery(sql, values);
        }

        /// <summary>The first column of the first row as a number; 0 when there is no row.</summary>
        public static long AdoDbUtils_ExecuteScalar(string sql, params SQLParam[] values)
        {
            DataTable tbl = MyPlugin.DataOp_RunLocalDataReader(sql, values);
            return tbl.Rows.Count == 0 || tbl.Rows[0][0] == DBNull.Value ? 0 : Convert.ToInt64(tbl.Rows[0][0]);
        }
    }

    /// <summary>The main form's frames as the e-mail frame asks about them.</summary>
    public class cFramework
    {
        public HostedFrame CurrentFrame { get { return cGlobals.MainForm?.CurrentFrame; } }
        public bool IsCurFrame(HostedFrame frame) { return CurrentFrame == frame; }
    }

    /// <summary>The program's warnings and the dialogs it remembers closing.</summary>
    public class clsApp
    {
        /// <summary>Shows the warning (with the count where it has one) and gives the answer.</summary>
        public DialogResult WarnShowMessage(WarnMessages.enumMessage Message, int Count = 0)
        {
            return MessageBox.Show(WarnMessages.Text(Message, Count), "Warning", WarnMessages.Buttons(Message), MessageBoxIcon.Warning);
        }

        public void PersistDialogClosedState(string Title, string Text)
        {
            MessageBox.Show(Text, Title);
        }
    }

    /// <summary>Reads rows of the program's database by table and condition.</summary>
    public class clsConnection
    {
        public DataSet ResultsetSelectEmpty(string Fields, string Table, string Where)
        {
            var ds = new DataSet();
            ds.Tables.Add(Global.MyPlugin.DataOp_RunLocalDataReader("SELECT " + Fields + " FROM " + Table + " " + Where));
            return ds;
        }
    }

    /// <summary>A named value of an SQL statement (@name).</summary>
    public class SQLParam
    {
        public SQLParam(string Name, object Value)
        {
            this.Name = Name;
            this.Value = Value;
        }

        public string Name { get; }
        public object Value { get; }
    }
}

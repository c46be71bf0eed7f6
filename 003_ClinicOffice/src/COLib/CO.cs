using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using CO_DB;

namespace COLib
{
    /// <summary>
    /// The program's core calls into the database: options, stored functions, the clinic's words and e-mail.
    /// </summary>
    public static class CO
    {
        /// <summary>
        /// True from a successful log-on; the clinic is the logged-on staff member's.
        /// </summary>
        public static bool LoggedOn;
        public static long ClinicID;

        public delegate void cInitializeFacilities();
        public static event cInitializeFacilities OnInitializeFacilities;

        /// <summary>
        /// Dialogs that LoadDialogOnce opens by name.
        /// </summary>
        public static Dictionary<string, Func<Form>> Dialogs = new Dictionary<string, Func<Form>>();
        private static Dictionary<string, Form> m_openDialogs = new Dictionary<string, Form>();

        public static void Log(string Msg)
        {
            Trace.WriteLine(Msg);
        }

        public static void InitializeFacilities()
        {
            OnInitializeFacilities?.Invoke();
        }

        /// <summary>
        /// Calls a stored function with the given arguments; ReturnDecl names its result type in quotes,
        /// e.g. "@ReturnValue('varchar(200)') output". The result comes back as a string, empty for null.
        /// </summary>
        public static string RunStoredProc(string ProcName, string ReturnDecl, params object[] Args)
        {
            int q = ReturnDecl.IndexOf('\'');
            string type = ReturnDecl.Substring(q + 1, ReturnDecl.IndexOf('\'', q + 1) - q - 1);
            string[] names = new string[Args.Length];
            for (int i = 0; i < Args.Length; i++)
                names[i] = "{" + i + "}";
            return SQL.Str("SELECT CAST(" + ProcName + "(" + string.Join(",", names) + ") AS " + type + ")", CommandFlags.Parameters, Args);
        }

        /// <summary>
        /// The id of the named option, -1 when there is none.
        /// </summary>
        public static int GetOptionsID(string Name)
        {
            object id = SQL.Scalar("SELECT id FROM options WHERE name = {0}", CommandFlags.Parameters, Name);
            return id == null ? -1 : Convert.ToInt32(id);
        }

        /// <summary>
        /// The clinic's own word for Word, or Word itself where the clinic has none.
        /// </summary>
        public static string LookupWord(string Word)
        {
            return SQL.Scalar("SELECT text FROM words WHERE word = {0}", CommandFlags.Parameters, Word) as string ?? Word;
        }

        /// <summary>
        /// The current clinic's e-mail address; WithName gives it as "Clinic Name &lt;address&gt;".
        /// </summary>
        public static string GetClinicEmail(bool WithName)
        {
            string email = SQL.Scalar("SELECT email FROM clinic WHERE id = {0}", CommandFlags.Parameters, ClinicID) as string ?? string.Empty;
            if (!WithName || email.Length == 0)
                return email;
            return SQL.Scalar("SELECT name FROM clinic WHERE id = {0}", CommandFlags.Parameters, ClinicID) + " <" + email + ">";
        }

        /// <summary>
        /// Opens the dialog registered under Name, or brings it to the front when it is open already.
        /// </summary>
        public static void LoadDialogOnce(string Name)
        {
            Form f;
            if (m_openDialogs.TryGetValue(Name, out f) && !f.IsDisposed)
            {
                f.BringToFront();
                return;
            }
            Func<Form> create;
            if (!Dialogs.TryGetValue(Name, out create))
                return;
            f = create();
            m_openDialogs[Name] = f;
            f.Show();
        }

        /// <summary>An empty 16 x 16 picture, for a tab or button that shows none.</summary>
        public static readonly System.Drawing.Image BlankImage16 = new System.Drawing.Bitmap(16, 16);

        /// <summary>The table that keeps the revisions (audit rows) of a table.</summary>
        public static string RevisionTableName(string TableName)
        {
            return "audit_" + TableName;
        }

        /// <summary>
        /// Shows the revisions of one record from its revision table, or says that none are kept.
        /// </summary>
        public static void RevisionTrackingEnquiry(string RevisionTable, long RecordID)
        {
            if (SQL.Scalar("SELECT to_regclass({0})::text", CommandFlags.Parameters, RevisionTable.ToLower()) is DBNull)
            {
                SelectMessageBox("No revisions are kept for this form.");
                return;
            }
            using (var frm = new Form { Text = "Revisions", Width = 700, Height = 400 })
            {
                frm.Controls.Add(new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, DataSource = SQL.Table("SELECT * FROM " + RevisionTable + " WHERE record_id = {0}", CommandFlags.Parameters, RecordID) });
                frm.ShowDialog();
            }
        }

        /// <summary>The standard buttons of a button editor: Count plain buttons with the caption and image given.</summary>
        public static DevExpress.XtraEditors.Controls.EditorButton[] ButtonEdit_Buttons_Standard(int Count, string Caption, System.Drawing.Image Image)
        {
            var buttons = new DevExpress.XtraEditors.Controls.EditorButton[Count];
            for (int i = 0; i < Count; i++)
                buttons[i] = new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, Caption, -1, true, true, false,
                                                                             DevExpress.XtraEditors.ImageLocation.Default, Image, null, null);
            return buttons;
        }

        public static void InfoMessage(string Msg)
        {
            MessageBox.Show(Msg, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void SelectMessageBox(string Msg)
        {
            MessageBox.Show(Msg, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}

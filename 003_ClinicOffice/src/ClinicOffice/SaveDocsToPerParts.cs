using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Devart.Data.PostgreSql;
using Npgsql;
using NpgsqlTypes;
using CO_DB;

namespace ClinicOffice
{
    /// <summary>
    /// The data layer frmSaveDocsToPer was written against (a SQL Server one, '?' placeholders), run on this
    /// program's database: the queries' SQL Server forms that PostgreSQL cannot run (CONVERT(type, value) and
    /// '+' joining strings) are read as CAST and '||'; each value is handed over untyped, so the server reads it
    /// as the column it is compared with.
    /// </summary>
    public static class cDBMisc
    {
        public static NpgsqlParameter DBP(string Name, object Value)
        {
            return new NpgsqlParameter(Name.TrimStart('@'), NpgsqlDbType.Unknown)
            {
                Value = Value == null ? (object)DBNull.Value : Value is DateTime d ? d.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) : Convert.ToString(Value, CultureInfo.InvariantCulture)
            };
        }

        public static string ToPostgreSQL(string Sql)
        {
            Sql = Regex.Replace(Sql, @"CONVERT\(\s*(\w+(?:\(\d+\))?)\s*,\s*([^()]+?)\s*\)", "CAST($2 AS $1)", RegexOptions.IgnoreCase);
            return Regex.Replace(Sql, @"'\s*\+\s*(?=\S)|(?<=\S)\s*\+\s*'", m => m.Value.StartsWith("'") ? "' || " : " || '");
        }

        private static PgSqlCommand Command(PgSqlConnection Conn, string Sql, NpgsqlParameter[] Params)
        {
            int n = 0;
            var cmd = new PgSqlCommand(Regex.Replace(ToPostgreSQL(Sql), @"\?", m => "@" + Params[n++].ParameterName), Conn);
            foreach (NpgsqlParameter p in Params)
                cmd.Parameters.Add(p);
            return cmd;
        }

        public static DataTable ExecDataTable(string ConnectString, string Sql, bool Unused, params NpgsqlParameter[] Params)
        {
            var tbl = new DataTable();
            using (var conn = new PgSqlConnection(ConnectString))
            using (PgSqlCommand cmd = Command(conn, Sql, Params))
                new PgSqlDataAdapter(cmd).Fill(tbl);
            return tbl;
        }

        /// <summary>The query's first value as T; default(T) when it gives no row or a null.</summary>
        public static T ExecQueryScalarValue<T>(string ConnectString, string Sql, bool Unused, params NpgsqlParameter[] Params)
        {
            DataTable tbl = ExecDataTable(ConnectString, Sql, Unused, Params);
            if (tbl.Rows.Count == 0 || tbl.Rows[0][0] is DBNull)
                return default(T);
            Type t = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            return (T)Convert.ChangeType(tbl.Rows[0][0], t, CultureInfo.InvariantCulture);
        }

        /// <summary>The folder documents and images are kept under (option DocsBasePath; else the program's data folder).</summary>
        public static string GetBasePath()
        {
            string path = SQL.Str("SELECT value FROM options WHERE name = 'DocsBasePath'");
            return string.IsNullOrEmpty(path) ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "ClinicOffice") : path;
        }
    }

    /// <summary>The program's connection, as cDBMisc's callers name it.</summary>
    public static class cCO
    {
        public static string m_ConnectString => PostgreSQLDB.SystemUtils.dbConnectionString;
    }

    /// <summary>The program's message boxes as frmSaveDocsToPer names them.</summary>
    public static class xtraMessageBox
    {
        public static void Warning(string Text) { MessageBox.Show(Text, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning); }
        public static void Error(string Text) { MessageBox.Show(Text, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error); }
        public static DialogResult Error(IWin32Window Owner, string Text, string Caption, MessageBoxButtons Buttons) { return MessageBox.Show(Owner, Text, Caption, Buttons, MessageBoxIcon.Error); }
        public static DialogResult Error(string Text, string Caption, MessageBoxButtons Buttons) { return MessageBox.Show(Text, Caption, Buttons, MessageBoxIcon.Error); }
        public static DialogResult AskDefaultNo(string Text) { return MessageBox.Show(Text, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2); }
    }

    /// <summary>A person's name for a message (table per).</summary>
    public class cPersonLookupEdit
    {
        public static string LookupName(long? PerID)
        {
            return PerID == null ? "" : SQL.Str("SELECT trim(title || ' ' || firstname || ' ' || lastname) FROM per WHERE id = {0}", CommandFlags.Parameters, PerID.Value);
        }
    }

    /// <summary>A date as day, weekday and date (e.g. "Mon 14/12/2026").</summary>
    public static class cdxDateEdit
    {
        public static string DWDMY(DateTime Date) { return Date.ToString("ddd dd/MM/yyyy"); }
    }

    /// <summary>The contacts' image folder under the documents' base folder.</summary>
    public static class cImage
    {
        public static string GetContactImageDir(string BasePath) { return Path.Combine(BasePath, "ContactImages"); }

        /// <summary>True when the folder exists (or can be made) and a file can be written in it.</summary>
        public static bool CanSaveContactImages(string ConnectString, string BasePath)
        {
            try
            {
                string dir = Directory.CreateDirectory(GetContactImageDir(BasePath)).FullName;
                string probe = Path.Combine(dir, Guid.NewGuid().ToString("N"));
                File.WriteAllText(probe, "");
                File.Delete(probe);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }

    /// <summary>The form a clinical-notes dialog is hosted on; EMPTY: none (the person's own documents).</summary>
    public class cCN_Dialog_Host
    {
        public static readonly cCN_Dialog_Host EMPTY = new cCN_Dialog_Host();
        public string OriginFormTable { get; set; } = "";
    }

    /// <summary>Shows a person's documents: the person's editor, which holds them.</summary>
    public static class cPatientDocLookupEdit
    {
        public static void PromptPatientDoc(string ConnectString, string OriginFormTable, long PerID, bool Unused1, bool Unused2)
        {
            cDBForms.ShowDBForm(typeof(frmEditorPatient), "Documents", PerID);
        }
    }

    /// <summary>The forms frmSaveDocsToPer opens by type (its file names this class cMisc).</summary>
    public static class cDBForms
    {
        /// <summary>Opens the person's editor (the form type's page, case and session are where this program keeps none).</summary>
        public static void ShowDBForm(Type FormType, string Page, long PerID, params long?[] Ids)
        {
            ((cController)cGlobals.MainForm.Controller).ShowCorrectPerEditor(PerID);
        }
    }

    /// <summary>The small "please wait" window of a long step.</summary>
    public class wfrmWait : Form
    {
        public wfrmWait()
        {
            Text = "Please wait";
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            ClientSize = new System.Drawing.Size(240, 50);
            Controls.Add(new Label { Text = "Please wait...", Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleCenter });
        }
    }

    /// <summary>Files one document into the person's documents (table doc) under its title.</summary>
    public class frmImportDocAnotherImage : Form
    {
        public DevExpress.XtraEditors.TextEdit edTitle = new DevExpress.XtraEditors.TextEdit();
        public string SourceFilePath { get; set; }
        public long PerID { get; set; }
        private readonly string m_verbCap;

        public frmImportDocAnotherImage(string VerbCap) { m_verbCap = VerbCap; }

        public void ImportFile(out string SavedToLocationDescr, out int OtherValue, bool Unused)
        {
            SavedToLocationDescr = "patient documents";
            OtherValue = 0;
            cDoc doc = cDoc.New(PerID);
            doc.Name = edTitle.Text;
            doc.StoreFile(SourceFilePath);
            doc.Save();
        }
    }

    public static class SaveDocsExtensions
    {
        public static string csToLower(this string Value) { return (Value ?? "").ToLower(); }
        public static bool csHasNoContent(this string Value) { return string.IsNullOrWhiteSpace(Value); }
        public static string[] csToArray(this IEnumerable<string> Values) { return Values.ToArray(); }
        public static object ItemEx(this DataRow Row, string Column) { return Row[Column] is DBNull ? null : Row[Column]; }
    }
}

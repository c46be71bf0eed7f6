using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CO_DB;

// Namespaces the e-sign manager names in using directives and takes no type from.
namespace PSOutlook { }
namespace PSClinicOfficeDB { }
namespace PSPatientPortal { }

namespace ClinicOffice
{
    /// <summary>
    /// The e-sign manager's members that its file names and does not hold: its stored settings, the monitor of the
    /// documents sent for signature, their local rows (table esign_doc) and the server's address.
    /// </summary>
    public partial class frmESignManager
    {
        /// <summary>The documents this session watches; the manager lists them.</summary>
        internal static readonly cESignMonitor ESignMonitor = new cESignMonitor { MonitorDocIDs = new List<string>() };

        private static string ESignServerURI { get { return Properties.Settings.Default.ESignServerURI; } }

        private static long LoginStaffID { get { return COLib.Staff.Current == null ? 0 : COLib.Staff.Current.ID; } }

        private static string ESignManagerFormPos { get { return Properties.Settings.Default.ESignManagerFormPos; } set { Properties.Settings.Default.ESignManagerFormPos = value; } }
        private static string ESignManagerFrmGrid { get { return Properties.Settings.Default.ESignManagerFrmGrid; } set { Properties.Settings.Default.ESignManagerFrmGrid = value; } }
        private static bool ESignManagerAllUsers { get { return Properties.Settings.Default.ESignManagerAllUsers; } set { Properties.Settings.Default.ESignManagerAllUsers = value; } }

        /// <summary>The window's place and size as "x,y,width,height"; a value that is not one leaves it where it is.</summary>
        private string FormPos
        {
            get { return Bounds.X + "," + Bounds.Y + "," + Bounds.Width + "," + Bounds.Height; }
            set
            {
                int[] p = (value ?? "").Split(',').Select(s => int.TryParse(s, out int v) ? v : -1).ToArray();
                if (p.Length == 4 && p[2] > 0 && p[3] > 0)
                    Bounds = new Rectangle(p[0], p[1], p[2], p[3]);
            }
        }

        /// <summary>Asks the e-sign server which documents sent for signature are pending.</summary>
        private void CheckForLiveUpdates() { ESignMonitor.CheckMonitoredDocs(); }

        /// <summary>The watched documents' rows (those of the staff member the filter names, or all).</summary>
        private static DataTable Ply_sel_ESignDocs(string Filter, List<string> DocIDs)
        {
            long[] ids = DocIDs.Select(s => long.TryParse(s, out long v) ? v : 0).ToArray();
            return SQL.Table("SELECT id, description, per_name, status, created, staff_id, per_id, unread FROM esign_doc WHERE id = ANY({0})"
                + (Filter == "" ? "" : " AND " + Filter) + " ORDER BY created DESC, id DESC", CommandFlags.Parameters, ids);
        }

        private static DataRow GetESignJobRow(int DocID)
        {
            DataTable t = SQL.Table("SELECT * FROM esign_doc WHERE id = {0}", CommandFlags.Parameters, DocID);
            return t.Rows.Count == 0 ? null : t.Rows[0];
        }

        /// <summary>The document is watched no more (it is gone from the server).</summary>
        private static void TempDeleteMonitorJob(int DocID) { ESignMonitor.MonitorDocIDs.Remove(DocID.ToString()); }

        private static string FormatException(Exception x)
        {
            while (x.InnerException != null) x = x.InnerException;
            return x.Message;
        }
    }

    public partial class cESignMonitor
    {
        /// <summary>
        /// The pending jobs of this practice's web code on the e-sign server (setting ESignServerURI; none without it)
        /// become the watched documents: each is a row of esign_doc (a new one unread).
        /// </summary>
        private void ReadPendingJobs()
        {
            string url = Properties.Settings.Default.ESignServerURI;
            if (string.IsNullOrEmpty(url))
                return;
            var svc = new ESignServer.ServiceClient(url.StartsWith("https:/") ? ESignServer.ServiceClient.EndpointConfiguration.ServiceHttpsSoap
                : ESignServer.ServiceClient.EndpointConfiguration.ServiceHttpSoap, url);
            ESignServer.EJobInfos jobs = ((ESignServer.IESignServer)svc).GetPendingJobs(new ESignServer.ESignJob
                { WebCode = Properties.Settings.Default.EDocsWebcode, CustRef = Properties.Settings.Default.EDocsCustRef });
            var ids = new List<string>();
            foreach (ESignServer.EJobInfo job in jobs.JobList ?? new ESignServer.EJobInfo[0])
                ids.Add(Convert.ToString(SQL.Scalar("INSERT INTO esign_doc (jobcode, description, per_name, per_id, staff_id, status) VALUES ({0}, {1}, {2}, {3}, {4}, {5}) "
                    + "ON CONFLICT (jobcode) DO UPDATE SET status = EXCLUDED.status RETURNING id", CommandFlags.Parameters,
                    job.JobCode, job.Name ?? "", job.PerName ?? "", (object)job.per_id ?? DBNull.Value, (object)job.staff_id ?? DBNull.Value, job.Status.ToString())));
            MonitorDocIDs = ids;
        }
    }

    /// <summary>The e-sign documents' rows as the manager reads them.</summary>
    public static class ESignDocRow
    {
        public static long ESignStaffID(this DataRow Row) { return Row["staff_id"] is DBNull ? 0 : Convert.ToInt64(Row["staff_id"]); }
        public static bool ESignIsUnread(this DataRow Row) { return Row["unread"] is bool b && b; }

        /// <summary>Opens the document's window (the patient window that asks is its owner when given).</summary>
        public static void OpenESignDoc(this DataRow Row, frmPatient Owner)
        {
            if (Row != null)
                FormMain.OpenClonedForm(typeof(frmESign), new[] { typeof(int) }, new object[] { Convert.ToInt32(Row["id"]) }, new[] { Convert.ToString(Row["description"]) }, false);
        }

        public static string Nvl(this string Value, string Default) { return string.IsNullOrEmpty(Value) ? Default : Value; }
    }

    /// <summary>The patient's window as the e-sign manager names it: the patient editor.</summary>
    public class frmPatient : frmEditorPatient { }

    /// <summary>Opens the program's windows by type, as the main window does for screens that may stand more than once.</summary>
    public static class FormMain
    {
        /// <summary>A new window of the type made with the arguments, its caption the strings joined; modal when Modal.</summary>
        public static Form OpenClonedForm(Type FormType, Type[] ArgTypes, object[] Args, string[] Captions, bool Modal)
        {
            var frm = (Form)FormType.GetConstructor(ArgTypes).Invoke(Args);
            frm.Text = string.Join(" - ", Captions);
            if (Modal) { using (frm) frm.ShowDialog(cGlobals.MainForm); }
            else frm.Show(cGlobals.MainForm);
            return frm;
        }

        public static Form OpenScreen(Type FormType, Type[] ArgTypes, object[] Args)
        {
            var frm = (Form)FormType.GetConstructor(ArgTypes).Invoke(Args);
            frm.Show(cGlobals.MainForm);
            return frm;
        }
    }

    public static partial class MainForm
    {
        /// <summary>The open window of the type, if any.</summary>
        public static T FindClonedForm<T>(Form Asker) where T : Form { return Application.OpenForms.OfType<T>().FirstOrDefault(); }
    }

    /// <summary>The help files: Help/&lt;name&gt;.txt beside the program.</summary>
    public static class HelpBuilder
    {
        public static string GetHelpFilename(string Name)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Help" + Name.Replace('\\', Path.DirectorySeparatorChar) + ".txt");
        }
    }

    /// <summary>A help page (setting HelpUrl and the link) in a browser window.</summary>
    public class frmHelp : DevExpress.XtraEditors.XtraForm
    {
        public frmHelp(string Link)
        {
            Text = Link;
            Size = new Size(800, 600);
            var browser = new WebBrowser { Dock = DockStyle.Fill };
            Controls.Add(browser);
            if (Properties.Settings.Default.HelpUrl != "")
                browser.Navigate(Properties.Settings.Default.HelpUrl.TrimEnd('/') + "/" + Uri.EscapeDataString(Link));
        }
    }

    /// <summary>A document sent for signature: its name, patient, status and when it was sent; opening it marks it read.</summary>
    public class frmESign : DevExpress.XtraEditors.XtraForm
    {
        private readonly Label lbDoc = new Label { Dock = DockStyle.Fill, Name = "lbDoc", Padding = new Padding(12) };

        public frmESign(int DocID)
        {
            Size = new Size(420, 220);
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(lbDoc);
            LoadDocID(DocID);
        }

        public void LoadDocID(int DocID)
        {
            DataTable t = SQL.Table("SELECT * FROM esign_doc WHERE id = {0}", CommandFlags.Parameters, DocID);
            if (t.Rows.Count == 0)
                return;
            DataRow r = t.Rows[0];
            lbDoc.Text = r["description"] + "\n\nPatient: " + r["per_name"] + "\nStatus: " + r["status"] + "\nSent: " + r["created"];
            SQL.Execute("UPDATE esign_doc SET unread = false WHERE id = {0}", CommandFlags.Parameters, DocID);
        }
    }
}

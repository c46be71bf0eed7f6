using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CO_DB;

namespace ClinicOffice
{
    /// <summary>The kind of person a consent panel shows.</summary>
    public enum ePerType { Patient, Contact }

    /// <summary>The change kinds as the consent panel names them (the members of eChangeType), and the person changed.</summary>
    public partial class cChangeInfo
    {
        public static class changeType
        {
            public const eChangeType Notes = eChangeType.Notes;
            public const eChangeType Inserted_ZClinicConsent = eChangeType.Inserted_ZClinicConsent;
            public const eChangeType Updated_ZClinicConsent = eChangeType.Updated_ZClinicConsent;
            public const eChangeType Inserted_Person = eChangeType.Inserted_Person;
            public const eChangeType Updated_Person = eChangeType.Updated_Person;
            public const eChangeType Inserted_ClinicConsent = eChangeType.Inserted_ClinicConsent;
            public const eChangeType Updated_ClinicConsent = eChangeType.Updated_ClinicConsent;
        }

        public long PerID;
        /// <summary>A change that concerns everyone (not one person's records).</summary>
        public bool global;
    }

    public static class Dialog
    {
        public static DialogResult Question(string Title, string Text)
        {
            return MessageBox.Show(Text, Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }
    }

    /// <summary>The quick notes shown with a search's results: the latest the consent panel gave.</summary>
    public static class FrmSearchResults
    {
        public static string[] QuickNotes { get; private set; } = new string[0];
        public static void ShowUpdateQuickNoteAsync(string[] Texts) { QuickNotes = Texts; }
    }

    /// <summary>The clinic's information and the consent note templates, as the consent panel uses them.</summary>
    public static class Procedure
    {
        /// <summary>The organisation's trading name (option OrganisationTradingNameHTML), "" when unset.</summary>
        public static string OrganisationTradingNameHTML
        {
            get { return SQL.Str("SELECT value FROM options WHERE name = 'OrganisationTradingNameHTML'") ?? ""; }
        }

        /// <summary>Sets the clinic information up: the trading name is the logged-on clinic's name.</summary>
        public static void DoClinicInformationSettings()
        {
            string name = SQL.Str("SELECT name FROM clinic WHERE id = {0}", CommandFlags.Parameters, COLib.Staff.Current == null ? 1 : COLib.Staff.Current.ClinicID) ?? "";
            SQL.Execute("INSERT INTO options (name, value) VALUES ('OrganisationTradingNameHTML', {0}) ON CONFLICT (name) DO UPDATE SET value = EXCLUDED.value",
                CommandFlags.Parameters, System.Net.WebUtility.HtmlEncode(name));
        }

        /// <summary>
        /// Edits the consents' note templates (the wording of each consent); Print hands the chosen template to OnPrint.
        /// </summary>
        public static void EditNoteTemplates(long PerID, Action<string> OnPrint)
        {
            DataTable templates = SQL.Table("SELECT con_id, con_description, con_template FROM clinic_consent ORDER BY con_description");
            using (var frm = new Form { Text = "Note templates", Size = new Size(560, 400), StartPosition = FormStartPosition.CenterParent })
            {
                var list = new ListBox { Dock = DockStyle.Left, Width = 180, DataSource = templates, DisplayMember = "con_description" };
                var memo = new TextBox { Dock = DockStyle.Fill, Multiline = true, ScrollBars = ScrollBars.Vertical, Name = "memo" };
                var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
                var close = new Button { Text = "Close", DialogResult = DialogResult.Cancel };
                var print = new Button { Text = "Print" };
                var save = new Button { Text = "Save" };
                buttons.Controls.AddRange(new Control[] { close, print, save });
                frm.Controls.AddRange(new Control[] { memo, list, buttons });
                DataRowView Current() { return list.SelectedItem as DataRowView; }
                list.SelectedIndexChanged += (s, e) => memo.Text = Current() == null ? "" : Convert.ToString(Current()["con_template"]);
                save.Click += (s, e) =>
                {
                    if (Current() == null) return;
                    SQL.Execute("UPDATE clinic_consent SET con_template = {0} WHERE con_id = {1}", CommandFlags.Parameters, memo.Text, Current()["con_id"]);
                    Current()["con_template"] = memo.Text;
                    cDBase.Default.ReportChangedInfo(new[] { new cChangeInfo("consent", Convert.ToInt64(Current()["con_id"])) { Type = eChangeType.Updated_ClinicConsent } }, "consent");
                };
                print.Click += (s, e) => { if (Current() != null) OnPrint(memo.Text); };
                frm.ShowDialog();
            }
        }
    }

    /// <summary>Makes the printed document of a consent.</summary>
    public static class ConsentReportFactory
    {
        public enum ConsentType { Consent_Default }

        /// <summary>
        /// A page: the consent's name, the person, its wording (the template), when it was given and the signature.
        /// </summary>
        public static Image CreateDocument(ConsentType Type, string PersonName, string Description, string Template, DateTime? GivenOn, Image Signature)
        {
            var page = new Bitmap(827, 1169);
            using (Graphics g = Graphics.FromImage(page))
            using (var title = new Font(FontFamily.GenericSansSerif, 18, FontStyle.Bold))
            using (var body = new Font(FontFamily.GenericSansSerif, 11))
            {
                g.Clear(Color.White);
                g.DrawString(Description, title, Brushes.Black, 60, 60);
                g.DrawString(PersonName, body, Brushes.Black, 60, 110);
                g.DrawString(Template, body, Brushes.Black, new RectangleF(60, 150, 700, 700));
                g.DrawString(GivenOn.HasValue ? "Consent given on " + GivenOn.Value.ToString("g") : "Consent not given", body, Brushes.Black, 60, 870);
                if (Signature != null)
                    g.DrawImage(Signature, 60, 900, Math.Min(400, Signature.Width), Math.Min(150, Signature.Height));
            }
            return page;
        }
    }

    /// <summary>
    /// One consent on the consent panel for a person: its name (a click opens the consent's editor), whether and when
    /// the person gave it, Record (signed on the pad when the consent asks for a signature) and Print.
    /// </summary>
    public class ucConsentItem : UserControl
    {
        private readonly ConsentReportFactory.ConsentType m_type;
        private readonly LinkLabel lbDescription = new LinkLabel { Location = new Point(8, 4), Size = new Size(260, 16), Name = "lbDescription" };
        private readonly Label lbStatus = new Label { Location = new Point(8, 22), Size = new Size(260, 16), Name = "lbStatus" };
        private readonly Button btRecord = new Button { Text = "Record consent", Size = new Size(110, 26), Name = "btRecord", Anchor = AnchorStyles.Top | AnchorStyles.Right };
        private readonly Button btPrint = new Button { Text = "Print", Size = new Size(60, 26), Name = "btPrint", Anchor = AnchorStyles.Top | AnchorStyles.Right };
        private int m_conID;
        private DataRow m_given;

        public ucConsentItem(ConsentReportFactory.ConsentType Type)
        {
            m_type = Type;
            Height = 40;
            Width = 460;
            btRecord.Location = new Point(Width - 184, 7);
            btPrint.Location = new Point(Width - 68, 7);
            Controls.AddRange(new Control[] { lbDescription, lbStatus, btRecord, btPrint });
            lbDescription.LinkClicked += (s, e) => ((cController)cGlobals.MainForm.Controller).ShowEditor(eRecordType.Consent, Con_ID);
            btRecord.Click += (s, e) => RecordConsent();
            btPrint.Click += (s, e) => printDocument();
        }

        public long PerID { get; set; }
        public ePerType PerType { get; set; }
        public string Description { get { return lbDescription.Text; } set { lbDescription.Text = value; } }
        public string EnteredBy { get; set; }
        public DateTime EnteredDate { get; set; }
        public string ConsentTemplate { get; set; }
        /// <summary>Not 0: the consent is given by signing on the pad.</summary>
        public int SigningRequired { get; set; }
        /// <summary>Someone has given this consent.</summary>
        public bool Consent_HasData { get; set; }

        /// <summary>The consent; the person's latest giving of it is read.</summary>
        public int Con_ID
        {
            get { return m_conID; }
            set
            {
                m_conID = value;
                DataTable given = SQL.Table("SELECT * FROM zclinic_consent WHERE con_id = {0} AND per_id = {1} ORDER BY given_on DESC LIMIT 1", CommandFlags.Parameters, value, PerID);
                m_given = given.Rows.Count == 0 ? null : given.Rows[0];
                lbStatus.Text = m_given == null ? "Not given" : "Given " + GivenOn.Value.ToString("g") + " (" + m_given["enter_id"] + ")" + (m_given["signature"] is DBNull ? "" : ", signed");
            }
        }

        private DateTime? GivenOn { get { return m_given == null ? (DateTime?)null : Convert.ToDateTime(m_given["given_on"]); } }

        /// <summary>The consent's quick note: that the person gave it and when; "" when not given.</summary>
        public string ConsentText { get { return m_given == null ? "" : Description + ": given " + GivenOn.Value.ToString("d"); } }

        /// <summary>Records that the person gives the consent now, with the signature when one is asked for.</summary>
        private void RecordConsent()
        {
            byte[] signature = null;
            if (SigningRequired != 0)
                using (var frm = new frmSignatureCapture())
                {
                    if (frm.ShowDialog(FindForm()) != DialogResult.OK || frm.SignatureImage == null)
                        return;
                    using (var ms = new MemoryStream())
                    {
                        frm.SignatureImage.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                        signature = ms.ToArray();
                    }
                }
            string by = COLib.Staff.Current == null ? "" : Convert.ToString(COLib.Staff.Current["username"]);
            long id = Convert.ToInt64(SQL.Scalar("INSERT INTO zclinic_consent (con_id, per_id, enter_id, signature) VALUES ({0}, {1}, {2}, {3}) RETURNING id",
                CommandFlags.Parameters, Con_ID, PerID, by, (object)signature ?? DBNull.Value));
            cDBase.Default.ReportChangedInfo(new[] { new cChangeInfo("zclinic_consent", id) { Type = eChangeType.Inserted_ZClinicConsent, PerID = PerID } }, "zclinic_consent");
        }

        public void printDocument()
        {
            Image signature = m_given == null || m_given["signature"] is DBNull ? null : Image.FromStream(new MemoryStream((byte[])m_given["signature"]));
            using (Image page = ConsentReportFactory.CreateDocument(m_type, CODAO.PatName(PerID, ePatNameStyle.Cap), Description, ConsentTemplate, GivenOn, signature))
                cPrintPreview.PreviewImage(Description, "ucConsentItem", page);
        }
    }
}

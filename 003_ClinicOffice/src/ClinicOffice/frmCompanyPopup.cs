using System.Linq;
using System;
using System.Windows.Forms;
using CO_DB;

namespace ClinicOffice
{
    /// <summary>
    /// A person's linked company, shown over the editor's company edit: open it, clear the link, or
    /// copy its name and address to the person.
    /// </summary>
    public class frmCompanyPopup : Form
    {
        public event cOnCompanyPopupHandler OnOpenCompanyRecord;
        public event cOnCompanyPopupHandler OnClearCompany;
        public event cOnCompanyPopupHandler OnCopyDetails;

        private readonly Label lbDetails = new Label { Dock = DockStyle.Fill };
        private long m_companyID;
        private string m_copyResult = "";

        public frmCompanyPopup()
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 30 };
            // Each button raises its event only when there is a subscriber.
            foreach (var b in new[] { Tuple.Create("Open", (Action)(() => OnOpenCompanyRecord?.Invoke(this, EventArgs.Empty))),
                Tuple.Create("Unlink", (Action)(() => OnClearCompany?.Invoke(this, EventArgs.Empty))),
                Tuple.Create("Copy details", (Action)(() => OnCopyDetails?.Invoke(this, EventArgs.Empty))) })
            {
                Button btn = new Button { Text = b.Item1, AutoSize = true };
                Action a = b.Item2;
                btn.Click += (s, e) => a();
                buttons.Controls.Add(btn);
            }
            Controls.Add(lbDetails);
            Controls.Add(buttons);
        }

        /// <summary>
        /// Only sets the company; the shown details are not reloaded until UpdateFor or LoadData
        /// runs.
        /// </summary>
        public void SetupFor(long CompanyID) { m_companyID = CompanyID; }

        /// <summary>The popup of the company, shown below its placement control.</summary>
        public frmCompanyPopup(long CompanyID) : this() { LoadData(CompanyID); }

        public void LoadData(long CompanyID) { UpdateFor(new Per_Comp_LinkRec { CompanyID = CompanyID }); }

        public Control OwnerControl { get; set; }

        /// <summary>The popup shows below this control.</summary>
        public Control PlacementControl
        {
            get { return m_placement; }
            set
            {
                m_placement = value;
                if (value == null) return;
                StartPosition = FormStartPosition.Manual;
                // Placed just under the control, left-aligned, in screen coordinates. The first
                // time, it is shown owned by that control's form; later it is only moved.
                Location = value.PointToScreen(new System.Drawing.Point(0, value.Height));
                if (!Visible) Show(value.FindForm());
            }
        }
        private Control m_placement;

        public void UpdateFor(Per_Comp_LinkRec Link)
        {
            m_companyID = Link.CompanyID;
            System.Data.DataTable t = SQL.Table("SELECT * FROM company WHERE id = {0}", CommandFlags.Parameters, m_companyID);
            // Name, first address line, town, postcode and telephone, one per line; an unknown
            // company clears the text.
            lbDetails.Text = t.Rows.Count == 0 ? "" : string.Join("\r\n", new[] { "name", "address1", "towncity", "postcode", "telephone" }.Select(c => t.Rows[0][c].ToString()));
        }

        public void ShowForm() { Show(); }
        public bool IsVisible() { return Visible; }

        /// <summary>The company's name and address in the order cUtils.ExtractStringsFrom reads them (no person's name).</summary>
        public void CopyCompanyDetails()
        {
            System.Data.DataTable t = SQL.Table("SELECT * FROM company WHERE id = {0}", CommandFlags.Parameters, m_companyID);
            // An unknown company leaves an empty result, which ExtractStringsFrom reads as
            // seventeen empty fields.
            if (t.Rows.Count == 0) { m_copyResult = ""; return; }
            System.Data.DataRow r = t.Rows[0];
            // Lines are split on '\n' later, so positions matter. The four empty lines stand for
            // title, first, last and known-as names, so the name lands at position 4. Work
            // telephone and mobile stay empty.
            m_copyResult = string.Join("\n", new[] { "", "", "", "", r["name"], r["address1"], r["address2"], r["address3"], r["towncity"], r["county"],
                r["postcode"], r["country"], r["telephone"], "", "", r["fax"], r["email"] });
        }

        /// <summary>
        /// Empty until CopyCompanyDetails has run.
        /// </summary>
        public string GetCopyCompanyDetailsResult() { return m_copyResult; }
    }
}

/*
 * Lists charges not yet on an invoice and raises invoices from the ticked ones. RefreshData loads
 * the charges into m_tblCharges, limited to the active clinic unless all clinics are chosen and to
 * one account when one is picked, with every row ticked. Raising groups the ticked rows by
 * account, or by account and month. For each group it inserts an invoice with the next numeric
 * number, links each charge to it with a description built from the option ticks, then sets the
 * invoice's total and clinic. The list is then reloaded, so raised charges drop out, and Modified
 * tells the caller whether any invoice was raised.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CO_DB;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using ZenleVo;
using PSTaskDialog;
using CO_Plugin;

namespace ClinicOffice
{
    internal class frmRaiseInvoices : DevExpress.XtraEditors.XtraForm
    {
        private IContainer components;
        private Panel panel1;
        private SimpleButton btClose;
        private Panel pnlOptions;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem miRefresh;
        private ToolStripMenuItem miTickAll;
        private GridControl gridControl1;
        private GridView gridView1;
        private GridColumn col_id;
        private GridColumn col_invto_per_id;
        private GridColumn col_itemcode;
        private RepositoryItemSpinEdit repositoryItemSpinEdit1;
        private SimpleButton btRaise;
        private SimpleButton btRefresh;
        private GridColumn col_description;
        private ComboBoxEdit cbGrouping;
        private Label label2;
        private SimpleButton btPrint;
        private ToolStripMenuItem miEditCharge;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem miPrintScreen;
        private CheckEdit rbAllClinics;
        private DraraTix.CaptionBar captionBar1;
        private GridColumn col_account;
        private GridColumn col_patient;
        private GridColumn col_qty;
        private GridColumn col_net;
        private GridColumn col_tax;
        private GridColumn col_total;
        private GridColumn col_unitcost;
        private GridColumn col_taxpercent;
        private CheckEdit rbActiveClinic;
        private Label lbClinics;
        private GridColumn col_raise;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem miTickFor;
        private ToolStripMenuItem miUntickAll;
        private CheckEdit cbShowNotes;
        private GridColumn col_datetime;
        private LinkLabel lbMoreOptions;
        private LabelControl labelControl1;
        private LabelControl labelControl2;
        private CheckEdit cbStaffName;
        private CheckEdit cbAppDetails;
        private Label label1;
        private CheckEdit cbPatientName;
        private CheckEdit cbPatientInsRef;
        private CheckEdit cbCustom1;
        private CheckEdit cbCustom2;
        private Label label3;
        private LinkLabel lbDefineCustom1;
        private LinkLabel lbDefineCustom2;
        private Label label4;
        private ComboBoxEdit edInvoiceTemplate;
        private CheckEdit cbPrintInvoice;
        private GridColumn col_patient_per_id;
        private MyPerLookupEdit edAccount;
        private Label label10;
        private Panel panel2;
        private Panel panel3;
        private LinkLabel lbTickAll;
        private Label lbActiveClinic;
        private LinkLabel lbUntickAll;
        private Label label5;
        private GridColumn col_yearmonth;
        private ToolStripMenuItem miTickSelected;
        private ToolStripMenuItem miUntickSelected;
        private ToolStripSeparator toolStripMenuItem3;

        /// <summary>
        /// One row per uninvoiced charge; its boolean raise column is the tick, and the form drops
        /// the table when it closes.
        /// </summary>
        DataTable m_tblCharges;
        /// <summary>
        /// False until the first load in Shown; handlers for the clinic and account options reload
        /// only after that.
        /// </summary>
        bool m_initialized;
        /// <summary>
        /// Set once any invoice is raised; returned by Modified.
        /// </summary>
        bool m_modified;
        /// <summary>
        /// Saves the grid's view state before each reload and restores it afterwards, matched on
        /// id.
        /// </summary>
        DraraTix.GridControlState m_gridHelper;

        /// <summary>
        /// Kept in step with edInvoiceTemplate's items: entry i is the id of the template at index
        /// i.
        /// </summary>
        List<long> m_invTemplateIDs;
        /// <summary>
        /// A definition whose [column] placeholders GetCustomInvLineInfo fills in, used when the
        /// matching custom tick is set.
        /// </summary>
        string m_customInvLine1;
        string m_customInvLine2;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid is docked Fill and added before the docked panels, so it takes the space they
        /// leave: panel1 at the bottom, then pnlOptions at the top with panel2 (hidden until More
        /// options) below it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.panel1 = new Panel();
            this.btRaise = new SimpleButton();
            this.btRefresh = new SimpleButton();
            this.btPrint = new SimpleButton();
            this.btClose = new SimpleButton();
            this.pnlOptions = new Panel();
            this.lbClinics = new Label();
            this.rbActiveClinic = new CheckEdit();
            this.rbAllClinics = new CheckEdit();
            this.lbActiveClinic = new Label();
            this.label10 = new Label();
            this.edAccount = new MyPerLookupEdit();
            this.label2 = new Label();
            this.cbGrouping = new ComboBoxEdit();
            this.cbShowNotes = new CheckEdit();
            this.lbMoreOptions = new LinkLabel();
            this.lbTickAll = new LinkLabel();
            this.lbUntickAll = new LinkLabel();
            this.panel2 = new Panel();
            this.cbStaffName = new CheckEdit();
            this.cbAppDetails = new CheckEdit();
            this.cbPatientName = new CheckEdit();
            this.cbPatientInsRef = new CheckEdit();
            this.cbPrintInvoice = new CheckEdit();
            this.edInvoiceTemplate = new ComboBoxEdit();
            this.gridControl1 = new GridControl();
            this.gridView1 = new GridView();
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            this.miRefresh = new ToolStripMenuItem("Refresh");
            this.miTickAll = new ToolStripMenuItem("Tick All");
            this.miUntickAll = new ToolStripMenuItem("Untick All");
            this.miTickFor = new ToolStripMenuItem("Tick All For This Account");
            this.miTickSelected = new ToolStripMenuItem("Tick Selected");
            this.miUntickSelected = new ToolStripMenuItem("Untick Selected");
            this.toolStripMenuItem2 = new ToolStripSeparator();
            this.toolStripMenuItem3 = new ToolStripSeparator();

            // The options: clinics, account, grouping, and (more options) what each invoice line shows.
            this.pnlOptions.Dock = DockStyle.Top;
            this.pnlOptions.Height = 96;
            this.lbClinics.Text = "Clinics:";
            this.lbClinics.SetBounds(8, 10, 60, 20);
            this.rbActiveClinic.Text = "Active clinic";
            this.rbActiveClinic.Checked = true;
            this.rbActiveClinic.SetBounds(70, 8, 110, 22);
            this.rbAllClinics.Text = "All clinics";
            this.rbAllClinics.SetBounds(180, 8, 100, 22);
            this.rbAllClinics.CheckedChanged += new EventHandler(this.rbAllClinics_CheckedChanged);
            this.lbActiveClinic.SetBounds(290, 10, 200, 20);
            this.label10.Text = "Account:";
            this.label10.SetBounds(8, 38, 60, 20);
            this.edAccount.SetBounds(70, 36, 220, 22);
            this.edAccount.OnPerChanged += this.edAccount_OnPerChanged;
            this.label2.Text = "Invoices:";
            this.label2.SetBounds(300, 38, 60, 20);
            this.cbGrouping.Properties.Items.AddRange(new object[] { "One invoice per account", "One invoice per account per month" });
            this.cbGrouping.SelectedIndex = 0;
            this.cbGrouping.SetBounds(362, 36, 230, 22);
            this.cbGrouping.SelectedIndexChanged += new EventHandler(this.cbGrouping_SelectedIndexChanged);
            this.cbShowNotes.Text = "Show notes";
            this.cbShowNotes.SetBounds(600, 36, 110, 22);
            this.cbShowNotes.CheckedChanged += new EventHandler(this.cbShowNotes_CheckedChanged);
            this.lbTickAll.Text = "Tick all";
            this.lbTickAll.SetBounds(8, 68, 60, 20);
            this.lbTickAll.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lbTickAll_LinkClicked);
            this.lbUntickAll.Text = "Untick all";
            this.lbUntickAll.SetBounds(70, 68, 70, 20);
            this.lbUntickAll.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lbUntickAll_LinkClicked);
            this.lbMoreOptions.Text = "More options";
            this.lbMoreOptions.SetBounds(600, 68, 110, 20);
            this.lbMoreOptions.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lbMoreOptions_LinkClicked);
            this.pnlOptions.Controls.AddRange(new Control[] { this.lbClinics, this.rbActiveClinic, this.rbAllClinics, this.lbActiveClinic,
                this.label10, this.edAccount, this.label2, this.cbGrouping, this.cbShowNotes, this.lbTickAll, this.lbUntickAll, this.lbMoreOptions });

            this.panel2.Dock = DockStyle.Top;
            this.panel2.Height = 34;
            this.panel2.Visible = false;
            int x = 8;
            foreach (CheckEdit cb in new[] { this.cbStaffName, this.cbAppDetails, this.cbPatientName, this.cbPatientInsRef, this.cbPrintInvoice })
            {
                cb.SetBounds(x, 6, 130, 22);
                cb.CheckedChanged += new EventHandler(this.UpdateControls);
                this.panel2.Controls.Add(cb);
                x += 134;
            }
            this.cbStaffName.Text = "Staff name";
            this.cbAppDetails.Text = "Appointment";
            this.cbPatientName.Text = "Patient name";
            this.cbPatientInsRef.Text = "Insurance ref.";
            this.cbPrintInvoice.Text = "Print invoices";

            this.gridControl1.Dock = DockStyle.Fill;
            this.gridControl1.MainView = this.gridView1;
            this.gridView1.GridControl = this.gridControl1;
            this.gridControl1.ContextMenuStrip = this.contextMenuStrip1;
            this.gridView1.CellValueChanged += (s, e) => UpdateControls();
            this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] { this.miRefresh, this.toolStripMenuItem2, this.miTickAll, this.miUntickAll,
                this.miTickFor, this.toolStripMenuItem3, this.miTickSelected, this.miUntickSelected });
            this.contextMenuStrip1.Opening += new CancelEventHandler(this.contextMenuStrip1_Opening);
            this.miRefresh.Click += new EventHandler(this.btRefresh_Click);
            this.miTickAll.Click += new EventHandler(this.miTickAll_Click);
            this.miUntickAll.Click += new EventHandler(this.miTickNone_Click);
            this.miTickFor.Click += new EventHandler(this.miTickFor_Click);
            this.miTickSelected.Click += new EventHandler(this.miTickSelected_Click);
            this.miUntickSelected.Click += new EventHandler(this.miUntickSelected_Click);

            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Size = new System.Drawing.Size(780, 40);
            this.btRaise.Text = "Raise Invoices";
            this.btRaise.SetBounds(8, 8, 120, 26);
            this.btRaise.Click += new EventHandler(this.btRaise_Click);
            this.btRefresh.Text = "Refresh";
            this.btRefresh.SetBounds(136, 8, 90, 26);
            this.btRefresh.Click += new EventHandler(this.btRefresh_Click);
            this.btPrint.Text = "Print";
            this.btPrint.SetBounds(234, 8, 90, 26);
            this.btPrint.Click += new EventHandler(this.btPrint_Click);
            this.btClose.Text = "Close";
            this.btClose.SetBounds(680, 8, 90, 26);
            this.btClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btClose.Click += (s, e) => Close();
            this.panel1.Controls.AddRange(new Control[] { this.btRaise, this.btRefresh, this.btPrint, this.btClose });

            this.ClientSize = new System.Drawing.Size(780, 560);
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.pnlOptions);
            this.Controls.Add(this.panel1);
            this.Name = "frmRaiseInvoices";
            this.Text = "Raise Invoices";
            this.Shown += new EventHandler(this.frmRaiseInvoices_Shown);
            this.FormClosed += new FormClosedEventHandler(this.frmStockManager_FormClosed);
        }

        public bool Modified
        {
            get
            {
                return m_modified;
            }
        }

        /// <summary>
        /// Setting it before the form is shown makes the first load list only that account's
        /// charges.
        /// </summary>
        public long? PerID
        {
            get
            {
                return edAccount.PersonID;
            }
            set
            {
                edAccount.PersonID = value;
            }
        }


        public frmRaiseInvoices()
        {
            InitializeComponent();
            m_gridHelper = new DraraTix.GridControlState(gridView1);
            m_invTemplateIDs = new List<long>();
        }

        private void frmRaiseInvoices_Shown(object sender, EventArgs e)
        {
            // Loads before m_initialized is set, so option handlers raised during the load don't
            // reload again.
            RefreshData();
            m_initialized = true;
        }

        private void frmStockManager_FormClosed(object sender, FormClosedEventArgs e)
        {
            m_tblCharges = null;
        }

        private long SelInvoiceTemplateID
        {
            get
            {
                // Returns 0 when nothing is selected or the index has no id; the setter selects
                // −1, meaning no item, for an unknown id.
                int i = edInvoiceTemplate.SelectedIndex;
                return i >= 0 && i < m_invTemplateIDs.Count ? m_invTemplateIDs[i] : 0;
            }
            set
            {
                edInvoiceTemplate.SelectedIndex = m_invTemplateIDs.IndexOf(value);
            }
        }

        /// <summary>
        /// The charges not yet invoiced, of the logged-on clinic (or all clinics) and of the account
        /// chosen (or every account), each ticked to be raised.
        /// </summary>
        private void RefreshData()
        {
            // Paired with LoadViewInfo below, around the table being replaced.
            m_gridHelper.SaveViewInfo("id");
            // With no current staff the clinic is 0, so the active-clinic filter matches only
            // charges whose clinic_id is 0.
            long clinic = COLib.Staff.Current == null ? 0 : COLib.Staff.Current.ClinicID;
            // A true {0} skips the clinic test, and a {2} of 0 matches any account. The inner join
            // drops charges whose account has no per row; the left join keeps charges with no
            // patient. yearmonth is the charge date as YYYY-MM.
            m_tblCharges = SQL.Table("SELECT true AS raise, c.id, c.date_time AS datetime, to_char(c.date_time, 'YYYY-MM') AS yearmonth, " +
                "trim(a.firstname || ' ' || a.lastname) AS account, trim(p.firstname || ' ' || p.lastname) AS patient, c.itemcode, c.description, " +
                "c.qty, c.unitcost, c.net, c.taxpercent, c.tax, c.total, c.notes, c.per_id AS invto_per_id, c.patient_per_id, c.staff_id, c.app_id, c.clinic_id " +
                "FROM charge c JOIN per a ON a.id = c.per_id LEFT JOIN per p ON p.id = c.patient_per_id " +
                "WHERE c.inv_id IS NULL AND ({0} OR c.clinic_id = {1}) AND ({2} = 0 OR c.per_id = {2}) ORDER BY account, c.date_time",
                CommandFlags.Parameters, rbAllClinics.Checked, clinic, edAccount.PersonID ?? 0);
            lbActiveClinic.Text = SQL.Str("SELECT name FROM clinic WHERE id = {0}", CommandFlags.Parameters, clinic);
            gridControl1.DataSource = m_tblCharges;
            // The keys stay hidden; the other columns get the designer's captions.
            string[] keys = { "id", "invto_per_id", "patient_per_id", "staff_id", "app_id", "clinic_id", "yearmonth" };
            foreach (GridColumn col in gridView1.Columns)
            {
                col.Visible = !keys.Contains(col.FieldName);
                // Captions come from the field names: datetime gives "Date", qty gives "Qty" and
                // total gives "Total".
                col.Caption = col.FieldName == "datetime" ? "Date" : col.FieldName == "itemcode" ? "Item" : col.FieldName == "unitcost" ? "Unit cost"
                    : col.FieldName == "taxpercent" ? "Tax %" : char.ToUpper(col.FieldName[0]) + col.FieldName.Substring(1);
            }
            // The new table's DefaultView gets the grouping sort, and the notes column gets its
            // visibility again.
            UpdateGrouping();
            cbShowNotes_CheckedChanged(this, EventArgs.Empty);
            m_gridHelper.LoadViewInfo("id");
            UpdateControls();
        }

        /// <summary>The rows in the order of the invoices they go on: by account, then (per month) by month.</summary>
        private void UpdateGrouping()
        {
            if (m_tblCharges == null) return;
            // invto_per_id follows account so two accounts with the same name still fall into
            // separate runs.
            m_tblCharges.DefaultView.Sort = cbGrouping.SelectedIndex == 1 ? "account, invto_per_id, yearmonth, datetime" : "account, invto_per_id, datetime";
        }


        /// <summary>
        /// Raises one invoice for each account's ticked charges (each month's, when grouped by month):
        /// the charges are put on it with their invoice lines, and its total is theirs.
        /// </summary>
        private void DoRaiseInvoices()
        {
            // Reads the DefaultView, so each group's charges keep the sorted order. The key is the
            // account id, or the id plus "/" and yearmonth when grouping by month; 42 gives "42",
            // or "42/" followed by the month.
            var groups = m_tblCharges.DefaultView.Cast<DataRowView>().Select(v => v.Row).Where(r => (bool)r["raise"])
                .GroupBy(r => (long)r["invto_per_id"] + (cbGrouping.SelectedIndex == 1 ? "/" + r["yearmonth"] : ""));
            foreach (var group in groups)
            {
                // The new invoice first takes the clinic of the group's first sorted charge.
                DataRow first = group.First();
                // The number is one above the highest all-digit number, stored as text; numbers
                // with other characters are ignored, and with none the result is "1". For example,
                // "17", "18" and "A5" give "19".
                long inv_id = Convert.ToInt64(SQL.Scalar("INSERT INTO invoice (per_id, clinic_id, number, date) VALUES ({0}, {1}, " +
                    "(SELECT (COALESCE(MAX(number::bigint), 0) + 1)::varchar FROM invoice WHERE number ~ '^[0-9]+$'), current_date) RETURNING id",
                    CommandFlags.Parameters, first["invto_per_id"], first["clinic_id"]));
                // Each charge gets the invoice id and its description lines joined by "\n".
                foreach (DataRow row in group)
                    SQL.Execute("UPDATE charge SET inv_id = {0}, inv_desc = {1} WHERE id = {2}", CommandFlags.Parameters,
                        inv_id, string.Join("\n", BuildInvLineDesc(row)), row["id"]);
                // Run after every charge is linked, so the total covers the whole group.
                UpdateInvoiceTotals(inv_id);
                UpdateInvoiceFromApp(inv_id);
                m_modified = true;
            }
        }

        /// <summary>The lines a charge shows on its invoice: its description, then what the options add.</summary>
        private string[] BuildInvLineDesc(DataRow charge_row)
        {
            List<string> lines = new List<string>();
            // Quantity 1 shows the description alone; 2 gives "2 x …" and 1.5 gives "1.5 x …".
            decimal qty = Convert.ToDecimal(charge_row["qty"]);
            lines.Add((qty != 1m ? qty.ToString("0.##") + " x " : "") + charge_row["description"]);
            // Each is null when the cell is DBNull; as long? also yields null for any boxed type
            // other than Int64.
            long? staff_id = charge_row["staff_id"] as long?, app_id = charge_row["app_id"] as long?, patient = charge_row["patient_per_id"] as long?;
            // Every ticked lookup option runs one query per charge.
            if (cbStaffName.Checked && staff_id != null)
                lines.Add(SQL.Str("SELECT name FROM staff WHERE id = {0}", CommandFlags.Parameters, staff_id.Value));
            if (cbAppDetails.Checked && app_id != null)
                lines.Add("Appointment " + SQL.Str("SELECT to_char(start, 'DD/MM/YYYY HH24:MI') FROM appointment WHERE id = {0}", CommandFlags.Parameters, app_id.Value));
            if (cbPatientName.Checked && patient != null)
                lines.Add("Patient: " + charge_row["patient"]);
            if (cbPatientInsRef.Checked && patient != null)
                lines.Add("Insurance ref: " + SQL.Str("SELECT insurance_ref FROM per WHERE id = {0}", CommandFlags.Parameters, patient.Value));
            long per_id = (long)charge_row["invto_per_id"];
            // A custom line is added only when its tick exists and is checked and its definition
            // isn't empty.
            foreach (string def in new[] { cbCustom1 != null && cbCustom1.Checked ? m_customInvLine1 : null, cbCustom2 != null && cbCustom2.Checked ? m_customInvLine2 : null })
                if (!string.IsNullOrEmpty(def))
                    lines.Add(GetCustomInvLineInfo(def, per_id, patient, staff_id, app_id));
            // Drops empty strings, such as a blank patient name.
            return lines.Where(l => !string.IsNullOrEmpty(l)).ToArray();
        }

        /// <summary>
        /// per_id is always required. patient_per_id, staff_id and app_id may each be null.
        /// The definition's [column] names are filled from the patient's record (the account's when
        /// there is no patient).
        /// </summary>
        private string GetCustomInvLineInfo(string custom_def, long per_id, long? patient_per_id, long? staff_id, long? app_id)
        {
            // The patient's record is used, or the account's when there is no patient.
            DataTable per = SQL.Table("SELECT * FROM per WHERE id = {0}", CommandFlags.Parameters, patient_per_id ?? per_id);
            string text = custom_def;
            if (per.Rows.Count > 0)
                foreach (DataColumn col in per.Columns)
                    text = text.Replace("[" + col.ColumnName + "]", Convert.ToString(per.Rows[0][col]));
            return text;
        }


        private decimal UpdateInvoiceTotals(long inv_id)
        {
            // Sums the totals of the charges now on the invoice, or 0 when there are none, and
            // returns the stored value.
            return Convert.ToDecimal(SQL.Scalar("UPDATE invoice SET total = (SELECT COALESCE(SUM(total), 0) FROM charge WHERE inv_id = {0}) WHERE id = {0} RETURNING total",
                CommandFlags.Parameters, inv_id));
        }

        /// <summary>An invoice of an appointment's charges belongs to the appointment's clinic.</summary>
        private void UpdateInvoiceFromApp(long inv_id)
        {
            // Changes the clinic only when a charge on the invoice has an appointment; otherwise
            // the clinic set at insert stays.
            SQL.Execute("UPDATE invoice SET clinic_id = a.clinic_id FROM charge c JOIN appointment a ON a.id = c.app_id WHERE c.inv_id = {0} AND invoice.id = {0}",
                CommandFlags.Parameters, inv_id);
        }

        private void rbAllClinics_CheckedChanged(object sender, EventArgs e)
        {
            // Ticking All clinics unticks Active clinic; the list reloads only after the first
            // show.
            rbActiveClinic.Checked = !rbAllClinics.Checked;
            if (m_initialized) RefreshData();
        }

        private void miEditCharge_Click(object sender, EventArgs e)
        {
        }

        private void cbGrouping_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Grouping only changes the sort order; DoRaiseInvoices reads the grouping in force
            // when Raise is clicked.
            UpdateGrouping();
        }

        private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // No menu opens while the list is empty.
            e.Cancel = m_tblCharges == null || m_tblCharges.Rows.Count == 0;
        }

        private void lbMoreOptions_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            panel2.Visible = !panel2.Visible;
        }

        /// <summary>Shows the charges listed in the report preview.</summary>
        private void btPrint_Click(object sender, EventArgs e)
        {
            // Previews a report bound to m_tblCharges with the form's caption; the print tool is
            // disposed once the preview closes.
            using (var tool = new DevExpress.XtraReports.UI.ReportPrintTool(new DevExpress.XtraReports.UI.XtraReport { DataSource = m_tblCharges, DisplayName = Text }))
                tool.ShowPreviewDialog();
        }

        private void btRefresh_Click(object sender, EventArgs e)
        {
            RefreshData();
        }

        private void UpdateControls(object sender, EventArgs e)
        {
            UpdateControls();
        }

        private void UpdateControls()
        {
            // Raise needs at least one ticked charge, Print any listed charge, and the template
            // choice applies only when invoices are to be printed.
            btRaise.Enabled = m_tblCharges != null && m_tblCharges.Rows.Cast<DataRow>().Any(r => (bool)r["raise"]);
            btPrint.Enabled = m_tblCharges != null && m_tblCharges.Rows.Count > 0;
            edInvoiceTemplate.Enabled = cbPrintInvoice.Checked;
        }

        private void lbDefineCustom1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        }

        private void lbDefineCustom2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        }

        private void btRaise_Click(object sender, EventArgs e)
        {
            DoRaiseInvoices();
            RefreshData();
        }

        private void edAccount_OnPerChanged(object sender, long? per_id)
        {
            // A new account choice reloads the list, but only after the first show.
            if (m_initialized) RefreshData();
        }

        private void cbShowNotes_CheckedChanged(object sender, EventArgs e)
        {
            // The notes column may not exist yet before data is bound, so it is looked up and
            // checked for null.
            var col = gridView1.Columns == null ? null : gridView1.Columns["notes"];
            if (col != null) col.Visible = cbShowNotes.Checked;
        }

        private void gridView1_CustomDrawFooterCell(object sender, DevExpress.XtraGrid.Views.Grid.FooterCellCustomDrawEventArgs e)
        {
        }

        private void lbTickAll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Tick(m_tblCharges.Rows.Cast<DataRow>(), true);
        }

        private void lbUntickAll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Tick(m_tblCharges.Rows.Cast<DataRow>(), false);
        }

        private void miTickAll_Click(object sender, EventArgs e)
        {
            Tick(m_tblCharges.Rows.Cast<DataRow>(), true);
        }

        private void miTickNone_Click(object sender, EventArgs e)
        {
            Tick(m_tblCharges.Rows.Cast<DataRow>(), false);
        }

        /// <summary>Ticks every charge of the focused charge's account.</summary>
        private void miTickFor_Click(object sender, EventArgs e)
        {
            // Focusing a charge of account 42 ticks all of 42's charges and leaves the other
            // accounts as they are.
            DataRow focused = gridView1.GetDataRow(gridView1.FocusedRowHandle);
            if (focused != null)
                Tick(m_tblCharges.Rows.Cast<DataRow>().Where(r => Equals(r["invto_per_id"], focused["invto_per_id"])), true);
        }

        private void miTickSelected_Click(object sender, EventArgs e)
        {
            // The handles of the selected rows are mapped to their data rows.
            Tick(gridView1.GetSelectedRows().Select(h => gridView1.GetDataRow(h)), true);
        }

        private void miUntickSelected_Click(object sender, EventArgs e)
        {
            Tick(gridView1.GetSelectedRows().Select(h => gridView1.GetDataRow(h)), false);
        }

        private void Tick(IEnumerable<DataRow> Rows, bool Raise)
        {
            // Collects the rows first, so the set is fixed before any raise value changes;
            // UpdateControls then refreshes the Raise and Print buttons.
            foreach (DataRow row in Rows.ToList())
                row["raise"] = Raise;
            UpdateControls();
        }
    }
}

/*
 * Works out the fees that staff members earn under chosen rules over a date range, and lists them
 * in a grid grouped by staff member and then by rule. The constructor builds m_tblResults with one
 * typed column per grid column, sets the range to the current month so far and loads the enabled
 * rules into the checked list. Calculate runs Calc, which clears the table and walks each selected
 * rule, each of its staff IDs and each of its item IDs. For each combination it queries invoice
 * charges or payment allocations and appends one row per match through AddResult. Show detail
 * toggles the long description and group expansion.
 */
using CO_DB;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraLayout;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DraraTix;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ClinicOffice
{
    public class frmAFCalculator : XtraForm
    {
        /// <summary>
        /// Its columns come from gridView1.Columns in the order InitializeComponent adds them, and
        /// AddResult fills rows by position in that same order.
        /// </summary>
        private DataTable m_tblResults;
        private Font m_boldFont;

        private IContainer components;
        private GridControl gridControl1;
        private GridView gridView1;
        private GridColumn col_staff_id;
        private GridColumn col_staffname;
        private GridColumn col_afrule_id;
        private GridColumn col_afrulename;
        private Panel panel1;
        private SimpleButton btClose;
        private SimpleButton btPrint;
        private CaptionBar captionBar1;
        private GridColumn col_shortdesc;
        private GridColumn col_amount;
        private GridColumn col_inv_id;
        private GridColumn col_pay_id;
        private Panel panel2;
        private LabelControl label1;
        private ButtonEdit edDateRange;
        private SimpleButton btCalc;
        private GridColumn col_item_id;
        private GridColumn col_longdesc;
        private GridColumn col_datetime;
        private CheckEdit cbShowDetail;
        private LabelControl label2;
        private PopupContainerEdit edRules;
        private MyDBCheckedListBox clbRules;
        private PopupContainerControl popupContainerControl1;
        /// <summary>
        /// Inclusive bounds of the range, used as the BETWEEN limits in both queries; only the
        /// constructor and edDateRange_ButtonClick set them.
        /// </summary>
        private DateTime m_dtStart, m_dtEnd;

        public frmAFCalculator()
        {
            InitializeComponent();
             
            //---Colour scheme---
            this.panel1.BackColor = MyGlobals.BackgroundColor;
            this.panel2.BackColor = MyGlobals.BackgroundColor;
            this.label1.BackColor = MyGlobals.BackgroundColor;
            this.label1.ForeColor = MyGlobals.ForegroundColor;
            this.panel2.Padding = MyGlobals.StdBorder;
            this.captionBar1.BackColor = MyGlobals.CaptionColor;

            MyGlobals.myAppearance.SetControlAppearance(this);
            MyGlobals.myAppearance.SetControlAppearance(clbRules);

            // One row an amount earned: who, by which rule, for what, and the invoice or payment it came from.
            m_tblResults = new DataTable();
            // Type is chosen by field name: "datetime" becomes DateTime, "amount" becomes double,
            // any name ending in "_id" becomes long, and the rest become string. Rows with no item
            // or no payment store DBNull in the long columns.
            foreach (GridColumn col in gridView1.Columns)
                m_tblResults.Columns.Add(col.FieldName, col.FieldName == "datetime" ? typeof(DateTime) : col.FieldName == "amount" ? typeof(double)
                    : col.FieldName.EndsWith("_id") ? typeof(long) : typeof(string));
            gridControl1.DataSource = m_tblResults;
            m_boldFont = new Font("Tahoma", 8.25f, FontStyle.Bold);

            // This month to date, and every rule in use.
            m_dtEnd = DateTime.Today;
            // The first day of today's month, so the default range runs from the 1st to today.
            m_dtStart = new DateTime(m_dtEnd.Year, m_dtEnd.Month, 1);
            ShowDateRange();
            clbRules.LoadFromSQL("SELECT id, name FROM afrule WHERE NOT disabled ORDER BY name", true);
            // Shows the names of the checked rules in the drop-down editor; clbRules_OnSelChanged
            // keeps this text current afterwards.
            edRules.Text = clbRules.SelectedNames;
        }

        private void ShowDateRange()
        {
            // Display only: the range itself lives in m_dtStart and m_dtEnd, and this text is
            // never read back.
            edDateRange.EditValue = m_dtStart.ToString("d/M/yyyy") + " - " + m_dtEnd.ToString("d/M/yyyy");
        }
        private void frmAFResults_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The grid draw handlers use this font, so it is released only once the form has
            // closed.
            m_boldFont.Dispose();
        }

        private void btClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btPrint_Click(object sender, EventArgs e)
        {
            // Previews the grid as it is currently shown, with its grouping and with detail
            // expanded or collapsed.
            gridControl1.ShowRibbonPrintPreview();
        }

        /// <summary>Asks for the first and the last day of the range.</summary>
        private void edDateRange_ButtonClick(object sender,
            DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Both ends are asked for in turn, with no check between them; Calc refuses a range
            // whose end falls before its start.
            m_dtStart = frmQuickDate.Execute("Date Range", "From:", m_dtStart);
            m_dtEnd = frmQuickDate.Execute("Date Range", "To:", m_dtEnd);
            ShowDateRange();
        }

        private void btCalc_Click(object sender, EventArgs e)
        {
            Calc();
        }

        /// <summary>Works out each chosen rule's fees for each staff member and item it covers, over the date range.</summary>
        private void Calc()
        {
            // Both guards run before the table is cleared, so a refused calculation leaves the
            // previous results on screen.
            if (clbRules.SelectedIDs.Count == 0)
            {
                XtraMessageBox.Show("Select at least one rule to calculate.", Text);
                return;
            }
            if (m_dtEnd < m_dtStart)
            {
                XtraMessageBox.Show("The end of the date range is before its start.", Text);
                return;
            }
            Cursor = Cursors.WaitCursor;
            // Each run replaces the results rather than adding to them.
            m_tblResults.Clear();
            foreach (long afrule_id in clbRules.SelectedIDs)
            {
                cAfrule afrule = new cAfrule(afrule_id);
                // One query runs per staff and item pair, and a second one runs when the rule also
                // processes credits. For example, 3 staff and 4 items with credits on give 24
                // queries.
                foreach (long staff_id in afrule.StaffIDs())
                    if (RuleAppliesToStaff(afrule_id, staff_id))
                        foreach (long item_id in afrule.ItemIDs())
                            CalcAssocFee(afrule, staff_id, item_id);
            }
            // Applies the current Show detail state to the new rows, since they arrive with their
            // groups in the grid's default state.
            cbShowDetail_CheckedChanged(this, EventArgs.Empty);
            Cursor = Cursors.Default;
        }


        private bool RuleAppliesToStaff(long afrule_id, long staff_id)
        {
            return true;
        }

        /// <summary>A rule on payments counts the payments received (and the credits, when it processes them); else the invoices raised.</summary>
        private void CalcAssocFee(cAfrule afrule, long staff_id, long item_id)
        {
            // Only the exact value "PMT" selects payment counting; any other value counts
            // invoices.
            if (afrule.pmt_or_invoice == "PMT")
                CalcFeeForPayRule(afrule, staff_id, item_id);
            else
                CalcFeeForInvRule(afrule, staff_id, item_id);
            // Credits are added whichever way the rule counts, using the same range, staff and
            // item.
            if (afrule.process_credits)
                CalcFeeForCredits(afrule, staff_id, item_id, "p.amount < 0");
        }

        /// <summary>Each charge of the staff member (and item; 0: any) on an invoice dated in the range earns the rule's fee.</summary>
        private void CalcFeeForInvRule(cAfrule afrule, long staff_id, long item_id)
        {
            // An item_id of 0 matches any charge, including charges with a blank item code, whose
            // item_id comes back null. A nonzero item_id only matches charges whose code finds
            // that item. Deleted invoices are skipped, and the invoice date is filtered
            // inclusively at both ends.
            DataTable t = SQL.Table("SELECT c.inv_id, i.date, i.number, c.description, c.qty, c.net, it.id AS item_id, trim(s.name) AS staffname, " +
                "trim(pp.firstname || ' ' || pp.lastname) AS patient FROM charge c JOIN invoice i ON i.id = c.inv_id AND NOT i.deleted " +
                "JOIN staff s ON s.id = c.staff_id LEFT JOIN item it ON it.code = c.itemcode AND c.itemcode <> '' LEFT JOIN per pp ON pp.id = c.patient_per_id " +
                "WHERE c.staff_id = {0} AND ({1} = 0 OR it.id = {1}) AND i.date BETWEEN {2} AND {3} ORDER BY i.date, c.id",
                CommandFlags.Parameters, staff_id, item_id, m_dtStart, m_dtEnd);
            foreach (DataRow r in t.Rows)
            {
                // With calc_on_revenue the fee is the fixed amount per unit, so 5 × qty 3 gives
                // 15. Otherwise it is a percentage of net, so 10% of 200 gives 20. AddResult
                // rounds the result to cents.
                decimal qty = (decimal)r["qty"], fee = afrule.calc_on_revenue ? afrule.af_fixedamt * qty : (decimal)r["net"] * afrule.af_percent / 100m;
                AddResult(afrule, staff_id, r, fee, "Invoice " + r["number"] + ": " + r["description"], r["inv_id"], DBNull.Value);
            }
        }

        /// <summary>
        /// The share of each charge of the staff member (and item) that the payments of the range matching sql_where paid:
        /// a fixed fee a unit, or the percentage of the revenue, in proportion to what the payment gave the invoice.
        /// </summary>
        private void CalcFeeForCredits(cAfrule afrule, long staff_id, long item_id, string sql_where)
        {
            // Every charge on each invoice an allocation paid is joined in, then the staff and
            // item filters keep the matching ones. Dates here are payment dates, not invoice
            // dates. The "i.total <> 0" clause keeps the share division below from dividing by
            // zero, and sql_where is inserted into the SQL as text.
            DataTable t = SQL.Table("SELECT a.pay_id, c.inv_id, p.date, i.number, c.description, c.qty, c.total, a.value, i.total AS inv_total, it.id AS item_id, " +
                "trim(s.name) AS staffname, trim(pp.firstname || ' ' || pp.lastname) AS patient FROM paymentalloc a JOIN payment p ON p.id = a.pay_id AND NOT p.deleted " +
                "JOIN invoice i ON i.id = a.treatment_id AND a.treat_rec_type = 'invoice' JOIN charge c ON c.inv_id = i.id JOIN staff s ON s.id = c.staff_id " +
                "LEFT JOIN item it ON it.code = c.itemcode AND c.itemcode <> '' LEFT JOIN per pp ON pp.id = c.patient_per_id " +
                "WHERE c.staff_id = {0} AND ({1} = 0 OR it.id = {1}) AND p.date BETWEEN {2} AND {3} AND i.total <> 0 AND " + sql_where + " ORDER BY p.date, a.tid, c.id",
                CommandFlags.Parameters, staff_id, item_id, m_dtStart, m_dtEnd);
            foreach (DataRow r in t.Rows)
            {
                // The part of the invoice this allocation covers: 50 allocated to an invoice
                // totalling 200 gives 0.25. A negative allocation gives a negative share and so a
                // negative fee.
                decimal share = (decimal)r["value"] / (decimal)r["inv_total"];
                // That share is applied to the charge's fee, which uses total rather than net. A
                // charge totalling 120 at 10% with a share of 0.25 gives 3.00.
                decimal fee = Math.Round(share * (afrule.calc_on_revenue ? afrule.af_fixedamt * (decimal)r["qty"] : (decimal)r["total"] * afrule.af_percent / 100m), 2);
                AddResult(afrule, staff_id, r, fee, (share < 0 ? "Credit" : "Payment") + " to invoice " + r["number"] + ": " + r["description"], r["inv_id"], r["pay_id"]);
            }
        }

        /// <summary>
        /// Counts allocations from payments with a positive amount; negative amounts are left to
        /// CalcFeeForCredits when the rule processes credits.
        /// </summary>
        private void CalcFeeForPayRule(cAfrule afrule, long staff_id, long item_id)
        {
            CalcFeeForCredits(afrule, staff_id, item_id, "p.amount > 0");
        }

        private void AddResult(cAfrule afrule, long staff_id, DataRow r, decimal fee, string shortdesc, object inv_id, object pay_id)
        {
            // Values are positional and must follow the column order built in InitializeComponent:
            // staff, rule, descriptions, item, amount, invoice, payment, date. The long
            // description renders qty with at most two decimals, so 2.50 shows as "2.5".
            m_tblResults.Rows.Add(staff_id, r["staffname"], afrule.ID, afrule.name, shortdesc,
                string.Format("{0} x {1} for {2}", ((decimal)r["qty"]).ToString("0.##"), r["description"], r["patient"]),
                r["item_id"], (double)Math.Round(fee, 2), inv_id, pay_id, r["date"]);
        }


        private void gridView1_CustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e)
        {
            e.Appearance.Font = m_boldFont;
        }

        /// <summary>The detail rows (each invoice or payment, with its long description) show only when asked for.</summary>
        private void cbShowDetail_CheckedChanged(object sender, EventArgs e)
        {
            // Besides showing the long description, checking the box opens every staff and rule
            // group to its rows, and unchecking it collapses them back to the group headers.
            col_longdesc.Visible = cbShowDetail.Checked;
            if (cbShowDetail.Checked)
                gridView1.ExpandAllGroups();
            else
                gridView1.CollapseAllGroups();
        }

        private void gridView1_CustomDrawRowFooterCell(object sender, FooterCellCustomDrawEventArgs e)
        {
            e.Appearance.Font = m_boldFont;
        }

        private void gridView1_CustomDrawFooterCell(object sender, FooterCellCustomDrawEventArgs e)
        {
            e.Appearance.Font = m_boldFont;
        }

        /// <summary>A credit (a negative fee) is shown in red.</summary>
        private void gridView1_RowStyle(object sender, RowStyleEventArgs e)
        {
            // Negative row handles are group rows, which carry no amount of their own, so only
            // data rows are tested.
            if (e.RowHandle >= 0 && gridView1.GetRowCellValue(e.RowHandle, "amount") is double amount && amount < 0)
                e.Appearance.ForeColor = Color.Red;
        }

        private void clbRules_OnSelChanged(object sender, EventArgs e)
        {
            edRules.Text = clbRules.SelectedNames;
        }

        private void clbRules_OnClosePopup(object sender, EventArgs e)
        {
            // Lets the checked list close the drop-down it sits in.
            edRules.ClosePopup();
        }

        private void edRules_Resize(object sender, EventArgs e)
        {
            // The drop-down follows the editor's width but never goes narrower than 200 pixels.
            popupContainerControl1.Width = Math.Max(edRules.Width, 200);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The cols array sets the column order of m_tblResults and so the positional order in
        /// AddResult. A column added or moved here must be matched there. Only the description,
        /// amount and date columns are visible, and staff and rule name serve as the two group
        /// levels.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.gridControl1 = new GridControl();
            this.gridView1 = new GridView();
            this.col_staff_id = new GridColumn();
            this.col_staffname = new GridColumn();
            this.col_afrule_id = new GridColumn();
            this.col_afrulename = new GridColumn();
            this.panel1 = new Panel();
            this.btClose = new SimpleButton();
            this.btPrint = new SimpleButton();
            this.captionBar1 = new CaptionBar();
            this.col_shortdesc = new GridColumn();
            this.col_amount = new GridColumn();
            this.col_inv_id = new GridColumn();
            this.col_pay_id = new GridColumn();
            this.panel2 = new Panel();
            this.label1 = new LabelControl();
            this.edDateRange = new ButtonEdit();
            this.btCalc = new SimpleButton();
            this.col_item_id = new GridColumn();
            this.col_longdesc = new GridColumn();
            this.col_datetime = new GridColumn();
            this.cbShowDetail = new CheckEdit();
            this.label2 = new LabelControl();
            this.edRules = new PopupContainerEdit();
            this.clbRules = new MyDBCheckedListBox();
            this.popupContainerControl1 = new PopupContainerControl();

            // The results grouped by staff member, then rule (the grid stand-in draws no footers to sum them in).
            GridColumn[] cols = { col_staff_id, col_staffname, col_afrule_id, col_afrulename, col_shortdesc, col_longdesc, col_item_id, col_amount, col_inv_id, col_pay_id, col_datetime };
            string[] fields = { "staff_id", "staffname", "afrule_id", "rulename", "shortdesc", "longdesc", "item_id", "amount", "inv_id", "pay_id", "datetime" };
            string[] captions = { "staff_id", "Staff", "afrule_id", "Rule Name", "Description", "Long Description", "item_id", "Amount", "inv_id", "pay_id", "Date" };
            for (int i = 0; i < cols.Length; i++)
            {
                cols[i].FieldName = fields[i];
                cols[i].Caption = captions[i];
                cols[i].OptionsColumn.AllowEdit = false;
                cols[i].Visible = false;
            }
            this.gridView1.Columns.AddRange(cols);
            this.col_shortdesc.Visible = this.col_amount.Visible = this.col_datetime.Visible = true;
            this.col_shortdesc.VisibleIndex = 0;
            this.col_amount.VisibleIndex = 1;
            this.col_datetime.VisibleIndex = 2;
            this.col_staffname.GroupIndex = 0;
            this.col_afrulename.GroupIndex = 1;
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.CustomDrawGroupRow += this.gridView1_CustomDrawGroupRow;
            this.gridView1.RowStyle += this.gridView1_RowStyle;
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Dock = DockStyle.Fill;

            // Above: the date range, the rules (a checked list dropped down from edRules), Calculate and Show detail.
            this.label1.Text = "Date Range:";
            this.label1.Location = new Point(8, 12);
            this.edDateRange.Location = new Point(80, 8);
            this.edDateRange.Width = 170;
            this.edDateRange.ButtonClick += this.edDateRange_ButtonClick;
            this.label2.Text = "Rules:";
            this.label2.Location = new Point(265, 12);
            this.edRules.Location = new Point(305, 8);
            this.edRules.Width = 220;
            this.edRules.Properties.PopupControl = this.popupContainerControl1;
            this.edRules.Resize += this.edRules_Resize;
            this.clbRules.Dock = DockStyle.Fill;
            this.clbRules.OnSelChanged += this.clbRules_OnSelChanged;
            this.clbRules.OnClosePopup += this.clbRules_OnClosePopup;
            this.popupContainerControl1.Controls.Add(this.clbRules);
            this.popupContainerControl1.Size = new Size(220, 150);
            this.btCalc.Text = "Calculate";
            this.btCalc.Location = new Point(540, 6);
            this.btCalc.Click += this.btCalc_Click;
            this.cbShowDetail.Text = "Show detail";
            this.cbShowDetail.Location = new Point(630, 9);
            this.cbShowDetail.CheckedChanged += this.cbShowDetail_CheckedChanged;
            this.panel2.Controls.AddRange(new Control[] { label1, edDateRange, label2, edRules, btCalc, cbShowDetail, popupContainerControl1 });
            this.panel2.Dock = DockStyle.Top;
            this.panel2.Height = 36;

            // Below: Print and Close.
            this.btPrint.Text = "Print";
            this.btPrint.Location = new Point(8, 6);
            this.btPrint.Click += this.btPrint_Click;
            this.btClose.Text = "Close";
            this.btClose.Location = new Point(100, 6);
            this.btClose.Click += this.btClose_Click;
            this.panel1.Controls.AddRange(new Control[] { btPrint, btClose });
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Height = 36;

            this.captionBar1.Text = "Associate Fees";
            this.captionBar1.Dock = DockStyle.Top;
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.captionBar1);
            this.Controls.Add(this.panel1);
            this.Text = "Accounts Rule Calculator";
            this.ClientSize = new Size(800, 560);
            this.FormClosed += this.frmAFResults_FormClosed;
        }
    }
}

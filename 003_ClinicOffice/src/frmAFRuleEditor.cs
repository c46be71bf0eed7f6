/*
 * Dialog that edits one AF rule: its name, whether it uses a fixed amount or a percentage, whether
 * it triggers on payment or invoice, which item categories and staff it covers, plus flags and
 * notes. When the form is first shown it loads the item grid through cItem, fills the staff
 * checklist from TStaffList, restores the saved category and staff selections, and only then reads
 * the afrule row, so that row's radio settings win. OK runs SaveAFRule, which validates, inserts
 * or updates the afrule row, then rewrites the afrule_categories and afrule_staff link rows. Item
 * category selection is kept through calls on cItem, while staff selection is read straight from
 * the check states of clbStaff.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ClinicOffice.Examcard;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraPrinting;
using PostgreSQLDB;
using DraraTix;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.Utils;
using DevExpress.XtraSpellChecker;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using Devart.Data.PostgreSql;

namespace ClinicOffice
{
    public partial class frmAFRuleEditor : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Rule being edited; its APP_AFRuleID decides everywhere whether this is a new rule (0) or
        /// an existing one (greater than 0).
        /// </summary>
        cAfrule m_AFRule;
        /// <summary>
        /// Table currently bound to the items grid; replaced on every RefreshItemsAndServices.
        /// </summary>
        DataTable m_tblItems;
        /// <summary>
        /// False while the items grid is being rebound, true once binding has finished.
        /// </summary>
        bool m_InitializedItems;
        /// <summary>
        /// False while clbStaff is being refilled, set back to true even when loading fails.
        /// </summary>
        bool m_staffInitialized;
        private System.Drawing.Font m_boldFont;
        private System.Drawing.Font m_FontStrikeout;
        /// <summary>
        /// Category under the last right-clicked grid row; the item context menu commands all act
        /// on this id.
        /// </summary>
        private long m_rightClickedCategoryID;
        private System.ComponentModel.IContainer components;
        private LabelControl label6;
        private SimpleButton btOK;
        private SimpleButton btCancel;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel lbStatusBar;
        private ContextMenuStrip cmsItems;
        protected internal ImageList images16;
        private DXValidationProvider dxValidationProvider1;
        private SimpleButton btDelete;
        public MemoEdit edNotes;
        private DraraTix.CaptionBar captionBar1;
        private LabelControl label7;
        private TextEdit edRuleName;
        private CheckEdit rbFixedAmount;
        private CheckEdit rbPercentage;
        public SpinEdit edPercentage;
        public SpinEdit edFixedAmt;
        private LabelControl label10;
        private CheckEdit rbPaymentReceived;
        private CheckEdit rbInvoiceRaised;
        private LabelControl label11;
        private LabelControl labelControl3;
        private CheckedListBoxControl clbStaff;
        private GridControl gridControlItems;
        private GridView viewItems;
        private ToolStripMenuItem tsiShowHide;
        private ToolStripSeparator tsiDiv1;
        private ToolStripMenuItem tsiExpand;
        private ToolStripMenuItem tsiCollapse;
        private ToolStripSeparator tsiDiv2;
        private ToolStripMenuItem tsiSelectAll;
        private ToolStripMenuItem tsiSelectNone;
        private ToolStripSeparator tsiDiv3;
        private ToolStripMenuItem tsiSelectGroup;
        private ToolStripMenuItem tsiUnselectGroup;
        private LabelControl labelControl1;
        private LabelControl label2;
        private ContextMenuStrip cmsStaff;
        private ToolStripMenuItem tsiSelectAll2;
        private ToolStripMenuItem tsiSelectNone2;
        private ToolStripSeparator tsiDiv4;
        private ToolStripMenuItem tsiShowDeletedStaff;
        private ToolStripSeparator tsiDiv5;
        private ToolStripMenuItem tsiShowInactiveItems;
        private CheckEdit cbDisableRule;
        private DraraTix.HyperlinkLabel lbSelectAll1;
        private DraraTix.HyperlinkLabel lbSelectNone1;
        private LabelControl lbDiv1;
        private DraraTix.HyperlinkLabel lbSelectAll2;
        private DraraTix.HyperlinkLabel lbSelectNone2;
        private LabelControl lbDiv2;
        private System.Windows.Forms.Panel panel1;
        private CheckEdit rbSelectedItems;
        private CheckEdit rbAllItems;
        private CheckEdit rbSelectedStaff;
        private CheckEdit rbAllStaff;
        private CheckEdit cbAppStatus;
        private MyGridLookupEdit edAppStatus;
        private CheckEdit cbProcessCredits;


        public frmAFRuleEditor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Stores the rule; nothing is loaded here, because grid, staff and rule data are read in
        /// the Shown handler.
        /// </summary>
        public frmAFRuleEditor(cAfrule aAFRule)
        {

            InitializeComponent();

            m_AFRule = aAFRule;
        }

        private void frmAFRuleEditor_FormClosed(object sender, FormClosedEventArgs e)
        {
            // This is a static DevExpress setting, so setting it on close affects every data
            // controller in the process, not only this form's grid.
            DevExpress.Data.CurrencyDataController.DisableThreadingProblemsDetection = false;
        }

        /// <summary>
        /// Rebinds the items grid to freshly loaded AF-rule item data and expands every group.
        /// </summary>
        private void RefreshItemsAndServices()
        {
            // BeginInit/EndInit bracket the rebinding so the grid does not lay out against a
            // half-replaced data source.
            gridControlItems.BeginInit();
            gridControlItems.DataSource = null;
            m_InitializedItems = false;

            // Reloads the item data before cItem.Data is read, so the grid and m_tblItems get the
            // new table.
            cItem.RefreshForAFRules();

            gridControlItems.DataSource = m_tblItems = cItem.Data;
            viewItems.ExpandAllGroups();

            gridControlItems.EndInit();
            m_InitializedItems = true;
        }

        /// <summary>
        /// Rebuilds clbStaff from the staff list, with every entry starting unchecked; any earlier
        /// check states are lost.
        /// </summary>
        private void RefreshStaff()
        {
            clbStaff.Items.Clear();
            m_staffInitialized = false;

            TStaffList oStaffList = new TStaffList();
            try
            {
                // The list is opened and loaded with the same arguments, and NoOfItems is read
                // only after LoadList.
                oStaffList.Open(0, false);
                oStaffList.LoadList(0, false);
                if (oStaffList.NoOfItems > 0)
                {
                    for (int i = 0; i < oStaffList.NoOfItems; i++)
                    {
                        // Display text is the initials followed by the full name in braces; an
                        // entry counts as disabled when it is a practitioner visitor or deleted,
                        // which clbStaff_DrawItem shows as strikeout.
                        cStaffObj oItem = new(oStaffList.StaffId[i],
                                                oStaffList.Initials[i] + " {" + oStaffList.StaffName[i] + "}",
                                                Convert.ToBoolean(oStaffList.IsTeam[i]),
                                                Convert.ToBoolean(oStaffList.IsPracVisitor[i]) || Convert.ToBoolean(oStaffList.IsDeleted[i]));
                        clbStaff.Items.Add(oItem, CheckState.Unchecked);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are shown but not rethrown, so the checklist keeps whatever entries were
                // added before the failure.
                SystemUtils.ShowSystemErrorMessage(ex);
            }
            finally
            {
                m_staffInitialized = true;
                oStaffList.Close();
            }
        }

        /// <summary>
        /// Reads the afrule row for the rule's ID and copies its columns into the editors, or
        /// applies new-rule defaults when no row comes back.
        /// </summary>
        private void LoadAFRule(cAfrule aAFRule)
        {
            DataTable oDataTable = new DataTable();
            Disposable<PgSqlConnection> oNpgsqlConnection = new();
            try
            {
                //= Create and Open the db connection ==
                oNpgsqlConnection.value = new PgSqlConnection(SystemUtils.dbConnectionString);
                oNpgsqlConnection.value.Open();

                using Disposable<PgSqlCommand> oSqlCommand = new(new PgSqlCommand(@"select * from afrule where id=@id"));
                oSqlCommand.value.Connection = oNpgsqlConnection.value;
                PgSqlDataAdapter oSqlDataAdpater = new PgSqlDataAdapter(oSqlCommand.value);
                // The id is passed as a parameter, so the query text itself never changes.
                oSqlDataAdpater.SelectCommand.Parameters.AddWithValue("@id", SystemUtils.cleanSQLString(m_AFRule.ID));
                oSqlDataAdpater.Fill(oDataTable);
            }
            catch (Exception ex)
            {
                // A failed query leaves oDataTable empty, so the code below falls through to the
                // new-rule defaults.
                SystemUtils.ShowSystemErrorMessage(ex);
            }
            finally
            {
                oNpgsqlConnection.value.Close();
            }

            // Only the first row is used; the lookup is by id, so at most one row is expected.
            if (oDataTable.Rows.Count > 0)
            {
                edRuleName.Text = SystemUtils.GetSafeDataRow(oDataTable.Rows[0], "name");

                // Boolean columns arrive as PostgreSQL text 't'/'f'. A true calc_on_revenue
                // selects the fixed-amount option, matching SaveAFRule, which writes
                // rbFixedAmount.Checked into that column.
                if (SystemUtils.GetSafeDataRow(oDataTable.Rows[0], "calc_on_revenue") == "t")
                    rbFixedAmount.Checked = true;
                else
                    rbPercentage.Checked = true;

                // Any value other than "PMT", including an empty one, selects invoice raised;
                // SaveAFRule writes back "PMT" or "INV".
                if (SystemUtils.GetSafeDataRow(oDataTable.Rows[0], "pmt_or_invoice") == "PMT")
                    rbPaymentReceived.Checked = true;
                else
                    rbInvoiceRaised.Checked = true;

                if (SystemUtils.GetSafeDataRow(oDataTable.Rows[0], "all_item_categories") == "t")
                    rbAllItems.Checked = true;
                else
                    rbSelectedItems.Checked = true;

                if (SystemUtils.GetSafeDataRow(oDataTable.Rows[0], "all_staff") == "t")
                    rbAllStaff.Checked = true;
                else
                    rbSelectedStaff.Checked = true;

                edPercentage.Value = SystemUtils.GetSafeDataRowDecimal(oDataTable.Rows[0], "af_percent");
                edFixedAmt.Value = SystemUtils.GetSafeDataRowDecimal(oDataTable.Rows[0], "af_fixedamt");

                cbDisableRule.Checked = SystemUtils.GetSafeDataRow(oDataTable.Rows[0], "disabled") == "t";

                // process_credits falls back to "f", so a missing value leaves the box unchecked.
                cbProcessCredits.Checked = SystemUtils.GetSafeDataRow(oDataTable.Rows[0], "process_credits", "f") == "t";

                edNotes.Text = SystemUtils.GetSafeDataRow(oDataTable.Rows[0], "notes");
            }
            else
            {
                // defaults for new AFRule
                rbFixedAmount.Checked = true;
                rbPaymentReceived.Checked = true;
                rbAllItems.Checked = true;
                rbAllStaff.Checked = true;
            }
        }

        /// <summary>
        /// Validates the form and writes the rule and its link rows; returns false and keeps the
        /// dialog open on any validation or database failure.
        /// </summary>
        private bool SaveAFRule()
        {
            // The trimmed name is written back into the editor, so what is saved and what is shown
            // match.
            edRuleName.Text = edRuleName.Text.Trim();
            if (string.IsNullOrWhiteSpace(edRuleName.Text))
            {
                edRuleName.Focus();
                // None stops a modal form from closing on this click.
                DialogResult = DialogResult.None;
                return false;
            }

            // Counts selected categories only when the selected-items option is on; SelectedItems
            // returns null otherwise.
            int selecteditems = 0;
            if (rbSelectedItems.Checked)
            {
                List<long> itemids = SelectedItems;
                if (itemids != null)
                    selecteditems = itemids.Count;
            }

            if (rbSelectedItems.Checked && selecteditems == 0)
            {
                rbSelectedItems.Focus();
                SystemUtils.ShowMessageBox("No items selected", "Not wide selected items you must select at least one item", MsgBoxStyle.Exclamation);
                DialogResult = DialogResult.None;
                return false;
            }

            StringBuilder sbsqlcmd;
            // A zero APP_AFRuleID means the rule has never been saved, so an INSERT that returns
            // the generated id is used; otherwise an UPDATE keyed by id.
            if (m_AFRule.APP_AFRuleID == 0)

            {
                sbsqlcmd = new StringBuilder("Insert into afrule (name,calc_on_revenue,af_percent,af_fixedamt,all_item_categories,all_staff,disabled,notes,pmt_or_invoice,process_credits) VALUES (@name,@calcOnRevenue,@AFPercent,@AFFixedAmt,@AllItems,@AllStaff,@Disabled,@Notes,@PmtInvoice,@ProcessCredits) returning id;");
            }
            else
            {
                sbsqlcmd = new StringBuilder("Update afrule set name = @name, calc_on_revenue = @calcOnRevenue, af_percent = @AFPercent, af_fixedamt = @AFFixedAmt, all_item_categories = @AllItems, all_staff = @AllStaff, disabled = @Disabled, notes = @Notes, pmt_or_invoice = @PmtInvoice, process_credits = @ProcessCredits WHERE id = @id;");
            }

            try
            {
                //== Create and Open the db connection ==
                using var oNpgsqlConnection = new PgSqlConnection(SystemUtils.dbConnectionString);
                oNpgsqlConnection.Open();

                using Disposable<PgSqlCommand> oSqlCommand = new();
                oSqlCommand.value = new PgSqlCommand(sbsqlcmd.ToString(), oNpgsqlConnection);
                oSqlCommand.value.Parameters.AddWithValue("@name", edRuleName.Text);
                oSqlCommand.value.Parameters.AddWithValue("@calcOnRevenue", this.rbFixedAmount.Checked);
                oSqlCommand.value.Parameters.AddWithValue("@AFPercent", edPercentage.Value);
                oSqlCommand.value.Parameters.AddWithValue("@AFFixedAmt", edFixedAmt.Value);
                oSqlCommand.value.Parameters.AddWithValue("@AllItems", this.rbAllItems.Checked);
                oSqlCommand.value.Parameters.AddWithValue("@AllStaff", this.rbAllStaff.Checked);
                oSqlCommand.value.Parameters.AddWithValue("@Disabled", cbDisableRule.Checked);
                oSqlCommand.value.Parameters.AddWithValue("@Notes", SystemUtils.cleanSQLString(edNotes.Text));
                // Payment received is stored as "PMT" and invoice raised as "INV"; LoadAFRule maps
                // these back.
                oSqlCommand.value.Parameters.AddWithValue("@PmtInvoice", rbPaymentReceived.Checked ? "PMT" : "INV");
                oSqlCommand.value.Parameters.AddWithValue("@ProcessCredits", cbProcessCredits.Checked);

                int newid = 0;
                if (m_AFRule.APP_AFRuleID == 0)
                {
                    // ExecuteScalar yields the id from the RETURNING clause; it becomes the key
                    // for the link rows below.
                    newid = Convert.ToInt32(oSqlCommand.value.ExecuteScalar());
                }
                else
                {
                    newid = m_AFRule.APP_AFRuleID;
                    // The id parameter is added only on the update path because only the UPDATE
                    // text references it.
                    oSqlCommand.value.Parameters.AddWithValue("@Id", SystemUtils.cleanSQLString(newid));
                    oSqlCommand.value.ExecuteNonQuery();
                }

                // = this now saves the selects Items
                if (SelectedItems != null)
                {
                    // first delete what there is and then add new
                    // this is good to update as it removes anythign in the list not the page
                    string sqlItemDelete = @"delete from afrule_categories where AFRULE_ID = @AFRULE_ID;";
                    // Each statement replaces the command in the same Disposable wrapper and runs
                    // on the single connection opened above.
                    oSqlCommand.value = new PgSqlCommand(sqlItemDelete, oNpgsqlConnection);
                    oSqlCommand.value.Parameters.AddWithValue("@AFRULE_ID", SystemUtils.cleanSQLString(newid));
                    oSqlCommand.value.ExecuteNonQuery();

                    // One insert per category id, so two selected categories give two
                    // afrule_categories rows for this rule.
                    List<long> items = SelectedItems;
                    // now add what is there
                    foreach (long item in items)
                    {
                        sqlItemDelete = @"insert into afrule_categories (AFRULE_ID, ITM_ID) VALUES (@AFRULE_ID, @ITM_ID);";
                        oSqlCommand.value = new PgSqlCommand(sqlItemDelete, oNpgsqlConnection);
                        oSqlCommand.value.Parameters.AddWithValue("@AFRULE_ID", SystemUtils.cleanSQLString(newid));
                        oSqlCommand.value.Parameters.AddWithValue("@ITM_ID", SystemUtils.cleanSQLString(item));

                        oSqlCommand.value.ExecuteNonQuery();
                    }
                }

                // = this now saves the selected staff
                if (SelectedStaff != null)
                {
                    // first delete what there is and then add new
                    // this is good to update as it removes anythign in the list not the page
                    string sqlItemDelete = @"delete from afrule_staff where AFRULE_ID = @AFRULE_ID;";
                    oSqlCommand.value = new PgSqlCommand(sqlItemDelete, oNpgsqlConnection);
                    oSqlCommand.value.Parameters.AddWithValue("@AFRULE_ID", SystemUtils.cleanSQLString(newid));
                    oSqlCommand.value.ExecuteNonQuery();

                    // Rows are rebuilt from the current check states, e.g. staff 4 and 9 checked
                    // gives exactly two afrule_staff rows after the delete.
                    List<long> staff = SelectedStaff;
                    // now add what is there
                    foreach (long one in staff)
                    {
                        sqlItemDelete = @"insert into afrule_staff (AFRULE_ID, APP_USER_ID) VALUES (@AFRULE_ID, @APP_USER_ID);";
                        oSqlCommand.value = new PgSqlCommand(sqlItemDelete, oNpgsqlConnection);
                        oSqlCommand.value.Parameters.AddWithValue("@AFRULE_ID", SystemUtils.cleanSQLString(newid));
                        oSqlCommand.value.Parameters.AddWithValue("@APP_USER_ID", SystemUtils.cleanSQLString(one));

                        oSqlCommand.value.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure after the rule row was written still returns false, but earlier
                // statements have already run against the database.
                SystemUtils.ShowSystemErrorMessage(ex);
                DialogResult = DialogResult.None;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Category ids to store, or null when the all-items option is chosen; setting it passes
        /// the list to cItem to mark grid rows.
        /// </summary>
        List<long> SelectedItems
        {
            get
            {
                List<long> selitems;
                if (rbSelectedItems.Checked)
                {
                    selitems = cItem.listSelectedCategories();
                }
                else
                {
                    selitems = null;
                }
                return selitems;
            }
            set
            {
                cItem.SetSelectedCategories(value);
            }
        }

        /// <summary>
        /// Staff ids whose entries in clbStaff are not unchecked, or null when the all-staff option
        /// is chosen.
        /// </summary>
        List<long> SelectedStaff
        {
            get
            {
                List<long> selstaff;
                if (rbSelectedStaff.Checked)
                {
                    selstaff = new List<long>();
                    for (int i = 0; i < clbStaff.Items.Count; i++)
                    {
                        // Any state other than Unchecked counts, so indeterminate entries are
                        // included along with checked ones.
                        if (clbStaff.GetItemCheckState(i) != CheckState.Unchecked)
                            selstaff.Add(((cStaffObj)clbStaff.Items[i].Value).id);
                    }
                }
                else
                {
                    selstaff = null;
                }
                return selstaff;
            }
            set
            {
                // This subroutine sets/resets the checked state of the teams/staff on the checked listbox based on a given list of staff IDs
                if (value == null)
                {
                    // A null list means "all staff": the radio is switched and every entry
                    // cleared.
                    rbAllStaff.Checked = true;
                    for (int i = 0; i < clbStaff.Items.Count; i++)
                    {
                        clbStaff.SetItemCheckState(i, CheckState.Unchecked);
                    }
                }
                else
                {
                    // For a list, matching entries are checked, but entries not in the list keep
                    // their current state.
                    rbSelectedStaff.Checked = true;
                    for (int j = 0; j < value.Count; j++)
                    {
                        for (int i = 0; i < clbStaff.Items.Count; i++)
                        {
                            if (((cStaffObj)clbStaff.Items[i].Value).id == value[j])
                            {
                                clbStaff.SetItemCheckState(i, CheckState.Checked);
                                // Only the first entry with a given id is checked; later
                                // duplicates are skipped.
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shown handler that loads everything in order: item grid, saved categories, staff list,
        /// saved staff, then the rule row.
        /// </summary>
        private void frmRecallEditor_Shown(object sender, EventArgs e)
        {
            RefreshItemsAndServices();

            // Set the selected items
            if (m_AFRule.APP_AFRuleID > 0)
                SelectedItems = cItem.GetSelectedCategories(true, m_AFRule.APP_AFRuleID);

            cStaffObj selstaff = new cStaffObj(-1, "All Stff", false, false);
            clbStaff.Items.Add(selstaff);

            // The staff list is loaded only when the staff area is available; otherwise clbStaff
            // holds just the entry added above.
            if (SystemUtils.HAS_Staff_area)
            {
                RefreshStaff(); // with all staff
                if (m_AFRule.APP_AFRuleID > 0)
                    SelectedStaff = cStaff.GetSelectedStaff(true, m_AFRule.APP_AFRuleID);
                // this strange piece of code is required to clear the list of selected staff members and all radio boxes when changing export criteria - resolves bug
                var tmpSelStaff = SelectedStaff;
                rbAllItems.Checked = true;
                rbAllStaff.Checked = true;
                SelectedStaff = tmpSelStaff;
            }

            // Runs last, so the item and staff radio options end up as stored in the rule row,
            // overriding those set by the selection setters.
            LoadAFRule(m_AFRule);
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            // DialogResult becomes OK only after a successful save; SaveAFRule sets None on
            // failure.
            if (SaveAFRule())
                this.DialogResult = DialogResult.OK;
        }

        private void btDelete_Click(object sender, EventArgs e)
        {
        }

        private void viewItems_CustomDrawGroupRow(System.Object sender, DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventArgs e)
        {
            GridGroupRowInfo info = ((GridGroupRowInfo)(e.Info));
            // Prefixes each group caption with its row handle and a tab, e.g. handle -3 with text
            // "Drugs" becomes "-3\tDrugs".
            info.GroupText = (Convert.ToString(info.RowHandle) + "\t") + info.GroupText;
        }

        private void viewItems_RowCellStyle(System.Object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            // ITL_App_CatGp decides the style: "1" draws the row bold, "0" draws it struck out,
            // and any other value leaves the default font.
            string strID = viewItems.GetRowCellValue(e.RowHandle, "ITL_App_CatGp").ToString();
            if (strID == "1")
            {
                e.Appearance.FontStyleDelta = FontStyle.Bold;
                e.Appearance.Options.UseFont = true;
                if (m_FontStrikeout != null)
                    m_FontStrikeout.Dispose();
            }
            else if (strID == "0")
            {
                e.Appearance.FontStyleDelta = FontStyle.Strikeout;
                e.Appearance.Options.UseFont = true;
                if (m_boldFont != null)
                    m_boldFont.Dispose();
            }
            else
            {
                if (m_boldFont != null)
                    m_boldFont.Dispose();
                if (m_FontStrikeout != null)
                    m_FontStrikeout.Dispose();
            }
        }

        /// <summary>
        /// Right-clicks record which category the context menu should act on; left-clicks change
        /// nothing here.
        /// </summary>
        private void viewItems_RowClick(System.Object sender, DevExpress.XtraGrid.Views.Grid.RowClickEventArgs e)
        {
            // capture a right mouse click
            GridHitInfo info = viewItems.CalcHitInfo(e.Location);
            if (e.Button == MouseButtons.Right)
            {
                // The auto-filter row has no category, so it is skipped.
                if (info.RowHandle != DevExpress.XtraGrid.GridControl.AutoFilterRowHandle)
                {
                    //startup by popping up a category right click menu         
                    viewItems.SelectRow(info.RowHandle);
                    m_rightClickedCategoryID = cItem.Category2Id(viewItems, info.RowHandle);
                }
            }
        }

        /// <summary>
        /// Prepares the item context menu: titles the hide command with the right-clicked category
        /// and syncs the inactive-items check.
        /// </summary>
        private void cmsItems_Opening(System.Object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Opening is cancelled when focus is on the auto-filter row; the lines below still
            // run.
            if (viewItems.FocusedRowHandle == DevExpress.XtraGrid.GridControl.AutoFilterRowHandle)
                e.Cancel = true;

            // The long id is cast to int for the cItem category calls, here and in the menu
            // handlers below.
            cmsItems.Items[0].Text = "Hide '" + cItem.Category2Text((int)m_rightClickedCategoryID) + "'";

            // The setting is stored as text, so only the exact string "True" counts as on.
            tsiShowInactiveItems.Checked = cSCM.GetAppSetting(cSCM.SCM_SHOWINACTIVEITEMS) == "True";
        }

        private void tsiShowHide_Click(System.Object sender, EventArgs e)
        {
            cItem.Category2Hide((int)m_rightClickedCategoryID);
        }

        void tsiExpand_Click(System.Object sender, EventArgs e)
        {
            viewItems.ExpandAllGroups();
        }

        void tsiCollapse_Click(System.Object sender, EventArgs e)
        {
            viewItems.CollapseAllGroups();
        }

        void tsiSelectAll_Click(System.Object sender, EventArgs e)
        {
            cItem.Category2SelectAll();
        }

        void tsiSelectNone_Click(System.Object sender, EventArgs e)
        {
            cItem.Category2SelectNone();
        }

        void tsiSelectGroup_Click(System.Object sender, EventArgs e)
        {
            cItem.Category2SelectItem((int)m_rightClickedCategoryID);
        }

        void tsiUnselectGroup_Click(System.Object sender, EventArgs e)
        {
            cItem.Category2UnselectItem((int)m_rightClickedCategoryID);
        }

        private void frmAFRuleEditor_Resize(object sender, EventArgs e)
        {
            // Grows the form to 630 pixels when it is under 600 high and the staff list has shrunk
            // below 200.
            if (this.Height < 600 && clbStaff.Height < 200)
                this.Height = 630;
        }

        private void rb_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Checks every entry in clbStaff, including teams and disabled staff.
        /// </summary>
        private void tsiSelectAll2_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < clbStaff.Items.Count; i++)
            {
                clbStaff.SetItemChecked(i, true);
            }
        }

        private void tsiSelectNone2_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < clbStaff.Items.Count; i++)
            {
                clbStaff.SetItemChecked(i, false);
            }
        }

        private void tsiShowDeletedStaff_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Debug.WriteLine("tsiShowInactiveItems_Click");
            RefreshStaff();
        }

        private void tsiShowInactiveItems_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Debug.WriteLine("tsiShowInactiveItems_Click");
            // Flips the stored show-inactive setting between true and false.
            if (cSCM.GetAppSetting(cSCM.SCM_SHOWINACTIVEITEMS) == "True")
            {
                cSCM.SetAppSetting(cSCM.SCM_SHOWINACTIVEITEMS, false);
            }
            else
            {
                cSCM.SetAppSetting(cSCM.SCM_SHOWINACTIVEITEMS, true);
            }

            // The grid is reloaded only when focus is not on the auto-filter row.
            if (viewItems.FocusedRowHandle != DevExpress.XtraGrid.GridControl.AutoFilterRowHandle)
            {
                RefreshItemsAndServices();
            }
        }

        /// <summary>
        /// Draws disabled staff struck out and teams bold; when an entry is both, strikeout wins.
        /// </summary>
        private void clbStaff_DrawItem(object sender, ListBoxDrawItemEventArgs e)
        {
            cStaffObj staff = (cStaffObj)clbStaff.Items[e.Index].Value;
            if (staff.isdisabledstaff)
                e.Appearance.FontStyleDelta = FontStyle.Strikeout;
            else if (staff.isteam)
                e.Appearance.FontStyleDelta = FontStyle.Bold;
            // UseFont is turned on only when one of the two styles applies, so ordinary staff keep
            // the default font.
            e.Appearance.Options.UseFont = staff.isteam || staff.isdisabledstaff;
            e.DrawFocusRectangle();
            e.DrawText();
        }

        /// <summary>
        /// Shows the app-status lookup only while its check box is checked.
        /// </summary>
        void UpdateControls()
        {
            if (cbAppStatus.Checked == true)
            {
                edAppStatus.Visible = true;
            }
            else
            {
                edAppStatus.Visible = false;
            }
        }

        private void cbDisableRule_CheckedChanged(object sender, EventArgs e)
        {
            // The name can be edited only while the rule is not disabled.
            edRuleName.Enabled = cbDisableRule.Checked == false;
            UpdateControls();
        }
    }

    /// <summary>
    /// Staff or team entry held by clbStaff, carrying the id that SelectedStaff reads and writes.
    /// </summary>
    internal class cStaffObj
    {
        internal long id;
        internal string name;
        internal bool isteam;
        internal bool isdisabledstaff;

        /// <summary>
        /// Returns only the name, the "initials {full name}" text built in RefreshStaff.
        /// </summary>
        public override string ToString()
        {
            return name;
        }

        /// <summary>
        /// The disabled flag drives the strikeout in clbStaff_DrawItem; it does not stop the entry
        /// from being selected.
        /// </summary>
        internal cStaffObj(long AID, string aName, bool aIsTeam, bool aIsDisabledStaff)
        {
            id = AID;
            name = aName;
            isteam = aIsTeam;
            isdisabledstaff = aIsDisabledStaff;
        }
    }
}

/*
 * Edits one quote: header fields in bound editors and its lines in a grid backed by a DataTable
 * that a data adapter loads and writes. On show it prepares the lookups, loads the fee list and
 * the lines, and starts two 500 ms timers. One keeps the balance and status up to date; the other
 * runs the staff check once. Line edits recompute each row's tax columns and push totals into
 * m_Quote and the total editors through UpdateTotals. Lines are written through m_adapLines after
 * the quote is saved, with the quote id stamped into them first, and in ClearModified for quotes
 * that already exist.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Windows.Forms;
using System.IO;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors;
using Devart.Data.PostgreSql;
using System.Text;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace ClinicOffice
{
    public partial class frmEditorQuote : frmEditorBaseRec
    {
        cQuote m_Quote;
        DataTable m_tblItems;
        /// <summary>
        /// The quote's lines, bound to grid1 and written back through m_adapLines; null after
        /// ResetInterface until LoadQuoteLines runs again.
        /// </summary>
        DataTable m_tblLines;
        DbDataAdapter m_adapLines;
        /// <summary>
        /// True while LoadQuoteLines fills the grid, so that edDiscPerc_EditValueChanged does not
        /// recompute totals halfway through the load.
        /// </summary>
        bool m_loadingLines;
        /// <summary>
        /// Set by the "print" preset when the quote has no id yet, in place of printing at once.
        /// </summary>
        bool m_reportNumAfterSave;
        /// <summary>
        /// Recipient as it stood once the preset string was applied; cleared by ResetInterface.
        /// </summary>
        long? m_perID_OnLoad;
        DevExpress.XtraBars.BarButtonItem m_bbiHealthcode;
        private DevExpress.XtraBars.BarSubItem bsiSendViaEmail;
        /// <summary>
        /// Report chosen from the send-via-email menu; non-null only for the duration of
        /// bsiSendViaEmail_ItemClick, or when it was already set at the time the form is shown.
        /// </summary>
        string m_sendViaEmailReportName;
        cItemGridLookupHelper m_itemGridHelper;
        System.Windows.Forms.Timer m_timerUpdateControls;
        /// <summary>
        /// Keeps UpdateLineRow from re-entering while it writes the computed columns and the
        /// description of a row.
        /// </summary>
        bool m_in_UpdateLineRow;
        /// <summary>
        /// One-shot timer: its Tick disables it before running the staff check.
        /// </summary>
        System.Windows.Forms.Timer m_timerStaffConsistency;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private MyPerLookupEdit edRecipient;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraEditors.ButtonEdit edQuoteNum;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraEditors.DateEdit edDateTime;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraEditors.CheckEdit cbPrinted;
        private DevExpress.XtraEditors.TextEdit edCustomerRef;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private MyGridLookupEdit edStaff;
        private MyGridLookupEdit edClinic;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private MyGridLookupEdit edRoom;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private MyGridLookupEdit edAppType;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
        private MyPerLookupEdit edPatient;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
        private DevExpress.XtraEditors.MemoEdit edAddress;
        private DevExpress.XtraEditors.SimpleButton btUpdateAddress;
        private DevExpress.XtraGrid.GridControl grid1;
        private DevExpress.XtraGrid.Views.Grid.GridView view1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem12;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem13;
        private DevExpress.XtraEditors.MemoEdit edNotes;
        private DevExpress.XtraEditors.SpinEdit edDiscPerc;
        private DevExpress.XtraEditors.TextEdit edTotal;
        private DevExpress.XtraEditors.TextEdit edTaxTotal;
        private DevExpress.XtraEditors.TextEdit edNetTotal;
        private DevExpress.XtraEditors.TextEdit edDiscAmt;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem14;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem15;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem16;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem17;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem18;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem19;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup4;
        private DevExpress.XtraGrid.Columns.GridColumn col_quantity;
        private DevExpress.XtraGrid.Columns.GridColumn col_item_id;
        private DevExpress.XtraGrid.Columns.GridColumn col_description;
        private DevExpress.XtraGrid.Columns.GridColumn col_unitcost;
        private DevExpress.XtraGrid.Columns.GridColumn col_net;
        private DevExpress.XtraGrid.Columns.GridColumn col_taxpercent;
        private DevExpress.XtraGrid.Columns.GridColumn col_tax;
        private DevExpress.XtraGrid.Columns.GridColumn col_total;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCalcEdit repositoryItemCalcEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit2;
        private DevExpress.XtraGrid.Columns.GridColumn col_id;
        private System.Windows.Forms.ContextMenuStrip cmsItemsGrid;
        private System.Windows.Forms.ToolStripMenuItem miNewLine;
        private System.Windows.Forms.ToolStripMenuItem miDeleteLine;
        private DevExpress.XtraGrid.Columns.GridColumn col_quote_id;
        private DevExpress.XtraGrid.Columns.GridColumn col_linenum;
        private DevExpress.XtraEditors.LabelControl lbQuoteStatus;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem20;
        private System.Windows.Forms.ToolStripMenuItem miEnterPayment;
        private System.Windows.Forms.ToolStripSeparator miDiv2;
        private System.Windows.Forms.ToolStripMenuItem miPayments;
        private MyLabelAccBalance labelAccBalance1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem22;
        private DevExpress.XtraEditors.Repository.RepositoryItemCalcEdit repositoryItemCalcEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit repositoryItemGridLookUpEdit1;
        private DevExpress.XtraGrid.Views.Grid.GridView repositoryItemGridLookUpEdit1View;
        private DevExpress.XtraEditors.DateEdit edExpiryDate;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem21;
        private DevExpress.XtraGrid.Columns.GridColumn col_staff_id;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit1;
        private DevExpress.XtraEditors.CheckEdit cbShowStaffQuotelines;
        private DevExpress.XtraLayout.LayoutControlItem lciShowStaffQuotelines;

        public DataTable tblLines => m_tblLines;
        public cQuote Quote => m_Quote;

        /// <summary>
        /// m_Quote is added to Records so that the base editor loads and saves it along with the
        /// form.
        /// </summary>
        public frmEditorQuote()
        {
            InitializeComponent();
            m_Quote = new cQuote();
            Records.Add(m_Quote);
            setRecordType(eRecordType.Quote);
        }

        /// <summary>
        /// Rebuilds the email submenu on every popup. The appointment type id comes from a fresh,
        /// unfilled row of m_tblTemp, and the template list is filtered by that id.
        /// </summary>
        private void bsiSendViaEmail_Popup(object sender, EventArgs e)
        {
            bsiSendViaEmail.ClearLinks();

            var r = m_tblTemp.NewRow();
            var typeID = cQuote.getAppTypeID_s(r);

            var tblRep = cMoneyReceiptTemplates.getMenuListAsDataTable(cQuote.s_AppTypeName, typeID);

            foreach (DataRow r_rep in tblRep.Rows)
                bsiSendViaEmail.AddItem(r_rep["name"].ToString());            
        }

        /// <summary>
        /// The report override and the email flag are set only around the print call and cleared
        /// afterwards, so a later plain print uses the default report again.
        /// </summary>
        private void bsiSendViaEmail_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            overrideReportName = e.Item.Caption;
            m_sendViaEmailReportName = e.Item.Caption;
            m_do_send_via_email = true;
            onPrintInvoiceQuote();
            overrideReportName = null;
            m_sendViaEmailReportName = null;
            m_do_send_via_email = false;
        }

        /// <summary>
        /// Looks up the tag value whose tag definition has the requested field name and whose tag
        /// is the quote tag; scalarString(null) yields null when nothing matches.
        /// </summary>
        private string frm_OnGetMergeFieldVal(object Sender, string FieldName)
        {
            return m_QADO.loadSelect(
                @"select f2.val
                from custom.tags f1
                left join custom.tag_vals f2
                    on f2.key_id = f1.id
                where f1.name = @name and f2.tag = @tag",
                "name", FieldName,
                "tag", EnumHelper.getName(RecordTag.Quote, false))
                .scalarString(null);
        }

        /// <summary>
        /// ignore_control_changes is held true so that resetting the editors does not fire the
        /// change handlers; the totals show 0.00 until lines are loaded.
        /// </summary>
        protected override void ResetInterface()
        {
            ignore_control_changes = true;

            edDateTime.DateTime = DateTime.Now;

            edQuoteNum.Text = "";
            edClinic.EditValue = null;
            edStaff.EditValue = null;
            edRoom.EditValue = null;
            edAppType.EditValue = null;

            edCustomerRef.Text = "";
            edPatient.PersonID = null;
            edRecipient.PersonID = null;
            edAddress.Text = "";
            cbPrinted.Checked = false;
            
            grid1.DataSource = null;
            m_tblLines = null;
            grid1.DataSource = null;

            edNotes.Text = "";
            edDiscPerc.Value = 0;
            edDiscAmt.Text = "";
            edTotal.Text = "0.00";
            edTaxTotal.Text = "0.00";
            edNetTotal.Text = "0.00";
            labelAccBalance1.UpdatePanel(0);

            m_perID_OnLoad = null;

            lbQuoteStatus.Visible = false;

            ignore_control_changes = false;
        }

        /// <summary>
        /// Lookups are prepared before any lines are bound. Refresh_tblItems runs before
        /// m_itemGridHelper exists, so the first fee list always leaves out discontinued items.
        /// </summary>
        protected override void MyOnFormShown()
        {
            base.MyOnFormShown();
            prepareAppointmentTypesEdit(edAppType);
            prepareClinicsEdit(edClinic);
            prepareRoomsEdit(edRoom);
            prepareStaffEdit(edStaff, true);

            Refresh_tblItems();
            LoadQuoteLines();

            // Created only after the lines are bound, because the helper takes view1 as well as
            // the item lookup's editor and view.
            m_itemGridHelper = new cItemGridLookupHelper(
                repositoryItemGridLookUpEdit1,
                repositoryItemGridLookUpEdit1View,
                view1);
            m_itemGridHelper.SetupDataSource(GetItemLookupDataSource());

            m_itemGridHelper.OnShowInactiveClicked += m_itemGridHelper_OnShowInactiveClicked;

            if (m_sendViaEmailReportName != null)
                bsiSendViaEmail.Caption = "Send via email ("+m_sendViaEmailReportName+")";

            // Both timers tick every 500 ms on the UI thread; they are stopped in MyOnFormClosing.
            m_timerUpdateControls = new System.Windows.Forms.Timer();
            m_timerUpdateControls.Tick += m_timerUpdateControls_Tick;
            m_timerUpdateControls.Interval = 500;
            m_timerUpdateControls.Enabled = true;

            m_timerStaffConsistency = new System.Windows.Forms.Timer();
            m_timerStaffConsistency.Tick += m_timerStaffConsistency_Tick;
            m_timerStaffConsistency.Interval = 500;
            m_timerStaffConsistency.Enabled = true;
        }

        private DataTable GetItemLookupDataSource()
        {
            return m_tblItems;
        }

        /// <summary>
        /// Reloads the fee list with the helper's current inactive setting and rebinds the lookup
        /// to it.
        /// </summary>
        void m_itemGridHelper_OnShowInactiveClicked(object sender, EventArgs e)
        {
            Refresh_tblItems();
            m_itemGridHelper.SetupDataSource(GetItemLookupDataSource());

            col_id.UnboundDataType = typeof(long); // temp fix for itemID column not showing in grid.
                                                        // cause: the call to setDataSource deletes cols of this grid,
                                                        // sets up itemGridLookup datasource columns, but the columns are not recreated
                                                        // for this grid (when the list is set to not show inactive items).
        }



        /// <summary>
        /// Builds the fee list from the fee description view, ordered by fee list order; the
        /// discontinued filter is passed as null when inactive items are to be shown.
        /// </summary>
        private void Refresh_tblItems()
        {
            var inactive_flag = m_itemGridHelper != null && m_itemGridHelper.ShowInactiveChecked;

            var q = cFees.GetSchema();

            q.add(
                    "select ID, fee, taxpercent, full_desc"
                    ,"from custom.view_fee_desc"
                    ,"where typeid is null and instructor_id " + db.inList(null)
                    ,inactive_flag ? null : "and discontinued = 0"
                    ,"order by fee_list_order"
                );

            m_tblItems = q.getDataTable();
        }

        /// <summary>
        /// Loads the lines for the current quote id ordered by linenum and keeps the adapter for
        /// later writes. The RowDeleted hook keeps totals current on delete. UpdateAllLineRows then
        /// recomputes the tax columns of every row.
        /// </summary>
        private void LoadQuoteLines()
        {
            m_loadingLines = true;

            var q = cQuoteLines.GetSchema();
            q.addWhere("quote_id = @quote_id", "quote_id", m_Quote.ID, DbType.Int64);
            q.addOrder("linenum");
            cQuoteLines.TLoadTable_Ado l = new cQuoteLines.TLoadTable_Ado(q);
            m_tblLines = l.Execute();
            m_adapLines = l.Adap;
            m_tblLines.RowDeleted += m_tblLines_RowDeleted;
            grid1.DataSource = m_tblLines;

            UpdateAllLineRows();

            m_loadingLines = false;
        }

        /// <summary>
        /// Status text: one or more invoices means Accepted (blue). A saved quote without invoices
        /// is Expired (red) or New (green), followed by the expiry date. Unsaved quotes show plain
        /// New.
        /// </summary>
        private void UpdateQuoteStatus()
        {
            var invs = m_Quote.loadInvoicesList();

            if (invs.Count > 0)
            {
                lbQuoteStatus.ForeColor = System.Drawing.Color.Blue;

                if (invs.Count > 1)
                    lbQuoteStatus.Text = "Accepted (transfered to "+ invs.Count.ToString() +" invoices)";
                else
                    lbQuoteStatus.Text = "Accepted (transfered to invoice #" + cUtils.FormatReceiptNum(invs[0].RecNum) + ")";
            }
            else
            {
                if (m_Quote.ID > 0)
                {
                    var exp_days = m_Quote.getAppTypeExpiryDays();
                    // Expiry falls one day after the type's expiry period. For example, a quote
                    // dated day D with 30 expiry days gets exp_date D+31 and shows Expired only
                    // from D+32, once that date is before today.
                    var exp_date = m_Quote.DateTime.Date.AddDays(exp_days+1);
                    var exp = exp_date < DateTime.Now.Date;

                    if (exp == true)
                    {
                        lbQuoteStatus.ForeColor = System.Drawing.Color.Red;
                        lbQuoteStatus.Text = "Expired";
                    }
                    else
                    {
                        lbQuoteStatus.ForeColor = System.Drawing.Color.Green;
                        lbQuoteStatus.Text = "New";
                    }

                    lbQuoteStatus.Text += " (" + exp_date.ToShortDateString() + ")";
                }
                else
                {
                    lbQuoteStatus.Text = "New";
                    lbQuoteStatus.ForeColor = System.Drawing.Color.Green; 
                }
            }

            lbQuoteStatus.Visible = true;
        }

        /// <summary>
        /// Status starts as New on every call and becomes ReadOnly when the editor is read-only.
        /// </summary>
        protected override void UpdateControls()
        {
            m_Quote.Status = QuoteStatus.New;

            if (m_readOnly)
                m_Quote.Status = QuoteStatus.ReadOnly;
            else
                if (m_Quote.isNew)
                    m_Quote.Status = QuoteStatus.New;
        }


        /// <summary>
        /// Runs every 500 ms for as long as the timer is enabled, re-reading the balance and the
        /// invoice-based status each time.
        /// </summary>
        void m_timerUpdateControls_Tick(object sender, EventArgs e)
        {
            if (m_Quote == null) return;

            labelAccBalance1.UpdatePanel(m_Quote.getAccBalance());
            UpdateQuoteStatus();
            UpdatePatientDetails();   
        }

        /// <summary>
        /// Timers are stopped before the base closing logic so no tick runs against a form that is
        /// closing.
        /// </summary>
        protected override void MyOnFormClosing()
        {
            m_timerUpdateControls.Enabled = false;
            m_timerStaffConsistency.Enabled = false;
            base.MyOnFormClosing();
        }

        public override void OnChangeNotification(cChangeInfo[] Infos)
        {
        }

        /// <summary>
        /// Values is a list of key=value pairs separated by semicolons; a pair that does not split
        /// into exactly two parts is skipped. For example, "staffID=5;postvar_42=on" sets the staff
        /// to 5 and adds a line for fee 42.
        /// </summary>
        public override void SetupValuesFromString(string Values)
        {
            string[] pairs = Values.Split(';');
            foreach (string pair in pairs)
            {
                string[] tokens = pair.Split('=');
                if (tokens.Length != 2)
                    continue;
                string key = tokens[0];
                string val = tokens[1];

                switch (key)
                {
                    case "appDate":
                        {
                            // appDate is given in ticks; only the date part is kept.
                            edDateTime.DateTime = (new DateTime(Convert.ToInt64(val))).Date;
                            break;
                        }
                    case "perID":
                        {
                            edRecipient.PersonID = Convert.ToInt64(val);
                            break;
                        }
                    case "taskID":
                        {
                            long task_id = long.Parse(val);
                            var s = new cRecTaskNotes(task_id).description;
                            edNotes.Text = "Notes from task:\r\n" + s;
                            break;
                        }
                    case "appID":
                        {
                            m_Quote.FromAppNum = long.Parse(val);
                            break;
                        }
                    case "staffID":
                        {
                            edStaff.EditValue = long.Parse(val);
                            break;
                        }
                    case "clinicID":
                        {
                            edClinic.EditValue = long.Parse(val);
                            break;
                        }
                    case "roomID":
                        {
                            edRoom.EditValue = long.Parse(val);
                            break;
                        }
                    case "typeID":
                        {
                            edAppType.EditValue = long.Parse(val);
                            break;
                        }
                    case "print":
                        {
                            if (m_Quote.ID > 0)
                                // print quote
                                onPrintInvoiceQuote();
                            else
                                // temporarily switch to save and print
                                m_reportNumAfterSave = true;
                            break;
                        }
                    default:
                        {
                            // Substring(8) strips the eight characters of "postvar_", leaving the
                            // fee id. Only the values "on" and "true" add a line.
                            if (key.StartsWith("postvar_"))
                            {
                                long ID;

                                if (long.TryParse(key.Substring(8), out ID)
                                   && (val == "on" || val == "true"))
                                {
                                    // The new line is committed only if its item column accepted
                                    // the id; otherwise the edit is cancelled and no row is left
                                    // behind.
                                    var quoteline = m_tblLines.newRow();

                                    if (quoteline.trySetColumnValue(col_item_id.FieldName, ID))
                                        quoteline.endEdit();
                                    else
                                        quoteline.CancelEdit();
                                }
                            }
                        }
                        break;
                }
            }

            // The base call comes after the local keys, and m_perID_OnLoad is taken last so it
            // reflects the recipient once both have run.
            base.SetupValuesFromString(Values);

            m_perID_OnLoad = edRecipient.PersonID;
        }

        protected override string getRecordName()
        {
            return "Quote";
        }

        /// <summary>
        /// Copies every stored field into its editor with change handlers suppressed; amounts go
        /// through Currency formatting and the discount percent through formatNiceAmt.
        /// </summary>
        protected override void ReadCtrlsFromRec()
        {
            ignore_control_changes = true;

            edDateTime.DateTime = m_Quote.DateTime;
            edQuoteNum.Text = cUtils.FormatReceiptNum(m_Quote.RecNum);
            edClinic.EditValue = m_Quote.ClinicID;
            edStaff.EditValue = m_Quote.StaffID;
            edRoom.EditValue = m_Quote.RoomID;
            edAppType.EditValue = m_Quote.AppTypeID;
            edExpiryDate.DateTime = m_Quote.Expiry_Date;
            edRecipient.PersonID = m_Quote.Recipient_PerID;
            edPatient.PersonID = m_Quote.Patient_PerID;
            edAddress.Text = m_Quote.Address;
            cbPrinted.Checked = m_Quote.Printed;
            edCustomerRef.Text = m_Quote.Customer_Ref;
            edNotes.Text = m_Quote.Notes;
            edDiscPerc.Text = cUtils.formatNiceAmt(m_Quote.DiscPerc);
            edDiscAmt.Text = Currency.getEditValueAsString(m_Quote.DiscAmt);
            edTotal.Text = Currency.getEditValueAsString(m_Quote.Total);
            edTaxTotal.Text = Currency.getEditValueAsString(m_Quote.TaxTotal);
            edNetTotal.Text = Currency.getEditValueAsString(m_Quote.NetTotal);

            ignore_control_changes = false;
        }

        protected override void OnAfterNewRecord()
        {
        }

        protected override void OnAfterLoadRecord()
        {
            // A freshly loaded quote starts out unmodified.
            m_Quote.Modified = false;
        }

        protected override void OnBeforeSaveRecord()
        {
            
        }

        protected override void OnAfterSaveRecord()
        {
            // A new quote's lines get its id once it is stored.
            foreach (DataRow r in m_tblLines.Rows)
                if (r.RowState != DataRowState.Deleted)
                    r[col_quote_id.FieldName] = m_Quote.ID;
            // Update sends the inserts, edits and deletes; AcceptChanges then marks the rows
            // Unchanged so the same changes are not sent again.
            m_adapLines.Update(m_tblLines);
            m_tblLines.AcceptChanges();
        }

        /// <summary>
        /// Always reports true, whatever has or has not been edited.
        /// </summary>
        public override bool Modified
        {
            get
            {
                return true;
            }
        }

        protected override void ClearModified()
        {
            // A quote is cleared before its lines are read (when it is shown); a new one's lines wait for it to be stored.
            if (m_adapLines == null || m_Quote.isNew) return;
            // Same write-then-accept pair as in OnAfterSaveRecord.
            m_adapLines.Update(m_tblLines);
            m_tblLines.AcceptChanges();
        }

        /// <summary>
        /// Puts every editor, the grid and its view into read-only mode, then records the form's
        /// m_readOnly value in m_bReadOnly.
        /// </summary>
        private void UpdateReadOnlyControls()
        {
            setControlsReadOnly(true,
                edQuoteNum,
                edClinic,
                edStaff,
                edRoom,
                edAppType,
                edNetTotal,
                edTaxTotal,
                edTotal,
                edDiscAmt,
                edCustomerRef,
                edNotes,
                edDiscPerc,
                edPatient,
                edRecipient,
                edAddress,
                btUpdateAddress,
                edDateTime,
                cbPrinted,
                edExpiryDate,
                lbQuoteStatus,
                view1,
                grid1,
                cbShowStaffQuotelines);

            m_bReadOnly = m_readOnly;
        }

        private void EmbeddedNavigator_ButtonClick(object sender, NavigatorButtonClickEventArgs e)
        {
        }


        void m_tblLines_RowDeleted(object sender, DataRowChangeEventArgs e)
        {
            UpdateTotals();
        }

        private void col_Leave(object sender, EventArgs e)
        {
            UpdateTotals();
        }

        /// <summary>
        /// Closing the item dropdown forces the row's description to be refreshed from the chosen
        /// fee; the work is posted to the UI thread when this is raised from another thread.
        /// </summary>
        private void col_item_id_Closed(object sender, ClosedEventArgs e)
        {
            if (InvokeRequired)
                BeginInvoke(new Action(() => { UpdateLineRow(getCurrentLineRow(), true); }));
            else
                UpdateLineRow(getCurrentLineRow(), true);
        }

        /// <summary>
        /// Leaving a line's staff cell reruns the staff check for all lines.
        /// </summary>
        private void col_staff_id_Leave(object sender, EventArgs e)
        {
            CheckStaffConsistency();
        }

        private void col_staff_id_Closed(object sender, ClosedEventArgs e)
        {
        }

        /// <summary>
        /// Recomputes the row's tax percent, net, tax and total with cTaxItems, then refreshes the
        /// quote totals. After that it fills the description from the fee, but only when forced or
        /// when the row has none yet. Each exit path clears m_in_UpdateLineRow.
        /// </summary>
        public void UpdateLineRow(DataRow quoteline_row, bool ForceUpdateItem_ID)
        {
            if (quoteline_row == null || m_in_UpdateLineRow == true) return;

            m_in_UpdateLineRow = true;

            cTaxItems taxes = new cTaxItems(quoteline_row);
            quoteline_row[col_taxpercent.FieldName] = taxes.getComponentSumPercent();
            quoteline_row[col_net.FieldName] = taxes.CalcNet();
            quoteline_row[col_tax.FieldName] = taxes.CalcTaxTotal();
            quoteline_row[col_total.FieldName] = taxes.CalcTotal();

            UpdateTotals();

            // update description of row
            
            var descr = quoteline_row.tryGetValueAsString(col_description.FieldName);

            // When not forced, a row that already has a description keeps it, so text typed by the
            // user is not overwritten.
            if (ForceUpdateItem_ID == false && descr != null)
            {
                m_in_UpdateLineRow = false;

                return;
            }

            var item_id = quoteline_row.tryGetValueAsNullableType<long>(col_item_id.FieldName);

            if (item_id == null)
            {
                m_in_UpdateLineRow = false;

                return;
            }


            var tbl = m_Dataface.loadSelect(
                "select full_desc from custom.view_fee_desc where id = @fee_id",
                "fee_id", item_id, DbType.Int64).getDataTable();

            // The description is set only when exactly one fee row matches the id.
            if (tbl.Rows.Count == 1)
                quoteline_row.trySetColumnValue(col_description, tbl.Rows[0][0]);

            m_in_UpdateLineRow = false;
        }

        /// <summary>
        /// Deleted rows are skipped because reading a deleted DataRow throws.
        /// </summary>
        private void UpdateAllLineRows()
        {
            if (m_tblLines == null) return;

            foreach (DataRow r in m_tblLines.Rows)
            {
                if (r.RowState == DataRowState.Deleted)
                    continue;

                UpdateLineRow(r, false);
            }
        }

        /// <summary>
        /// Maps an item to a user: the first query gets the fee's owner person, which is then
        /// wrapped as a subquery to find that person's user id. The result is null when there is no
        /// owner or no matching user.
        /// </summary>
        private long? GetStaffForItem(long item_id)
        {
            var q = new cQADotNetHelper(m_QADO);

            var s = "select FeeOwnerID from fee where id = " + db.param("item_id");
            q.add(s, "item_id", item_id, DbType.Int64);

            s = "select user_id from custom.view_per_user where per_id = ";
            s += "(" + q.getSQL()  + ")";

            q.clear();
            q.add(s);

            return q.scalarInt64();
        }

        /// <summary>
        /// Runs only for a saved quote that has no invoice, while the database is open, outside a
        /// control update and when the quote has a staff member. It lists the line numbers whose
        /// fee owner maps to a different user and asks once to switch them all. For example, with
        /// quote staff 5 and lines owned by 5, 7 and nobody, only the line owned by 7 is listed.
        /// </summary>
        private void CheckStaffConsistency()
        {
            if (m_Quote.isNew) return;
            if (m_Quote.getInvNumForQuote() != null) return;
            if (db.isClosed()) return;
            if (m_isUpdatingControls) return;

            var staff_id = edStaff.EditValue as long?;
            if (staff_id == null) return;

            StringBuilder s = new StringBuilder();

            var items_count = 0;

            foreach (DataRow r in m_tblLines.Rows)
            {
                // Deleted lines cannot be read and are not asked about.
                if (r.RowState == DataRowState.Deleted) continue;

                var item_id = r.getValueAsNullableType<long>(col_item_id);
                if (item_id == null) continue;

                // Lines whose fee has no owning user, or whose owner is already the quote's staff,
                // are not asked about.
                var itemStaffID = GetStaffForItem((long)item_id);
                if (itemStaffID == null) continue;
                if (itemStaffID == staff_id) continue;

                // The question is opened with the first mismatching line and each later line
                // number is appended after a comma.
                if (items_count == 0)
                    s.Append("Do you want to update the staff on the following lines to " + edStaff.Text + ": ");

                if (items_count > 0) s.Append(", ");

                s.Append(r.getValueAsString(col_linenum));

                items_count++;
            }

            if (items_count > 0)
            {
                s.Append(" ? ");

                if (cMessageBox.Show(
                        s.ToString(),
                        "Staff mismatch",
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question) == DialogResult.Yes
                ) {
                    // Line owners are read again here with the same rules as the first pass, so
                    // only the listed lines change.
                    foreach (DataRow r in m_tblLines.Rows)
                    {
                        if (r.RowState == DataRowState.Deleted) continue;

                        var item_id = r.getValueAsNullableType<long>(col_item_id);
                        if (item_id == null) continue;

                        // Only the lines asked about take the chosen staff.
                        var itemStaffID = GetStaffForItem((long)item_id);
                        if (itemStaffID == null || itemStaffID == staff_id) continue;

                        r.trySetColumnValue(col_staff_id.FieldName, staff_id);
                    }
                }
            }
        }

        private void m_timerStaffConsistency_Tick(object sender, EventArgs e)
        {
            // Disabling first makes this a one-shot check soon after the form is shown.
            m_timerStaffConsistency.Enabled = false;
            CheckStaffConsistency();
        }

        /// <summary>
        /// cQuote derives all totals from the lines; each editor is then formatted with its own
        /// currency display format.
        /// </summary>
        public void UpdateTotals()
        {
            m_Quote.updateTotalsFromChildLines(m_tblLines);

            edTotal.Text = m_Quote.Total.ToString(Currency.getEditValueDisplayFormat(edTotal));
            edTaxTotal.Text = m_Quote.TaxTotal.ToString(Currency.getEditValueDisplayFormat(edTaxTotal));
            edNetTotal.Text = m_Quote.NetTotal.ToString(Currency.getEditValueDisplayFormat(edNetTotal));
            edDiscAmt.Text = m_Quote.DiscAmt.ToString(Currency.getEditValueDisplayFormat(edDiscAmt));
        }


        /// <summary>
        /// Ignored while lines are loading; otherwise the new percent goes into the quote and the
        /// totals are recomputed.
        /// </summary>
        private void edDiscPerc_EditValueChanged(object sender, EventArgs e)
        {
            if (m_loadingLines == true) return;

            m_Quote.DiscPerc = Convert.ToDouble(edDiscPerc.Value);
            UpdateTotals();
        }

        private void miNewLine_Click(object sender, EventArgs e)
        {
            grid1.focusCell(col_quantity);
            grid1.addRow();
        }

        private void miDeleteLine_Click(object sender, EventArgs e)
        {
            grid1.deleteRow();
        }

        /// <summary>
        /// A new line takes the current quote id, which OnAfterSaveRecord overwrites for a new
        /// quote. Its linenum is the table's row count, which also counts rows marked deleted but
        /// not yet saved.
        /// </summary>
        private void view1_InitNewRow(object sender, InitNewRowEventArgs e)
        {
            var row = e.getRow(m_tblLines);
            if (row == null) return;
            row[col_quote_id.FieldName] = m_Quote.ID;
            row[col_linenum.FieldName] = m_tblLines.Rows.Count;
        }

        /// <summary>
        /// The recipient fills in the patient only when the stored quote has no patient yet.
        /// </summary>
        private void edRecipient_OnPerChanged(object sender, long? per_id)
        {
            if (per_id == null) return;

            if (m_Quote.Patient_PerID == null)
            {
                edPatient.PersonID = per_id;
                UpdatePatientDetails();
            }
        }

        /// <summary>
        /// When the stored quote has no recipient, the patient is copied into it; if the patient
        /// was cleared, the stored patient is used instead.
        /// </summary>
        private void edPatient_OnPerChanged(object sender, long? patient_per_id)
        {
            UpdatePatientDetails();

            if (m_Quote.Recipient_PerID == null)
            {
                if (patient_per_id == null)
                    edRecipient.PersonID = m_Quote.Patient_PerID;
                else
                    edRecipient.PersonID = patient_per_id;
            }
        }

        private void UpdatePatientDetails()
        {
        }

        /// <summary>
        /// Sets the expiry editor to the quote date plus the type's quote_expiry_days, or 0 days
        /// when the type has none. Nothing happens when no appointment type is set.
        /// </summary>
        private void UpdateExpiryDate()
        {
            if (m_Quote.AppTypeID == null) return;

            edExpiryDate.DateTime = m_Quote.DateTime;

            var days = m_QADO.loadSelect(
                "select quote_expiry_days from conddetailslabel where sectionid = @AppTypeID",
                "AppTypeID", m_Quote.AppTypeID).scalarInt64(0);


            edExpiryDate.EditValue = m_Quote.DateTime.AddDays((int)days);
        }

        private void btUpdateAddress_Click(object sender, EventArgs e)
        {
            m_Quote.updateClinicAddress();
            edAddress.Text = m_Quote.Address;
        }

        /// <summary>
        /// Requires pending changes to be settled first. It copies the quote and each line into a
        /// new quote, opens that copy in a new editor and closes this one. endUpdate runs even if a
        /// line fails to copy.
        /// </summary>
        private void bbiDuplicateRecord_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (check_modifications_saved(false) == false) return;

            try
            {
                beginUpdate();
                var new_quote = (cQuote)m_Quote.getCopy();

                foreach (DataRow r in m_tblLines.Rows)
                {
                    var new_quoteline = new_quote.loadNewChildRow<cQuoteLines>();

                    if (new_quoteline.CopyValuesFromRow(r, cQuote.m_list_RecordLinkExceptions) == false)
                        throw new System.Exception("could not copy quote line");
                }

                frmEditorBase.showEditor<frmEditorQuote>(new_quote);
                this.Close();
            }
            finally
            {
                endUpdate();
            }
        }

        /// <summary>
        /// Only a saved quote can be invoiced. A progress dialog is shown around raiseInvoice. A
        /// null result means there was nothing to invoice; otherwise the invoice editor is opened
        /// with the source quote id added to its preset string.
        /// </summary>
        private void OnRaiseInvoice(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (m_Quote.isNew)
            {
                XtraMessageBox.Show("Quote must be saved first");
                return;
            }

            frmDlgProgressDisplay dlg = (frmDlgProgressDisplay)cDlgProgressDisplay.Create();

            var invoice = m_Quote.raiseInvoice();

            dlg.Close();

            if (invoice == null)
            {
                XtraMessageBox.Show("no items available for invoicing");
                return;
            }

            frmEditorBase.showEditor(
                    typeof(frmEditorInvoice),
                    invoice
                    + ";from_quote_id=" + m_Quote.ID
                );
        }


        /// <summary>
        /// The new number comes from the number generator for this quote's clinic.
        /// </summary>
        private void edQuoteNum_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // generate a new number for the quote
            m_Quote.RecNum = cNumberGenerator.GetFormattedUniqueId(m_Dataface, m_Quote.ClinicID, "quote");
            edQuoteNum.Text = cUtils.FormatReceiptNum(m_Quote.RecNum);
        }

        private void edDateTime_Leave(object sender, EventArgs e)
        {
            UpdateExpiryDate();
        }

        /// <summary>
        /// A clinic change replaces the appointment type and room with that clinic's defaults; a
        /// cleared clinic is passed on as null.
        /// </summary>
        private void edClinic_OnSelectionChanged(object sender, EventArgs e, object ID)
        {
            edAppType.EditValue = cQuote.ClinicDefaultAppTypeID(edClinic.EditValue as long?);
            edRoom.EditValue = cQuote.ClinicDefaultRoomID(edClinic.EditValue as long?);
        }

        /// <summary>
        /// True only when every live line has a staff id and all of them share one value. Any line
        /// without staff gives false, and so does a quote with no live lines, since the list then
        /// stays empty.
        /// </summary>
        bool IsStaffSameForAllLines()
        {
            var staff_ids = new System.Collections.Generic.List<long?>();

            foreach (DataRow r in m_tblLines.Rows)
            {
                if (r.RowState == DataRowState.Deleted)
                    continue;

                var staff_id = r.tryGetValueAsNullableType<long>(col_staff_id.FieldName);

                if (staff_id == null) return false;

                var found = false;

                foreach (long? id in staff_ids)
                    if (id == staff_id) { found = true; break; }

                if (found == false)
                    staff_ids.Add(staff_id);

                found = false;
            }

            return (staff_ids.Count == 1);
        }

        private void edStaff_OnSelectionChanged(object sender, EventArgs e, object ID)
        {
        }


        /// <summary>
        /// With one invoice it is opened directly; with several the user picks one, and cancelling
        /// the selector opens nothing.
        /// </summary>
        private void lbQuoteStatus_HyperlinkClick(object sender, DevExpress.Utils.HyperlinkClickEventArgs e)
        {
            var invs = m_Quote.loadInvoicesList();

            if (invs.Count < 1) return;

            if (invs.Count == 1)
            {
                frmEditorBase.loadRecord<frmEditorInvoice>(invs[0].ID);
                return;
            }

            var sel_inv_id = cRecordListQuoteInvoices_SelectorCtrl.Select(this, m_Quote.ID);
            if (sel_inv_id == null) return;

            frmEditorBase.loadRecord<frmEditorInvoice>((long)sel_inv_id);
        }

        /// <summary>
        /// The payment dialog fills m_tblTemp with at most one row. The form is marked modified
        /// while change notifications are held off. The payment is added as a child row of the
        /// quote and saved at once if a change is detected.
        /// </summary>
        private void miEnterPayment_Click(object sender, EventArgs e)
        {
            cAppointmentPayment.Create(m_tblTemp, m_Quote.Patient_PerID, labelAccBalance1.Balance, m_Quote.TaxTotal).ShowDialog();

            if (m_tblTemp.Rows.Count < 1) return;
            if (m_tblTemp.Rows.Count > 1) throw new cDataLogicException("Hmm, m_tblTemp table has more than one rows. This shouldn't happen, please contact the developers.");

            if (this.Modified == false)
            {
                disableOnChanged = true;
                this.Modified = true;
                disableOnChanged = false;
            }

            var new_row = m_Quote.loadNewChildRow<cQuotesPayments>();
            new_row.CopyValuesFromRow(m_tblTemp.Rows[0]);

            if (this.checkChanged() == true)
                this.SaveRecord();
        }

        private void repositoryItemCalcEdit1_Enter(object sender, EventArgs e)
        {
            cCalendarButton.OnPopup(sender as CalcEdit, false, "yyyy-MM-dd", null, new System.Drawing.Size(250, 200));
        }

        private void repositoryItemCalcEdit1_Leave(object sender, EventArgs e)
        {
        }

        private void repositoryItemCalcEdit1_ButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            cCalendarButton.OnButtonPressed(edDateTime, e, new System.Drawing.Size(300,0), null);
        }

        /// <summary>
        /// Showing the staff column takes its width from each of the five amount columns, and
        /// hiding it gives that width back. With a staff column 60 wide, each loses 60, and hiding
        /// it restores them as long as that width has not changed in between.
        /// </summary>
        private void cbShowStaffQuotelines_CheckedChanged(object sender, EventArgs e)
        {
            col_staff_id.Visible = cbShowStaffQuotelines.Checked;
            if (col_staff_id.Visible == true)
            {
                col_unitcost.Width -= col_staff_id.Width;
                col_taxpercent.Width -= col_staff_id.Width;
                col_tax.Width -= col_staff_id.Width;
                col_total.Width -= col_staff_id.Width;
                col_net.Width -= col_staff_id.Width;

            }
            else
            {
                col_unitcost.Width += col_staff_id.Width;
                col_taxpercent.Width += col_staff_id.Width;
                col_tax.Width += col_staff_id.Width;
                col_total.Width += col_staff_id.Width;
                col_net.Width += col_staff_id.Width;
            }
        }
    }
}

/*
 * Edits one payment record together with the table of allocations that spread it over treatments
 * and invoices. The base editor calls UpdateControls and WriteCtrlsToRec to move fields between
 * m_Pay and the controls. OnAfterNewRecord and OnAfterLoadRecord set defaults or load the
 * allocation table. Grid edits change the allocation rows, and UpdateStatus then recomputes the
 * totals shown in lbAllocStatus. OnCanLeaveRecord stores newly ticked allocations, and after a
 * save or delete the linked treatment records are notified. Database change notifications refresh
 * allocation rows or close the form, and the refund menu copies an allocation row into another
 * open or new payment editor.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;
using System;
using System.IO;
using System.Collections.Generic;


using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraLayout;

using COLib;
using cPatient = COLib.cPatient;
using ClinicOffice;
using CO_DB;
using ZenleVo;
using cnt;


namespace ObvaNex
{
    public partial class frmEditorPayment : frmEditorBaseRec
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private MyPerLookupEdit edPayer;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemReceivedFrom;
        private DevExpress.XtraEditors.CalcEdit edAmount;
        private MyGridLookupEdit edPayMethod;
        private DevExpress.XtraEditors.TextEdit edReference;
        private MyGridLookupEdit edClinic;
        private DevExpress.XtraEditors.DateEdit edDateTime;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemPayMethod;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup3;
        private DevExpress.XtraGrid.GridControl grid1;
        private DevExpress.XtraGrid.Views.Grid.GridView view1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
        private DevExpress.XtraEditors.ButtonEdit edPayNum;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemPayNum;
        private DevExpress.XtraGrid.Columns.GridColumn colDate;
        private DevExpress.XtraGrid.Columns.GridColumn colInvoiceNum;
        private DevExpress.XtraGrid.Columns.GridColumn colCategory;
        private DevExpress.XtraGrid.Columns.GridColumn colPatient;
        private DevExpress.XtraGrid.Columns.GridColumn colTotal;
        private DevExpress.XtraGrid.Columns.GridColumn colOutstanding;
        private DevExpress.XtraGrid.Columns.GridColumn colAllocated;
        private DevExpress.XtraEditors.Repository.RepositoryItemCalcEdit repositoryItemCalcEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn colPaid;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private System.Windows.Forms.Label lbAllocStatus;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
        private DevExpress.XtraEditors.RadioGroup rgAllocation;
        private DevExpress.XtraLayout.LayoutControlItem lciAllocationType;
        private System.Windows.Forms.ContextMenuStrip cmsRefunds;
        private System.Windows.Forms.ToolStripMenuItem miRefund;
        private System.Windows.Forms.ToolStripSeparator miDiv2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraGrid.Columns.GridColumn colAllocDate;

        /// <summary>
        /// The payment record behind the controls; the constructor also puts it in Records so the
        /// base class loads and saves it.
        /// </summary>
        private cPay m_Pay;
        /// <summary>
        /// Allocation rows with columns such as "done", "outstanding", "alloc_tid", "parents_types"
        /// and "parents_ids". Null for a new payment and after a save or delete.
        /// </summary>
        private DataTable m_tblAlloc;
        /// <summary>
        /// Both totals are rebuilt from scratch by UpdateStatus on every call.
        /// </summary>
        private decimal m_amtRefunded;
        private decimal m_amtAllocated;
        /// <summary>
        /// m_invalidPayNum blocks CanSaveRecord. m_ignoreControlEvents silences the grid editor
        /// handlers while the grid is rebound. m_ignore_OnCanLeaveRecord skips storing allocations.
        /// </summary>
        private bool m_invalidPayNum, m_ignoreControlEvents, m_wasNewRecord, m_ignore_OnCanLeaveRecord;
        /// <summary>
        /// Holds the allocation deletions from the last notification that carried no add, edit or
        /// delete of the record itself.
        /// </summary>
        private List<cChangeInfo> m_lstDeletedAllocs;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }

        public frmEditorPayment()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            m_SkipSavingPos = true;
            m_TableName = cPay.TABLE_NAME;
            // m_Pay keeps a typed handle to the same record that the base class manages through
            // Records.
            Records.Add(m_Pay = new cPay());
            setRecordType(eRecordType.Payment);
            m_settingKey = 0x56;
        }

        /// <summary>
        /// Only infos for this record (IDData) count. Data changes are handled row by row. Other
        /// changes set changeType to the last such change seen, and allocation deletions among them
        /// are collected.
        /// </summary>
        public override void OnChangeNotification(cChangeInfo[] Infos)
        {
            string changeType = "";
            List<cChangeInfo> lstDataChanged = new List<cChangeInfo>();
            List<cChangeInfo> lstDeletedAllocs = new List<cChangeInfo>();

            //
            // See if incoming notification is relevant
            //
            foreach (cChangeInfo info in Infos)
            {
                if (info.isRecordChange(IDData))
                {
                    if (info.isDataChange()) lstDataChanged.Add(info);
                    else
                    {
                        changeType = info.Change.ToString();
                        if (info.isDeleteChange() && info.Data == cPaymentAlloc.TABLE_NAME)
                            lstDeletedAllocs.Add(info);
                    }
                }
            }

            if (lstDataChanged.Count > 0)
            {
                foreach (cChangeInfo info in lstDataChanged)
                {
                    // Without a loaded allocation table there are no rows to refresh.
                    if (m_tblAlloc == null) break;
                    if (info.Data != cPaymentAlloc.TABLE_NAME) continue;

                    cRecordCollection recs = new cRecordCollection(info.Info);
                    foreach (cRecord rec in recs.Items)
                    {
                        // Finds the grid row by the allocation tid; allocations that are not shown
                        // are skipped.
                        DataRow[] rows = m_tblAlloc.Select("tid=" + rec.getFieldValueAsString(cPaymentAlloc._tid));
                        if (rows.Length == 0) continue;
                        DataRow row = rows[0];
                        cPaymentAlloc rec_alloc = m_db.GetRecord<cPaymentAlloc>(rec.getFieldValueAsString(cPaymentAlloc._tid));
                        if (rec_alloc == null) continue;
                        // Outstanding is recomputed from the database, and element 2 of the
                        // returned array is the figure shown in the "outstanding" column.
                        decimal[] amounts = CPayAllocationManager.CalculateOutstanding(IDData, rec_alloc.treatment_id.GetValueOrDefault(), rec_alloc.treatment_item_id.GetValueOrDefault(), false);
                        row[cPaymentAlloc._value] = rec_alloc.value;
                        row["outstanding"] = amounts[2];
                        // AcceptChanges keeps the refreshed row from counting as a user edit.
                        m_tblAlloc.AcceptChanges();
                    }
                    // The status is refreshed here only when no add, edit or delete of the record
                    // is pending, because that path handles the record separately.
                    if (changeType == "") UpdateStatus();
                }
            }

            // A purely data-level notification ends here, after remembering any deleted
            // allocations.
            if (changeType == "")
            {
                if (lstDeletedAllocs.Count > 0) m_lstDeletedAllocs = lstDeletedAllocs;
                return;
            }

            //
            // Get the details of the changed record
            //
            long main_id;
            if (!GetChangedMainRec(changeType, Infos, out main_id)) return;

            switch (changeType)
            {
                case cDBConnection.NOTIFY_ADD:
                    // Not allowed
                    m_isLoadingRecord = true; // prevent changes
                    break;

                case cDBConnection.NOTIFY_EDIT:
                    break;

                case cDBConnection.NOTIFY_DELETE:
                    // Deleting record we have open, so close and exit
                    m_isLoadingRecord = true; // prevent changes
                    Close();
                    return;
            }
        }

        /// <summary>
        /// Returns false only when no payment exists. Otherwise it stores each allocation row that
        /// is ticked, has a non-zero value and a treatment record type, and has no created stamp
        /// yet, then returns true.
        /// </summary>
        protected override bool OnCanLeaveRecord()
        {
            if (m_Pay == null) return false;
            if (m_ignore_OnCanLeaveRecord || m_tblAlloc == null) return true;

            // With no allocation table loaded there is nothing to store.
            foreach (DataRow row in m_tblAlloc.Rows)
            {
                if (row["done"] == DBNull.Value || !(bool)row["done"]) continue;
                if (row[cPaymentAlloc._value] == DBNull.Value || (decimal)row[cPaymentAlloc._value] == 0m) continue;
                if (row[cPaymentAlloc._treat_rec_type] == DBNull.Value) continue;
                if (row[cPaymentAlloc._created] != DBNull.Value) continue; // can't change an existing alloc

                // The new record is built from the grid row, and its ids are then set explicitly
                // from the payment and the row.
                cPaymentAlloc rec = new cPaymentAlloc(row);
                rec.bs = -1;
                rec.pay_id = m_Pay.id;
                rec.per_id = (long)row[cPaymentAlloc._per_id];
                rec.treatment_id = row[cPaymentAlloc._treatment_id] as long?;
                rec.treatment_item_id = row[cPaymentAlloc._treatment_item_id] as long?;
                // Gets an edit stream for the allocation's tid, and the record writes itself into
                // that stream.
                MemoryStream ms = m_db.GetRecordStreamEdit(cPaymentAlloc.TABLE_NAME, rec.tid);
                rec.Store(ms);
            }

            return true;
        }

        /// <summary>
        /// Asks the database for an allocation date for the row's parent and person, and falls back
        /// to the payment's own date when none comes back.
        /// </summary>
        private DateTime GetDefaultAllocDateTime(DataRow row)
        {
            string seltype = (string)row["parents_types"];
            long seltid = (long)row["parents_ids"];
            long per_id = (long)row["per_id"];

            DateTime? dt = m_db.getTreatmentAllocationDate(seltype, seltid, per_id, m_Pay.date_time, false);
            if (dt == null) return m_Pay.date_time;
            return dt.Value;
        }

        /// <summary>
        /// Fills each new, ticked row with its full outstanding amount, for example 40.00
        /// outstanding becomes a 40.00 allocation. Ticked rows with nothing outstanding are
        /// unticked instead.
        /// </summary>
        private void AutoAllocate()
        {
            foreach (DataRow row in m_tblAlloc.Rows)
            {
                if (row[cPaymentAlloc._created] != DBNull.Value) continue;
                if (row["done"] == DBNull.Value || !(bool)row["done"]) continue;
                decimal outstanding = (decimal)row["outstanding"];
                if (outstanding == 0m) { row["done"] = false; continue; }

                row[cPaymentAlloc._value] = outstanding;
                row[cPaymentAlloc._date_time] = GetDefaultAllocDateTime(row);
            }
            m_tblAlloc.AcceptChanges();
        }

        /// <summary>
        /// Positive values add to m_amtAllocated and negative ones to m_amtRefunded. The refunds
        /// are then added into the allocated total, so rows of 50, 30 and -20 give allocated 60 and
        /// refunded -20.
        /// </summary>
        private void UpdateStatus()
        {
            m_amtRefunded = 0m;
            m_amtAllocated = 0m;
            if (m_tblAlloc != null)
            foreach (DataRow row in m_tblAlloc.Rows)
            {
                if (row[cPaymentAlloc._value] == DBNull.Value) continue;
                decimal val = (decimal)row[cPaymentAlloc._value];
                if (val > 0m) m_amtAllocated += val;
                if (val < 0m) m_amtRefunded += val;
            }

            m_amtAllocated += m_amtRefunded;

            // The label shows the net allocated amount against the payment amount, together with
            // the refunds.
            lbAllocStatus.Text = ctxFmtAlloc.Format(m_amtAllocated, (decimal)edAmount.Value, m_amtRefunded);
        }

        protected override void UpdateControls()
        {
            // While m_isLoadingRecord is set, handlers such as edPayer_OnPerChanged return early,
            // so filling the controls triggers no reloads.
            m_isLoadingRecord = true;
            edPayer.PersonID = m_Pay.per_id;
            edClinic.EditValue = m_Pay.clinic_id;
            edDateTime.EditValue = m_Pay.date_time;
            edPayMethod.EditValue = m_Pay.paymethod_id;
            edAmount.EditValue = m_Pay.amount;
            edReference.Text = m_Pay.reference;
            edPayNum.Text = m_Pay.num;

            ReloadNoteInfo();
            m_isLoadingRecord = false;
            // A freshly loaded record starts with a valid receipt number.
            m_invalidPayNum = false;

            UpdateStatus();
        }

        protected override string getRecordName()
        {
            // Built from the method's display text and the formatted amount, for example a method
            // shown as "Cash" with 25 gives the title, then "Cash for", then the formatted 25.
            return ctxPayment.SingularTitle + " " + edPayMethod.Text + " for " + CAmount.FormatCurrency(m_Pay.amount);
        }

        /// <summary>
        /// The casts need edClinic, edDateTime and edPayMethod to hold values. A payer that is not
        /// set is stored as 0, and is_cashup is cleared on every write.
        /// </summary>
        protected override void WriteCtrlsToRec()
        {
            m_Pay.per_id = edPayer.PersonID.GetValueOrDefault(0L);
            m_Pay.clinic_id = (long)edClinic.EditValue;
            m_Pay.date_time = (DateTime)edDateTime.EditValue;
            m_Pay.paymethod_id = (long)edPayMethod.EditValue;
            m_Pay.amount = (decimal)edAmount.Value;
            m_Pay.is_cashup = false;
            m_Pay.reference = edReference.Text;
            m_Pay.num = edPayNum.Text;
        }

        protected override void OnAfterNewRecord()
        {
            // Reads the clinic methods usable for payment at the logged-on clinic, with the
            // default ones ordered first, and takes that record's method as the initial pay
            // method.
            cClinicMethod methodDef = new cClinicMethod(m_db.GetRecord(cClinicMethod.TABLE_NAME, cClinicMethod._use_for_payment + "<>0 AND " + cClinicMethod._clinic_id + "=" + m_db.gs_LoggedOnClinicID, cClinicMethod._default + " DESC"));
            edClinic.EditValue = m_db.gs_LoggedOnClinicID;
            edDateTime.EditValue = m_db.GetServerTime();
            edPayMethod.EditValue = methodDef.method_id;
            m_wasNewRecord = true;
            m_tblAlloc = null;
            // Index 1 shows the allocation grid (see rgAllocation_SelectedIndexChanged), and
            // OnAfterLoadRecord loads the allocation table only for that index.
            rgAllocation.SelectedIndex = 1;
            WriteCtrlsToRec();
        }

        protected override void OnAfterLoadRecord()
        {
            if (rgAllocation.SelectedIndex == 1)
                m_tblAlloc = m_db.executeTable("callPaymentGetAllocData \"" + IDData + "\"");
            // Rebinding the grid would otherwise fire the cell editor handlers against a
            // half-bound table.
            m_ignoreControlEvents = true;
            if (m_tblAlloc != null && m_tblAlloc.Columns.Contains("target")) m_tblAlloc.Columns.Remove("target");
            LoadInvoiceList();
            // This binding replaces the invoice list that LoadInvoiceList has just set.
            grid1.DataSource = m_tblAlloc;
            m_ignoreControlEvents = false;
        }

        protected override bool CanSaveRecord()
        {
            // An invalid receipt number keeps the payment from being stored.
            if (m_invalidPayNum)
            {
                cError.DisplayExclamationDialog("Cannot Save", "The receipt number is invalid", null, "If you spotted this message when you swiped the receipt into the \"Receipt No.\" field, " +
                                                                "it is most likely that the swipe has failed. The equality sign for example is sometimes interpretted " +
                                                                "as the equal sign on the number keypad, and this is not supported. You can still use the equal sign if you choose.");
                return false;
            }
            return true;
        }

        protected override void OnAfterSaveRecord()
        {
            // The database row and m_Pay both get is_cashup cleared after every save.
            m_db.executeNonQuery("UPDATE " + cPayment._table + " SET " + cPayment._is_cashup + "=0 WHERE " + cPayment._tid + "=" + IDData);
            m_Pay.is_cashup = false;
            if (!m_Pay.allocated)
            {
                grid1.Visible = false;
                m_tblAlloc = null;
            }

            if (m_tblAlloc != null)
            {
                foreach (DataRow row in m_tblAlloc.Rows)
                {
                    if (row[cPaymentAlloc._value] == DBNull.Value || (decimal)row[cPaymentAlloc._value] == 0m) continue;
                    // Focuses the grid row for the allocation before notifying its parent record.
                    foreach (ColumnView vw in grid1.Views)
                        vw.FocusedRowHandle = vw.GetRowHandle(m_tblAlloc.Rows.IndexOf(row));

                    string recType = row["parents_types"] as string;
                    long recId = (long)row["parents_ids"];
                    ctxEndUser.NotifyDataChange(cTreatment.TABLE_NAME, "id:" + recId, cDBConnection.NOTIFY_EDIT);
                    // Rows are notified in table order, and the loop ends at the first parent of
                    // treatment type.
                    if (recType == cTreatment.TABLE_NAME) break; // we only need one treatment if there are several
                }
                m_tblAlloc = null;
            }
        }

        protected override bool OnBeforeDeleteRecord()
        {
            // Counts allocations of this payment with spent above zero. With count 1 the message
            // reads "1 payment has been made", and with 3 it reads "3 payments have".
            DataTable tblTemp = m_db.executeTable(cPaymentAlloc._query + " WHERE " + cPaymentAlloc._pay_id + "=" + IDData + " AND " + cPaymentAlloc._spent + ">0");
            int count = tblTemp.Rows.Count;
            if (count > 0)
            {
                cError.DisplayExclamationDialog("Cannot delete", count.ToString() + " payment" + (count == 1 ? "" : "s") +
                      " " + (count == 1 ? "has" : "have") + " been made using this " + ctxPayment.SingularTitle + "."); ;
                return false;
            }
            return true;
        }

        protected override void OnAfterDeleteRecord()
        {
            base.OnAfterDeleteRecord();

            // The focus is cleared and the grid unbound before the deleted payment's rows are read
            // for notifications.
            foreach (ColumnView vw in grid1.Views)
                vw.FocusedRowHandle = GridControl.InvalidRowHandle;
            grid1.DataSource = null;
            // Parents are notified only when an allocation table is loaded.
            if (m_tblAlloc != null)
            foreach (DataRow row in m_tblAlloc.Rows)
            {
                if (row[cPaymentAlloc._value] == DBNull.Value || (decimal)row[cPaymentAlloc._value] == 0m) continue;
                string recType = row["parents_types"] as string;
                long recId = (long)row["parents_ids"];
                ctxEndUser.NotifyDataChange(cTreatment.TABLE_NAME, "id:" + recId, cDBConnection.NOTIFY_EDIT);
                if (recType == cTreatment.TABLE_NAME) break; // we only need one treatment if there are several
            }
            m_tblAlloc = null;
        }

        public override bool Modified
        {
            // Reports modified whenever a payment record exists, whatever has been edited.
            get { return !(m_Pay == null); }
        }

        /// <summary>
        /// Only a values string whose "type" is the patient table sets the payer, taken from its
        /// "type.value" entry.
        /// </summary>
        public override void SetupValuesFromString(string Values)
        {
            base.SetupValuesFromString(Values);
            if (string.IsNullOrEmpty(Values)) return;
            cStringDB str = new cStringDB(Values);
            string rtype = str.getFirstAsString("type");
            if (rtype != cPatient.TABLE_NAME) return;
            edPayer.PersonID = str.getFirstAsLng("type.value");
        }

        private void LoadInvoiceList()
        {
            // Invoices of the current payer that still have a balance above zero, ordered by batch
            // id.
            string filter = cInvoice._patient_id + "=" + m_Pay.per_id.ToString() + " AND " +
                             cInvoice._balance + ">0";
            DataTable tblTemp = m_db.GetRecords(cInvoice.TABLE_NAME, filter, cInvoice._batch_id);
            grid1.DataSource = tblTemp;
        }

        private void edPayer_OnPerChanged(object sender, long? per_id)
        {
            // No reload happens while a record is loading, without a payment, or when
            // AllowPatientPaymentsWithoutInvoices is set.
            if (m_isLoadingRecord || m_Pay == null || AllowPatientPaymentsWithoutInvoices) return;
            LoadInvoiceList();
        }

        private void rgAllocation_SelectedIndexChanged(object sender, EventArgs e)
        {
            layoutControlItem9.Visibility = (rgAllocation.SelectedIndex == 1) ? LayoutVisibility.Always : LayoutVisibility.Never;
        }

        private void edAmount_EditValueChanged(object sender, EventArgs e)
        {
        }

        private void repositoryItemCheckEdit1_CheckStateChanged(object sender, EventArgs e)
        {
            if (m_ignoreControlEvents) return;
            // The allocation row is matched through the focused grid row's "alloc_tid", so a
            // matching row must exist in m_tblAlloc.
            DataRow dataRow = view1.GetDataRow(view1.FocusedRowHandle);
            bool chk = ((CheckEdit)sender).Checked;
            DataRow rowAlloc = m_tblAlloc.Select(cPaymentAlloc._tid + "=" + dataRow["alloc_tid"].ToString())[0];
            // Ticking allocates the full outstanding amount, and unticking clears the value to
            // DBNull.
            rowAlloc[cPaymentAlloc._value] = chk ? dataRow["outstanding"] : System.DBNull.Value;
            rowAlloc[cPaymentAlloc._date_time] = GetDefaultAllocDateTime(rowAlloc);
            m_tblAlloc.AcceptChanges();
            UpdateStatus();
        }

        private void repositoryItemCalcEdit1_EditValueChanged(object sender, EventArgs e)
        {
            if (m_ignoreControlEvents) return;
            DataRow dataRow = view1.GetDataRow(view1.FocusedRowHandle);

            // Only ticked rows take an amount.
            if (dataRow["done"] == DBNull.Value || !(bool)dataRow["done"]) return;

            DataRow rowAlloc = m_tblAlloc.Select(cPaymentAlloc._tid + "=" + dataRow["alloc_tid"].ToString())[0];
            // Clearing the editor clears the allocation and resets its date to the payment's date.
            if (view1.EditingValue == System.DBNull.Value)
            {
                rowAlloc[cPaymentAlloc._value] = System.DBNull.Value;
                rowAlloc[cPaymentAlloc._date_time] = m_Pay.date_time;
                m_tblAlloc.AcceptChanges();
                UpdateStatus();
                return;
            }

            decimal outstanding = (decimal)dataRow["outstanding"];
            decimal value = (decimal)view1.EditingValue;
            // Out-of-range entries are replaced by the outstanding amount. With 100 outstanding, 0
            // or 150 become 100 while 60 stays. With -30 outstanding, 5 or -40 become -30 while
            // -10 stays.
            if ((outstanding > 0m && (value == 0m || value > outstanding)) || (outstanding < 0m && (value > 0 || value < outstanding)))
            {
                value = outstanding;
                // DataColumnCollection returns null for a missing name, so the date is reset only
                // when the table has that column.
                if (rowAlloc.Table.Columns[cPaymentAlloc._date_time] != null)
                    rowAlloc[cPaymentAlloc._date_time] = m_Pay.date_time;
            }
            rowAlloc[cPaymentAlloc._value] = value;
            edAmount.EditValueChanged -= new EventHandler(edAmount_EditValueChanged);
            UpdateStatus();
            edAmount.EditValueChanged += new EventHandler(edAmount_EditValueChanged);

            m_tblAlloc.AcceptChanges();
        }

        private void view1_DoubleClick(object sender, EventArgs e)
        {
            DataRow row = view1.GetDataRow(view1.FocusedRowHandle);
            if (row == null) return;

            string Values = "";
            // Invoice rows open the invoice by its id, and treatment or patient rows open the
            // patient by patient_id. Any other type sends an empty string. Fields are separated by
            // a NUL character.
            switch ((string)row["type"])
            {
                case cInvoice.TABLE_NAME:
                    Values = "type=" + cInvoice.TABLE_NAME + char.ConvertFromUtf32(0) + "id=" + ((long)row["id"]);
                    break;
                case cTreatment.TABLE_NAME:
                case cPatient.TABLE_NAME:
                    Values = "type=" + cPatient.TABLE_NAME + char.ConvertFromUtf32(0) + "value=" + ((long)row["patient_id"]);
                    break;
            }
            ctxEndUser.ViewRecord(Values);
        }

        private void edPayNum_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // The next receipt number comes from SQL built for the selected pay method.
            edPayNum.Text = m_db.ExecuteScalar(m_db.getPayNumNextSQL((long)edPayMethod.EditValue)) as string;
        }

        private void lbAllocStatus_Click(object sender, EventArgs e)
        {
            AutoAllocate();
            m_tblAlloc.AcceptChanges();
            UpdateStatus();
        }

        /// <summary>
        /// The menu does not open without a focused row or for an unallocated row. Whenever a row
        /// is focused, the refund item is hidden.
        /// </summary>
        private void cmsRefunds_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (view1.FocusedRowHandle < 0)
            {
                e.Cancel = true;
                return;
            }

            DataRow row = view1.GetDataRow(view1.FocusedRowHandle);
            bool isUnallocated = row[cPaymentAlloc._value] == System.DBNull.Value;

            miRefund.Visible = false;

            if (isUnallocated)
            {
                e.Cancel = true;
                return;
            }
        }

        private void OnRefundClicked(object sender, System.EventArgs e)
        {
            DataRow row = view1.GetDataRow(view1.FocusedRowHandle);

            //
            //  Find OPENED pay record
            //
            frmEditorPayment refundpay = null;
            // Takes the first open payment editor that is not in its after-load state and whose
            // is_cashup is 0. If that editor is not a frmEditorPayment, nothing happens.
            foreach (frmEditorBase ed in m_AppUI.GetOpenedRecordForms(cPayment.TABLE_NAME))
            {
                if (ed.isAfterLoadRecord) continue;
                if ((long)ed.GetValue(cPayment._is_cashup, -1L) != 0) continue;
                refundpay = ed as frmEditorPayment;
                if (refundpay == null) return;
                break;
            }

            //
            // Create a new payment if need be
            //
            if (refundpay == null)
            {
                // A new payment editor is seeded with this payment's clinic, payer and date, with
                // is_cashup cleared.
                refundpay = (frmEditorPayment)ObvaNex.ce_AppUI.CreateEditor(ce_AppUI.m_EdFactoryPayment);
                refundpay.SetValue(cPayment._clinic_id, (long)m_Pay.clinic_id);
                refundpay.SetValue(cPayment._per_id, (long)m_Pay.per_id);
                refundpay.SetValue(cPayment._date_time, m_Pay.date_time);
                refundpay.SetValue(cPayment._is_cashup, 0);
                refundpay.ApplyValues();
                refundpay.Show();
            }

            //
            // Create new paymentalloc record in the new payment
            //
            if (refundpay.m_tblAlloc == null) refundpay.m_tblAlloc = row.Table.Clone();
            DataRow newrow = refundpay.m_tblAlloc.NewRow();
            foreach (DataColumn col in refundpay.m_tblAlloc.Columns)
            {
                // tid and created stay empty so the copy counts as a new allocation. Other columns
                // are copied only when they are non-nullable, present in the source, not DBNull,
                // and of the same type.
                if (col.ColumnName == cPaymentAlloc._tid || col.ColumnName == cPaymentAlloc._created)
                    newrow[col.ColumnName] = System.DBNull.Value;
                else if (!col.AllowDBNull && row.Table.Columns[col.ColumnName] != null && row[col.ColumnName] != System.DBNull.Value)
                {
                    if (col.DataType == row.Table.Columns[col.ColumnName].DataType)
                        newrow[col.ColumnName] = row[col.ColumnName];
                }

            }
            refundpay.m_tblAlloc.Rows.Add(newrow);
            DataTable tblAllocCopy = m_AppUI.OpenEditor.m_tblAlloc;
            // The open editor's table is swapped for the refund table while its changes are added
            // to the lists, then RecordChanged marks the refund payment as changed.
            m_AppUI.OpenEditor.m_tblAlloc = refundpay.m_tblAlloc;
            m_AppUI.m_dataAppManager.AddEditorChangesToLists(m_AppUI.OpenEditor, 1);
            refundpay.RecordChanged();

            //
            // If the payment record has already been created, then revert back to orignal m_tblAlloc
            //
            if (refundpay.IDData > 0L)
            {
                m_AppUI.OpenEditor.m_tblAlloc = tblAllocCopy;
                m_AppUI.m_dataAppManager.ClearEditorChangesFromLists(m_AppUI.OpenEditor);

                // Make sure that the db knows about the alloc item
                if (row.Table != tblAllocCopy) tblAllocCopy.ImportRow(row);
                ctxEndUser.NotifyDataChange(cPayment.TABLE_NAME, "id:" + row[cPaymentAlloc._pay_id].ToString(), cDBConnection.NOTIFY_DELETE);
                ctxEndUser.NotifyDataChange(cPaymentAlloc.TABLE_NAME, "id:" + row[cPaymentAlloc._tid].ToString(), cDBConnection.NOTIFY_EDIT);
            }
        }

        private void OnRefund(object sender, System.EventArgs e)
        {
            cReport rep = null;
            // Loads daily_summary.rep from the special application directory and opens a preview
            // only if it loaded.
            string finfo = CO_AppDir.GetSpecialApplicationDirectory(ALL_FILES, "daily_summary.rep");
            rep = cReport.loadReportFromFile_FAST(finfo);
            if (rep != null)
            {
                PSCODesign.cReportUtils.RunReportPreview(rep);
            }
        }
    }
}

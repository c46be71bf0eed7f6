/*
 * User control that lists surgical charges for one account in a grid, optionally narrowed to a
 * single appointment and its patient. SetupForAccount and SetupForApp store the filter in fields.
 * RefreshData then loads the charges, lets ProcessNotesField fill the computed description, total,
 * location and staff columns, and binds the result to the grid. Grid events and the context menu
 * act on the focused row through SelectedID, opening add, edit, delete, notes or invoice forms.
 * AccountPerID must be set, normally by SetupForAccount, before any refresh loads data, so
 * SetupForApp relies on SetupForAccount having run first.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DraraTix;
using DevExpress.XtraEditors.Controls;
using ZenleVo;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;


namespace ClinicOffice
{
    public partial class ucCharges : DevExpress.XtraEditors.XtraUserControl, IChangeObserver
    {
        /// <summary>
        /// Table most recently loaded by RefreshData and bound to the grid; it is replaced on every
        /// refresh.
        /// </summary>
        DataTable m_tblCharges = null;
        /// <summary>
        /// Keeps gridView1's layout, which SaveSettings writes out.
        /// </summary>
        GridControlState m_gridHelper = null;

        /// <summary>
        /// Appointment filter with its patient, staff and clinic. They are set only by SetupForApp
        /// and cleared by SetupForAccount. Staff and clinic are only passed on to the invoice form;
        /// the appointment and patient also filter the loaded charges.
        /// </summary>
        long? m_appID = null;
        long? m_patientPerID = null;
        long? m_clinicID = null;
        long? m_staffID = null;

        /// <summary>
        /// Null until SetupForAccount runs, and RefreshData does nothing while it is null.
        /// </summary>
        long? AccountPerID { get; set; }


        public ucCharges()
        {
            InitializeComponent();

            SetHeader(null);
            // The invoice button shows only when the ENABLE_INVOICE_CHARGES setting reads as true.
            // SetupForAccount later uses the button's visibility as the switch for invoicing
            // behaviour.
            btRaiseInvoices.Visible = cCommon.CK_BOOL(MyGlobs.cfg.GetValue(cSettings.ENABLE_INVOICE_CHARGES, ""));

            m_gridHelper = new GridControlState(gridView1);
      }



       /// <summary>
       /// Reloads once when any notification in the batch concerns the notes dataset. It returns
       /// after the first match, so a batch never triggers more than one reload.
       /// </summary>
       public void OnChangeNotification(cChangeInfo[] Infos)
       {
            foreach (cChangeInfo ci in Infos)
            {
                if (ci.Dataset != CO_DB.DS_Notes.dataset)
                    continue;

                RefreshData();
                return;
            }
        }



        public void SetupForAccount(long per_id, string per_name, bool AllowChangeAccount)
        {
            System.Diagnostics.Debug.WriteLine("SetupForAccount: " + per_id.ToString());

            this.AccountPerID = per_id;
            edAccount.Text = per_name + " - " + cPerson.PerCode(per_id);

            // The account picker is docked and shown only when the caller allows changing
            // accounts.
            pnlAccount.Dock = AllowChangeAccount ? DockStyle.Top : DockStyle.None;
            pnlAccount.Visible = AllowChangeAccount;
            edAccount.Properties.Popup();

    
            btRaiseInvoices.Enabled = btRaiseInvoices.Visible;
            cbShowInvoiced.ResetText();
            cbShowInvoiced.Visible = false;
            // Clears any earlier appointment filter so charges for every appointment on the
            // account show, unless the block below picks an appointment.
            m_appID = null;
            m_patientPerID = null;
            m_staffID = null;
            m_clinicID = null;

       
            // Only when invoicing is enabled, the account's newest current appointment narrows the
            // view through SetupForApp. That call also disables Raise Invoices and hides the
            // account picker, overriding the settings made above, and the data then loads again
            // below.
            if (btRaiseInvoices.Visible)
            {
                // If has open appointment, lock charges for that

                cAppointment NewestCurrentAppointment = cDiaryHelper.FindNewestCurrentAppointment(per_id);
                if (NewestCurrentAppointment != null)
                    SetupForApp(NewestCurrentAppointment.app_id, NewestCurrentAppointment.app_patient_per_id,
                                NewestCurrentAppointment.app_staff_id, NewestCurrentAppointment.app_clinic_id);
            }

            RefreshData();
        }


        /// <summary>
        /// Narrows the view to one appointment. RefreshData returns early unless AccountPerID is
        /// already set, so the account must be set up first. The grid's context menu is attached
        /// only here, so Edit, Delete and Show Notes from the menu exist only after an appointment
        /// has been set up.
        /// </summary>
        public void SetupForApp(long app_id, long? patient_per_id, long? staff_id, long? clinic_id)
        {
            System.Diagnostics.Debug.WriteLine("SetupForApp: " + app_id.ToString());

            m_appID = app_id;
            m_patientPerID = patient_per_id;
            m_staffID = staff_id;
            m_clinicID = clinic_id;

            // don't allow changing accounts
            pnlAccount.Dock = DockStyle.None;
            pnlAccount.Visible = false;
            edAccount.Properties.Popup();

            btRaiseInvoices.Enabled = false;

            //Show app charges
            RefreshData();

            //Enable Grid pop-up menu
            gridView1.GridControl.ContextMenuStrip = cmsGrid;
        }

        public void RefreshData()
        {
            if (!AccountPerID.HasValue)
                return;

            Cursor c = Cursor.Current; Cursor.Current = Cursors.WaitCursor;

            // Passes the account along with the appointment and patient filters, which stay null
            // unless SetupForApp set them.
            m_tblCharges = cCharges.GetChargesForView(AccountPerID.Value, m_appID, m_patientPerID);
            ProcessNotesField(m_tblCharges, false);
            gridControl1.DataSource = m_tblCharges;

            Cursor.Current = c;
        }


        /// <summary>
        /// Static so the same column filling can be applied to any charges table. It first adds the
        /// description, total, location and performer columns, then fills them row by row.
        /// </summary>
        public static void ProcessNotesField(DataTable tblCharges, bool IncludeAppNotes)
        {
            cCommon.DAddColumn(tblCharges, cDBSurgCharges.DBDescription, cDBSurgCharges.DBUnitCost);
            cCommon.DAddColumn(tblCharges, cDBSurgCharges.DBTotal, cDBSurgCharges.DBUnitCost);

            cCommon.DAddColumn(tblCharges, cCharges.LocatedAtColumnName, DbType.String);
            cCommon.DAddColumn(tblCharges, cCharges.PerformedByColumnName, DbType.String);

            foreach (DataRow dr in tblCharges.Rows)
            {
                cDBSurgCharges dbCharge = new cDBSurgCharges(dr);

                // Rows without an ScID take their description from the standard item's
                // description.
                if (dbCharge.ScID == null)
                {
                    dr.SetField(cDBSurgCharges.DBDescription, cCommon.CK_STR(dbCharge.stdItemDescription));
                }

                // The total is recomputed by cCharges.CalcCharge from quantity, unit cost and tax
                // rate rather than taken as stored.
                dr.SetField(cDBSurgCharges.DBTotal, cCharges.CalcCharge(dbCharge.Qty, dbCharge.UnitCost, dbCharge.TaxRate));


                // The notes extra data carries person ids for the surgery and the performing
                // staff. An id that is missing or not positive leaves its column unset.
                long surgID = cCommon.CK_LONG(new cExtras(dbCharge.NotesExtraData).GetValue(cCharges.SurgeryPerIDType));
                if (surgID > 0)
                { 
                    dr.SetField(cCharges.LocatedAtColumnName,
                                                      cPerson.GetNotesTitleWithName(surgID));
                }

                long staffID = cCommon.CK_LONG(new cExtras(dbCharge.NotesExtraData).GetValue(cCharges.StaffPerIDType));
                if (staffID > 0)
                {
                    dr.SetField(cCharges.PerformedByColumnName,
                                                      cPerson.GetNotesTitleWithName(staffID));
                }
            }
        }



        public void SaveSettings()
        {
            // Stores the font size under the key "<control name>_fontsize" and writes out the grid
            // layout.
            MyGlobs.cfg.SetValue(this.Name + "_fontsize", MyGlobs.MasterFormFontSize);
            m_gridHelper.SaveXml_v2();
        }



        public void AddCharge()
        {
            // The add dialog is prefilled with the surgical charge type, the current appointment
            // and the account, and no item. The grid reloads only when the dialog returns OK.
            ufmAddCharge af = new ufmAddCharge();
            af.ChargeType = IntVS.chgSurgicalCharge;
            af.ItemPerID = null;
            af.ScID = null;
            af.AppID = m_appID;
            af.PerID = AccountPerID;


            if (DialogResult.OK == af.ShowDialog(this))
            {
                RefreshData();
            }
        }


        long SelectedID 
        { 
          get 
          {
            DataRowView oDR = (DataRowView)(gridView1.GetRow(gridView1.FocusedRowHandle));
            // Returns 0 when no row is focused, and every caller treats 0 as "nothing selected".
            if (oDR == null) 
              return 0; 
            return cDBSurgCharges.Create(oDR).ID; 
          }
        }


        private void SetHeader(string Value)
        {
            if (Value == null)
            {
                this.captionBar1.Text = "Charges";
                return;
            }

            this.captionBar1.Text = "Charges for " + Value;
        }

        private void btAddCharge_Click(object sender, EventArgs e)
        {
            AddCharge();
        }

        private void miEdit_Click(object sender, EventArgs e)
        {
            long id = SelectedID;
            if (id != 0)
            {
                ufmAddCharge.EditCharge(id);
            }
        }

        private void miDelete_Click(object sender, EventArgs e)
        {
            long id = SelectedID;
            if (id != 0)
            {
                ufmAddCharge.DeleteCharge(id);
            }                   
        }

        private void miShowNotes_Click(object sender, EventArgs e)
        {
            // The charge row's ID is passed as the id of a person-notes entity, and only positive
            // ids open the form.
            long ntsID = SelectedID;
            if (ntsID > 0)
            {
                cDiaryHelper.DoOpenForm(ntsID, cScheduler.EntityPersonNotes, cScheduler.NoCalendarID, true, false);
            }
        }


        private void gridView1_DoubleClick(object sender, EventArgs e)
        {
            long id = SelectedID;
            if (id != 0)
            {
                ufmAddCharge.EditCharge(id);
            }
        }

        private void cmsGrid_Opening(object sender, CancelEventArgs e)
        {
            // Each item is enabled only while a row is focused.
            miDelete.Enabled = (SelectedID != 0);
            miEdit.Enabled = (SelectedID != 0);
            miShowNotes.Enabled = (SelectedID != 0);
        }

        private void btRefresh_Click(object sender, EventArgs e)
        {
            RefreshData();
        }

        private void btRaiseInvoices_Click(object sender, EventArgs e)
        {
            ufmGenerateInvoice uf = new ufmGenerateInvoice();
            uf.Show();

            uf.m_InvoiceFor_iv_id = null;
            // AccountPerID.Value throws InvalidOperationException when no account is set. The form
            // is already shown before these fields are filled. Clinic, patient and staff are
            // copied only when set, and with an appointment chosen, invoicing is limited to that
            // appointment.
            uf.m_InvoiceFor_per_id = this.AccountPerID.Value;

            if (m_clinicID.HasValue)
            {
                uf.m_clinID = m_clinicID.Value;
            }
            if (m_patientPerID.HasValue)
            {
                uf.m_pat_per_id = m_patientPerID.Value;
            }
            if (m_staffID.HasValue)
            {
                uf.m_staffID = m_staffID.Value;
            }

            if (this.AccountPerID.HasValue && m_appID.HasValue)
            {
                // Only for this appointment
                uf.ApplyToAllAppts = false;
            }

            // If the invoice workflow does not end with OK, the form is closed.
            if (DialogResult.OK != uf.ShowWorkflow())
            {
                uf.Close();
            }
        }

        private void gridView1_RowStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowStyleEventArgs e)
        {
            GridView View = sender as GridView;
            // The focused data row keeps the grid's default look, and negative handles, such as
            // group rows, are left alone. Rows whose invoice-to person id is DBNull get a yellow
            // gradient.
            if (e.RowHandle >= 0 && e.RowHandle == View.FocusedRowHandle)
                return;

            if (e.RowHandle >= 0)
            {
                DataRowView View2 = (DataRowView)(View.GetRow(e.RowHandle));
                if (View2 == null)
                    return;

                // Highlight rows that are not yet invoiced
                if (View2[cDBSurgCharges.DBInvTo_Per_id] is DBNull)
                {
                    e.Appearance.BackColor = Color.FromArgb(255, 255, 192);
                    e.Appearance.BackColor2 = Color.FromArgb(255, 255, 132);
                }
            }
        }

        private void lbShowAll_Click(object sender, EventArgs e)
        {
            // Opens a new ufmCharges form through cCommon.DShowForm; no account or filter is
            // passed to it.
            ufmCharges uf = new ufmCharges();
            cCommon.DShowForm(uf);
        }
    }
}

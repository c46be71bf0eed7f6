using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CO_DB;
using DevExpress.XtraEditors;

namespace ClinicOffice
{
    /// <summary>
    /// What the quote editor uses of the editor base it was written for: its flags while controls are
    /// set, the database it queries (m_QADO, m_Dataface, db), the look-ups it fills, the payment
    /// entered, printing, and writing the controls into the quote.
    /// </summary>
    public partial class frmEditorQuote
    {
        bool ignore_control_changes;
        bool disableOnChanged;
        bool m_isUpdatingControls;
        bool m_readOnly { get { return m_isReadOnly; } }
        bool m_bReadOnly;
        string overrideReportName;
        bool m_do_send_via_email;
        readonly cQADotNetHelper m_QADO = new cQADotNetHelper();
        readonly cQADotNetHelper m_Dataface = new cQADotNetHelper();
        readonly cQADb db = new cQADb();
        DataTable m_tblTempData;

        /// <summary>The payment entered on the quote (a row of table payment's shape).</summary>
        DataTable m_tblTemp { get { return m_tblTempData ?? (m_tblTempData = SQL.Table("SELECT * FROM payment WHERE false")); } }

        static long? ToID(object Value) { return Value == null || Value is DBNull ? (long?)null : Convert.ToInt64(Value); }

        void prepareLookup(MyGridLookupEdit Edit, string Sql)
        {
            Edit.Properties.DisplayMember = "name";
            Edit.Properties.ValueMember = "id";
            Edit.Properties.DataSource = SQL.Table(Sql);
        }
        void prepareAppointmentTypesEdit(MyGridLookupEdit Edit) { prepareLookup(Edit, "SELECT id, name FROM apptype ORDER BY name"); }
        void prepareClinicsEdit(MyGridLookupEdit Edit) { prepareLookup(Edit, "SELECT id, name FROM clinic ORDER BY name"); }
        void prepareRoomsEdit(MyGridLookupEdit Edit) { prepareLookup(Edit, "SELECT id, name FROM room ORDER BY name"); }
        /// <summary>The staff; with LinesToo the lines' practitioner column lists them as well.</summary>
        void prepareStaffEdit(MyGridLookupEdit Edit, bool LinesToo)
        {
            prepareLookup(Edit, "SELECT id, name FROM staff ORDER BY name");
            if (LinesToo)
            {
                repositoryItemLookUpEdit1.DataSource = Edit.Properties.DataSource;
                repositoryItemLookUpEdit1.DisplayMember = "name";
                repositoryItemLookUpEdit1.ValueMember = "id";
            }
        }

        void setControlsReadOnly(bool ReadOnly, params object[] Controls)
        {
            foreach (object c in Controls)
            {
                if (c is DevExpress.XtraGrid.Views.Grid.GridView view) view.OptionsBehavior.Editable = !ReadOnly;
                else if (c is Control ctl && !(c is DevExpress.XtraGrid.GridControl)) ctl.Enabled = !ReadOnly;
            }
        }

        DataRow getCurrentLineRow() { return view1.GetFocusedDataRow(); }

        /// <summary>The quote's changes are saved first when the user agrees (or without asking when not Ask); false when they are not.</summary>
        bool check_modifications_saved(bool Ask)
        {
            if (!m_Quote.isNew && m_Quote.IsModified == false && (m_tblLines == null || m_tblLines.GetChanges() == null)) return true;
            if (Ask && cError.ShowQuestion("Save the changes to the quote first?") != DialogResult.Yes) return false;
            SaveRecord();
            return !m_Quote.isNew;
        }

        void beginUpdate() { m_isUpdatingControls = true; Cursor = Cursors.WaitCursor; }
        void endUpdate() { m_isUpdatingControls = false; Cursor = Cursors.Default; }

        bool checkChanged() { return m_Quote.IsModified || (m_tblLines != null && m_tblLines.GetChanges() != null); }

        /// <summary>Shows the quote's lines to print and marks it printed; sent by e-mail, a message to the recipient is started.</summary>
        void onPrintInvoiceQuote()
        {
            grid1.ShowRibbonPrintPreview();
            SQL.Execute("UPDATE quote SET isprinted = true, date_printed = now() WHERE id = {0}", CommandFlags.Parameters, m_Quote.ID);
            cbPrinted.Checked = true;
            if (m_do_send_via_email && m_Quote.Recipient_PerID != null)
            {
                string email = SQL.Str("SELECT email FROM per WHERE id = {0}", CommandFlags.Parameters, m_Quote.Recipient_PerID);
                System.Diagnostics.Process.Start("mailto:" + email + "?subject=" + Uri.EscapeDataString((overrideReportName ?? "Quote") + " " + m_Quote.RecNum));
            }
        }

        /// <summary>The controls' values go into the quote.</summary>
        protected override void WriteCtrlsToRec()
        {
            m_Quote.DateTime = edDateTime.DateTime;
            m_Quote.RecNum = edQuoteNum.Text.Trim();
            m_Quote.ClinicID = ToID(edClinic.EditValue);
            m_Quote.StaffID = ToID(edStaff.EditValue);
            m_Quote.RoomID = ToID(edRoom.EditValue);
            m_Quote.AppTypeID = ToID(edAppType.EditValue);
            m_Quote.Expiry_Date = edExpiryDate.DateTime;
            m_Quote.Recipient_PerID = edRecipient.PersonID;
            m_Quote.Patient_PerID = edPatient.PersonID;
            m_Quote.Address = edAddress.Text;
            m_Quote.Printed = cbPrinted.Checked;
            m_Quote.Customer_Ref = edCustomerRef.Text;
            m_Quote.Notes = edNotes.Text;
            m_Quote.DiscPerc = Convert.ToDouble(edDiscPerc.Value);
            UpdateTotals();
        }
    }
}

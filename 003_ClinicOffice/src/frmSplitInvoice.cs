/*
 * Records that part of an invoice is paid by another person. The user picks a recipient,
 * optionally from a menu of people linked to the invoice. The amount is a fixed value, a
 * percentage of the invoice total or the whole outstanding balance, and the payment date is either
 * chosen or copied from the invoice. SetupForEditor must be called first, because the suggestions,
 * the database calls and the date defaults all go through the owning invoice editor. On OK the
 * amount is checked, then the PaySplitInvoice stored procedure runs in a transaction, optionally
 * into a newly opened invoice, and the editor is refreshed or switched to that invoice.
 */
using System;
using System.Data.Common;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ButtonPanel;
using Helper;
using DraraTix;

namespace ClinicOffice
{
    public partial class frmSplitInvoice : DevExpress.XtraEditors.XtraForm
    {

        /// <summary>
        /// Invoice being split; it is the invoice key in the queries and in the stored procedure
        /// call.
        /// </summary>
        long m_inv_id = 0;
        long m_per_id = 0;

        /// <summary>
        /// Invoice total; the base for percentage amounts.
        /// </summary>
        decimal m_total = 0.0M;
        decimal m_amtpaid = 0.0M;
        /// <summary>
        /// Balance still owed; it is the ceiling for any amount and the value paid in remainder
        /// mode.
        /// </summary>
        decimal m_outstanding = 0.0M;

        frmEditorInvoice m_invoiceEditor = null;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.LabelControl lbInvoice;
        private DevExpress.XtraEditors.LabelControl lbAmtPaid;
        private MyPerLookupEdit edRecipient;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.SimpleButton btOK;
        private DevExpress.XtraEditors.SimpleButton btCancel;
        private DevExpress.XtraEditors.LabelControl label1;
        private DraraTix.HyperlinkLabel lbSuggestions;
        private DevExpress.XtraEditors.LabelControl label2;
        private DevExpress.XtraEditors.LabelControl lbPercent;
        private DevExpress.XtraEditors.CalcEdit edAmount;
        private System.Windows.Forms.ContextMenuStrip cmsSuggestions;
        private DevExpress.XtraEditors.LabelControl label4;
        private DevExpress.XtraEditors.LabelControl label5;
        private DevExpress.XtraEditors.LabelControl label6;
        private DevExpress.XtraEditors.LabelControl lbOutstanding;
        private DevExpress.XtraEditors.LabelControl lbInvTotal;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private CheckEdit rbPayAmount;
        private CheckEdit rbPayPercent;
        private SpinEdit edPercent;
        private CheckEdit rbPayRemainder;
        private DevExpress.XtraEditors.LabelControl lbRemaining;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private CheckEdit cbOpenInvoice;
        private DevExpress.XtraEditors.LabelControl label3;
        private DevExpress.XtraEditors.LabelControl label7;
        private DevExpress.XtraEditors.LabelControl label8;
        private DevExpress.XtraEditors.CheckEdit rbDateSelect;
        private DevExpress.XtraEditors.CheckEdit rbDateCopy;
        private DevExpress.XtraEditors.DateEdit edDate;
        private CaptionBar captionBar1;

        public frmSplitInvoice()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            Helper.Settings.Instance.ApplyWindowLayout(this);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        public void SetupForEditor(frmEditorInvoice aInvoiceEditor)
        {
            m_invoiceEditor = aInvoiceEditor;
        }//--------- SetupForEditor

        /// <summary>
        /// Each menu item keeps the person id in its Tag, which OnSuggestionClick unboxes back to a
        /// long to set the recipient.
        /// </summary>
        private void AddSuggestion(string Text, long per_id)
        {
            cmsSuggestions.Items.Add(Text, null, new EventHandler(OnSuggestionClick)).Tag = per_id;
        }

        private void OnSuggestionClick(object sender, EventArgs e)
        {
            ToolStripItem item = (ToolStripItem)sender;
            if (item != null)
            {
                edRecipient.PerID = (long)item.Tag;
            }
        }//-------- OnSuggestionClick

        /// <summary>
        /// Reads the subscription doc id for the invoice. When it is non-zero, adds the office,
        /// doctor, client and subscription provider, using that id as the provider's person id.
        /// Then it adds every patient on the invoice and finally the agency, all taken from the
        /// editor's current invoice row. Items are appended, so a second call lists everyone twice.
        /// </summary>
        private void BuildSuggestions()
        {
            long doc_id = m_invoiceEditor.QueryNumeric(
                            "SELECT `docid` "
                          + "FROM `subscription` "
                          + "WHERE `invid` = " + txtconv.ToSQL(m_inv_id));

            if (doc_id != 0)    // Invoice has a Subscription
            {
                AddSuggestion("Office", DerivedInvoiceRCODTO.GetOfficeDerived(m_invoiceEditor.m_inv_row).Person.PerID);
                AddSuggestion("Doctor", DerivedInvoiceRCODTO.GetDoctorDerived(m_invoiceEditor.m_inv_row).Person.PerID);
                AddSuggestion("Client", DerivedInvoiceRCODTO.GetClientDerived(m_invoiceEditor.m_inv_row).Person.PerID);
                AddSuggestion("Subscription provider", doc_id);
            }//has-Subscription

            foreach (PatientDTO dto in InvoiceRCO.GetInvoicePatients(m_invoiceEditor.m_inv_row))
            {
                AddSuggestion(dto.Person.DisplayName, dto.Person.PerID);
            }

            AddSuggestion("Agency", DerivedInvoiceRCODTO.GetAgencyDerived(m_invoiceEditor.m_inv_row).Person.PerID);
        }

        private void lbSuggestions_Click(object sender, EventArgs e)
        {
            // Drops the menu directly below the link label.
            cmsSuggestions.Show(lbSuggestions, new Point(0, lbSuggestions.Height));
        }

        /// <summary>
        /// Remainder mode yields the outstanding balance and amount mode the typed value; otherwise
        /// the result is the percentage of the total, so a total of 200 at 25% gives 50.
        /// </summary>
        private decimal Amount
        {
            get
            {
                if (rbPayRemainder.Checked)
                {
                    return m_outstanding;
                }
                if (rbPayAmount.Checked)
                {
                    return edAmount.Value;
                }
                else
                {
                    return m_total * edPercent.Value / 100;
                }
            }
        }

        /// <summary>
        /// Returns null in remainder mode, which makes btOK_Click skip all amount checks.
        /// </summary>
        private Control AmountControl
        {
            get
            {
                if (rbPayAmount.Checked)
                {
                    return edAmount;
                }
                else if (rbPayPercent.Checked)
                {
                    return edPercent;
                }
                return null;
            }
        }


        // ========================== HANDLER FOR OK BUTTON////
        private void btOK_Click(object sender, System.EventArgs e)
        {
            // An invalid recipient only moves focus back, without a message.
            if (!edRecipient.ValueIsValid)
            {
                edRecipient.Focus();
                return;
            }

            Control ctlAmount = AmountControl;
            if (ctlAmount != null)      // 'Amount' or 'Percent' override
            {

                if (!ctlAmount.IsValueValid())
                {
                    return;
                }
                // A zero value is rejected in both amount and percent mode.
                if (Convert.ToDecimal((ctlAmount as BaseEdit).EditValue) == 0.0M)
                {
                    ctlAmount.Focus();
                    MessageBox.Show("Please enter an amount or percentage to pay.", "Zero Value", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // The amount box is compared against the sum of the invoice's line amounts. In
                // percent mode edPercent_EditValueChanged writes the derived amount into that box,
                // and this check reads it.
                decimal splitAmount = m_invoiceEditor.QueryNumeric("SELECT SUM(`inv_amt`)"
                                                        + " FROM `invrec`"
                                                        + " WHERE `inv_id` = " + txtconv.ToSQL(m_inv_id));
                if (edAmount.Value > splitAmount)
                {
                    MessageBox.Show("Amount to pay exceeds amount of invoice.", "Pay Amount", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    edAmount.Focus();
                    return;
                }
                // Amount is checked against the outstanding balance; for example, 120 against an
                // outstanding 100 is refused.
                if (Amount > m_outstanding)
                {
                    MessageBox.Show("Amount to pay exceeds\n"
                                      + "balance outstanding of " + txtconv.ToCurrency(m_outstanding), "Pay Amount", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    ctlAmount.Focus();
                    return;
                }
            }//supplied ctlAmount

            // Process the split

            m_invoiceEditor.ValidateForm(null);

            // -1 is passed to the stored procedure when no new invoice is opened.
            long New_inv_id = -1;
            if (cbOpenInvoice.Checked)
            {
                New_inv_id = m_invoiceEditor.OpenNewInvoice();
            }
            else
            {
                // Without a new invoice the editor is locked and shows a refreshing caption while
                // the current invoice is updated in place.
                m_invoiceEditor.EnableEditing(false);
                m_invoiceEditor.ngEditInvoice.SetEditText(CustomStrings.Refreshing);
                m_invoiceEditor.ngEditInvoice.Refresh();
            }


            // The procedure call is committed only if it raises no DbException. Otherwise it is
            // rolled back, the error is shown and the dialog stays open.
            m_invoiceEditor.txtconn.BeginTransaction();
            try
            {
                decimal paidAmt = 0.0M;
                if (rbPayRemainder.Checked)
                {
                    paidAmt = m_outstanding;
                }
                else
                {
                    paidAmt = Amount;
                }

                // The payment date defaults to the invoice's date and is replaced only when the
                // select-date option is checked.
                DateTime payDate = m_invoiceEditor.dtime_inv;

                if (rbDateSelect.Checked)
                {
                    payDate = edDate.DateTime;
                }

                // Arguments in order: source invoice, recipient person, whether a new invoice is
                // opened, its id, the amount, the fixed SPLIT tag and the payment date.
                m_invoiceEditor.txtconn.SQLExec(
                    "CALL `PaySplitInvoice`("
                           + txtconv.ToSQL(m_inv_id)
                           + ", " + txtconv.ToSQL(edRecipient.PerID)
                           + ", " + txtconv.ToSQL(cbOpenInvoice.Checked)
                           + ", " + txtconv.ToSQL(New_inv_id)
                           + ", " + txtconv.ToSQL(paidAmt)
                           + ", " + txtconv.ToSQLString("SPLIT")
                           + ", " + txtconv.ToSQL(payDate) + ")");
                m_invoiceEditor.txtconn.EndTransaction(true);
            }
            catch (DbException ex)
            {
                MessageBox.Show("Could not split the payment. " + ex.Message);
                m_invoiceEditor.txtconn.EndTransaction(false);
                return;
            }

            // After the commit the editor either shows the new invoice and marks it dirty, or
            // reloads the current one.
            if (cbOpenInvoice.Checked)
            {
                m_invoiceEditor.ngEditInvoice.ShowInvoice(New_inv_id);
                m_invoiceEditor.ngEditInvoice.Dirty = DirtyLevel.Dirty;
            }
            else
            {
                m_invoiceEditor.ngEditInvoice.Refresh();
            }

            DialogResult = DialogResult.OK;
            Close();

        }//---------- btOK_Click


        private void frmSplitInvoice_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        /// <summary>
        /// Shared by the three pay-mode check edits. The event also fires for the option being
        /// unchecked; that call is ignored so the layout is set once, from the newly checked
        /// option.
        /// </summary>
        private void rb_CheckedChanged(object sender, EventArgs e)
        {
            if (!(sender as DevExpress.XtraEditors.CheckEdit).Checked)
                return;

            if (rbPayAmount.Checked)
            {
                lbPercent.Visible = false;
                edPercent.Visible = false;
                edAmount.Visible = true;
                edAmount.Focus();
            }
            else if (rbPayPercent.Checked)
            {
                lbPercent.Visible = true;
                edPercent.Visible = true;
                // In percent mode, and in remainder mode below, the amount box stays visible only
                // while its text is empty.
                edAmount.Visible = edAmount.Text == "";
                edPercent.Focus();
            }
            else
            {
                edAmount.Visible = (edAmount.Text == "");
                edPercent.Visible = false;
            }
            // The active input gets the required colour, switched to the positive colour once it
            // holds a value above zero; remainder mode has no active input.
            if (AmountControl != null)
            {
                AmountControl.BackColor = Settings.Instance.RequiredColor;
                if (Convert.ToDecimal((AmountControl as BaseEdit).EditValue) > 0)
                    AmountControl.BackColor = Settings.Instance.PositiveColor;
            }
        }

        private void edPercent_EditValueChanged(object sender, EventArgs e)
        {
            // Keeps the amount box in step with the percentage; a total of 80 at 12.5% writes 10
            // in currency format.
            edAmount.Text = (m_total * edPercent.Value / 100).ToString(Helper.CurrencyEdit.CurrencyFormatString);
        }

        /// <summary>
        /// Select enables the date box, sets it to now and focuses it. Copy disables it and loads
        /// the invoice's date, which is also the date btOK_Click uses in that case.
        /// </summary>
        private void rbDate_CheckedChanged(object sender, EventArgs e)
        {
            if (!(sender as DevExpress.XtraEditors.CheckEdit).Checked)
                return;

            edDate.Enabled = true;

            if (rbDateCopy.Checked)
                edDate.Enabled = false;

            if (rbDateSelect.Checked)
            {
                edDate.DateTime = DateTime.Now;
                edDate.Focus();
            }

            if (rbDateCopy.Checked)
                edDate.DateTime = m_invoiceEditor.dtime_inv;

        }//-------rbDate_CheckedChanged

    }
}

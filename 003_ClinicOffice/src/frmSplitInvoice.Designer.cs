using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Helper;

namespace ClinicOffice
{
    // The split-invoice dialog's layout (the first commit declares its controls and handlers, and has
    // no InitializeComponent), and its start: the invoice's figures read from the editor that opens it.
    public partial class frmSplitInvoice
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.captionBar1 = new DraraTix.CaptionBar { Dock = DockStyle.Top, Height = 46, Caption = "Split Invoice",
                Description = "Another person pays part of this invoice" };
            this.lbInvoice = new LabelControl();
            this.label4 = new LabelControl { Text = "Invoice total" };
            this.lbInvTotal = new LabelControl();
            this.label5 = new LabelControl { Text = "Paid" };
            this.lbAmtPaid = new LabelControl();
            this.label6 = new LabelControl { Text = "Outstanding" };
            this.lbOutstanding = new LabelControl();
            this.label1 = new LabelControl { Text = "Recipient" };
            this.edRecipient = new MyPerLookupEdit();
            this.lbSuggestions = new DraraTix.HyperlinkLabel { Text = "Suggestions" };
            this.cmsSuggestions = new ContextMenuStrip(this.components);
            this.label2 = new LabelControl { Text = "Pay" };
            this.rbPayAmount = new CheckEdit { Text = "Amount" };
            this.rbPayPercent = new CheckEdit { Text = "Percent" };
            this.rbPayRemainder = new CheckEdit { Text = "Remainder" };
            this.labelControl1 = new LabelControl { Text = "Amount" };
            this.edAmount = new CalcEdit { EditValue = 0m };
            this.edPercent = new SpinEdit();
            this.lbPercent = new LabelControl { Text = "%" };
            this.labelControl3 = new LabelControl { Text = "Remaining" };
            this.lbRemaining = new LabelControl();
            this.label3 = new LabelControl { Text = "Date" };
            this.rbDateCopy = new CheckEdit { Text = "Invoice date" };
            this.rbDateSelect = new CheckEdit { Text = "Select" };
            this.edDate = new DateEdit();
            this.labelControl2 = new LabelControl { Text = "New invoice" };
            this.cbOpenInvoice = new CheckEdit { Text = "Open the new invoice" };
            this.label7 = new LabelControl();
            this.label8 = new LabelControl();
            this.panel1 = new Panel { Dock = DockStyle.Bottom, Height = 44 };
            this.btOK = new SimpleButton { Text = "OK", Name = "btOK" };
            this.btCancel = new SimpleButton { Text = "Cancel", Name = "btCancel", DialogResult = DialogResult.Cancel };

            Control[][] rows = {
                new Control[] { lbInvoice }, new Control[] { label4, lbInvTotal }, new Control[] { label5, lbAmtPaid },
                new Control[] { label6, lbOutstanding }, new Control[] { label1, edRecipient, lbSuggestions },
                new Control[] { label2, rbPayAmount, rbPayPercent, rbPayRemainder }, new Control[] { labelControl1, edAmount, edPercent, lbPercent },
                new Control[] { labelControl3, lbRemaining }, new Control[] { label3, rbDateCopy, rbDateSelect, edDate },
                new Control[] { labelControl2, cbOpenInvoice }, new Control[] { label7, label8 } };
            int y = 56;
            foreach (Control[] row in rows)
            {
                int x = 12;
                foreach (Control c in row)
                {
                    c.Location = new Point(x, y);
                    c.Width = c is MyPerLookupEdit || c is DateEdit ? 180 : c == cbOpenInvoice ? 200 : c is CheckEdit ? 100 : 90;
                    this.Controls.Add(c);
                    x += c.Width + 8;
                }
                y += 28;
            }
            this.edPercent.Location = this.edAmount.Location;
            this.lbPercent.Left = this.edPercent.Right + 4;
            this.lbPercent.Visible = this.edPercent.Visible = false;
            foreach (CheckEdit rb in new[] { rbPayAmount, rbPayPercent, rbPayRemainder })
            {
                rb.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
                rb.Properties.RadioGroupIndex = 1;
                rb.CheckedChanged += new EventHandler(this.rb_CheckedChanged);
            }
            foreach (CheckEdit rb in new[] { rbDateCopy, rbDateSelect })
            {
                rb.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
                rb.Properties.RadioGroupIndex = 2;
                rb.CheckedChanged += new EventHandler(this.rbDate_CheckedChanged);
            }
            this.edPercent.Properties.MaxValue = 100;
            this.edPercent.EditValueChanged += new EventHandler(this.edPercent_EditValueChanged);
            this.lbSuggestions.Click += new EventHandler(this.lbSuggestions_Click);
            this.btOK.SetBounds(336, 10, 80, 24);
            this.btCancel.SetBounds(424, 10, 80, 24);
            this.btOK.Click += new EventHandler(this.btOK_Click);
            this.panel1.Controls.Add(this.btOK);
            this.panel1.Controls.Add(this.btCancel);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.captionBar1);
            this.AcceptButton = this.btOK;
            this.CancelButton = this.btCancel;
            this.ClientSize = new Size(520, y + 50);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = this.MinimizeBox = false;
            this.Name = "frmSplitInvoice";
            this.Text = "Split Invoice";
            this.Load += new EventHandler(this.frmSplitInvoice_Load);
            this.FormClosed += new FormClosedEventHandler(this.frmSplitInvoice_FormClosed);
        }

        /// <summary>The invoice's figures from the editor that SetupForEditor named, its suggested recipients, and paying an amount on the invoice's date.</summary>
        private void frmSplitInvoice_Load(object sender, EventArgs e)
        {
            System.Data.DataRow row = m_invoiceEditor.m_inv_row;
            m_inv_id = m_invoiceEditor.IDData;
            m_per_id = row["per_id"] is DBNull ? 0 : Convert.ToInt64(row["per_id"]);
            m_total = Convert.ToDecimal(row["total"]);
            m_amtpaid = Convert.ToDecimal(row["paid"]);
            m_outstanding = m_total - m_amtpaid;
            lbInvoice.Text = "Invoice " + row["number"];
            lbInvTotal.Text = txtconv.ToCurrency(m_total);
            lbAmtPaid.Text = txtconv.ToCurrency(m_amtpaid);
            lbOutstanding.Text = lbRemaining.Text = txtconv.ToCurrency(m_outstanding);
            BuildSuggestions();
            rbPayAmount.Checked = true;
            rbDateCopy.Checked = true;
        }
    }
}

/*
 * Lets the user choose which online payment providers are enabled and stores the choice as flags
 * in UserOptions.PaymentsMethod when OK is pressed. Toggling cbDOJOECOM shows or hides pnlMain,
 * sets cbWorldpay to the opposite value and resizes the form. Toggling cbPayPal enables the e-mail
 * field and resizes; toggling cbWorldpay shows or hides pnlWorldpay. btOK_Click builds the flag
 * set from the three boxes, falls back to PaymentMethods.Default when none is set, and resets
 * OnlineBookings from OnlineBookingsAvailable.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraLayout.Customization;
using CO_DB;
using ZenleVo;
using DevExpress.XtraGauges.Core.Model;
using FenleRel;

namespace ObvaNex
{
    /// <summary>
    /// Dialog to edit desktop payment providers
    /// </summary>
    public class frmOnlinePayments : DevExpress.XtraEditors.XtraForm
    {
        IContainer components;
        private System.Windows.Forms.Panel panel3;
        private DevExpress.XtraEditors.SimpleButton btOK;
        private DevExpress.XtraEditors.SimpleButton btCancel;
        private DevExpress.XtraEditors.LabelControl label3;
        private DevExpress.XtraEditors.TextEdit edPayPalEmail;
        private DevExpress.XtraEditors.LabelControl label4;
        private DevExpress.XtraEditors.CheckEdit cbWorldpay;
        private DraraTix.HelpPanel HelpPanel1;
        private DevExpress.XtraEditors.CheckEdit cbDOJOECOM;
        private DevExpress.XtraEditors.CheckEdit cbPayPal;
        private DevExpress.XtraEditors.ComboBoxEdit edPayPalCurrency;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel pnlWorldpay;
        private System.Windows.Forms.Panel pnlMain;


        #region Initialisation

        public frmOnlinePayments()
        {
            InitializeComponent();
        }
        #endregion

        #region Event Handlers


        /// <summary>
        /// Client height is 280 plus 200 when cbDOJOECOM is checked plus 120 when PayPal is
        /// checked. For example, both checked gives 600, so the main panel is 546, which leaves room for
        /// the 54-pixel button strip.
        /// </summary>
        private void UpdateFormHeight()
        {
            float h = 280.0F + (cbDOJOECOM.Checked ? 200.0F : 0.0F) + (cbPayPal.Checked ? 120.0F : 0.0F);

            // Keeps OK level with Cancel.
            btOK.Top = btCancel.Top;
            panel1.Height = (int)h - 54;
            // Adds the frame height (outer height minus client height), so the client area comes
            // out at exactly h pixels.
            this.Size = new System.Drawing.Size(this.Size.Width, (int)h + (this.Size.Height - this.ClientSize.Height));
        }
        bool SelectCurrency(string Currency)
        {
            edPayPalCurrency.EditValue = "GBP - Pound Sterling";
            return true;
        }
        /// <summary>
        /// EditValueChanging carries the incoming value, so the panel follows the new state before
        /// it is applied.
        /// </summary>
        private void cbWorldpay_EditValueChanging(object sender, ChangingEventArgs e)
        {
            pnlWorldpay.Visible = (bool)e.NewValue;
        }

        private void cbDOJOECOM_EditValueChanging(object sender, ChangingEventArgs e)
        {
            pnlMain.Visible = (bool)e.NewValue;
            // Keeps the two boxes opposite: checking cbDOJOECOM clears cbWorldpay, and unchecking
            // it sets cbWorldpay.
            cbWorldpay.Checked = !((bool)e.NewValue);
            UpdateFormHeight();
        }

        private void cbPayPal_CheckedChanged(object sender, EventArgs e)
        {
            edPayPalEmail.Enabled = cbPayPal.Checked;
            UpdateFormHeight();
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            // Starts from no flags, so providers left unchecked are removed.
            UserOptions.PaymentsMethod = 0;
            if (cbWorldpay.Checked)
                UserOptions.PaymentsMethod |= FenleRel.PaymentMethods.WORLDPAY;
            if (cbDOJOECOM.Checked)
                UserOptions.PaymentsMethod |= FenleRel.PaymentMethods.DOJOECOM;
            if (cbPayPal.Checked)
                UserOptions.PaymentsMethod |= FenleRel.PaymentMethods.PAYPAL;

            // When nothing is chosen, PaymentMethods.Default is stored rather than an empty set.
            if ((UserOptions.PaymentsMethod == PaymentMethods.None) || (UserOptions.PaymentsMethod == 0))
                UserOptions.PaymentsMethod = PaymentMethods.Default;

            // Set to false and then to OnlineBookingsAvailable, so the final value always equals
            // availability.
            UserOptions.OnlineBookings = false;
            UserOptions.OnlineBookings = UserOptions.OnlineBookingsAvailable;
        }


        #endregion

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel3 = new System.Windows.Forms.Panel();
            this.btOK = new DevExpress.XtraEditors.SimpleButton();
            this.btCancel = new DevExpress.XtraEditors.SimpleButton();
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            this.edPayPalEmail = new DevExpress.XtraEditors.TextEdit();
            this.label4 = new DevExpress.XtraEditors.LabelControl();
            this.cbWorldpay = new DevExpress.XtraEditors.CheckEdit();
            this.HelpPanel1 = new DraraTix.HelpPanel();
            this.cbDOJOECOM = new DevExpress.XtraEditors.CheckEdit();
            this.cbPayPal = new DevExpress.XtraEditors.CheckEdit();
            this.edPayPalCurrency = new DevExpress.XtraEditors.ComboBoxEdit();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pnlWorldpay = new System.Windows.Forms.Panel();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edPayPalEmail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbWorldpay.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HelpPanel1.RichEdit.DocumentOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HelpPanel1.RichEdit.Document)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HelpPanel1.RichEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HelpPanel1.Option)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDOJOECOM.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbPayPal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edPayPalCurrency.Properties)).BeginInit();
            this.panel1.SuspendLayout();
            this.pnlWorldpay.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.btOK);
            this.panel3.Controls.Add(this.btCancel);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 292);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(600, 54);
            this.panel3.TabIndex = 28;
            // 
            // btOK
            // 
            this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btOK.Location = new System.Drawing.Point(202, 10);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(82, 34);
            this.btOK.TabIndex = 0;
            this.btOK.Text = "OK";
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // btCancel
            // 
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(297, 10);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(82, 34);
            this.btCancel.TabIndex = 1;
            this.btCancel.Text = "Cancel";
            // 
            // label3
            // 
            this.label3.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.label3.Location = new System.Drawing.Point(15, 77);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(73, 13);
            this.label3.TabIndex = 44;
            this.label3.Text = "Pay-Pal E-Mail:";
            // 
            // edPayPalEmail
            // 
            this.edPayPalEmail.Location = new System.Drawing.Point(93, 75);
            this.edPayPalEmail.Name = "edPayPalEmail";
            this.edPayPalEmail.Size = new System.Drawing.Size(450, 20);
            this.edPayPalEmail.TabIndex = 2;
            // 
            // label4
            // 
            this.label4.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.label4.Location = new System.Drawing.Point(15, 108);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(58, 13);
            this.label4.TabIndex = 51;
            this.label4.Text = "Currency:";
            // 
            // cbWorldpay
            // 
            this.cbWorldpay.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.cbWorldpay.Location = new System.Drawing.Point(16, 10);
            this.cbWorldpay.Name = "cbWorldpay";
            this.cbWorldpay.Properties.Caption = "Online Payments";
            this.cbWorldpay.Size = new System.Drawing.Size(140, 20);
            this.cbWorldpay.TabIndex = 1;
            this.cbWorldpay.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.cbWorldpay_EditValueChanging);
            // 
            // HelpPanel1
            // 
            this.HelpPanel1.RichEdit.ActiveViewType = DevExpress.XtraRichEdit.RichEditViewType.Simple;
            this.HelpPanel1.RichEdit.BackColor = System.Drawing.Color.White;
            this.HelpPanel1.RichEdit.Location = new System.Drawing.Point(12, 0);
            this.HelpPanel1.RichEdit.LookAndFeel.SkinName = "Office 2010 Silver";
            this.HelpPanel1.RichEdit.Name = "RichEditControl";
            this.HelpPanel1.RichEdit.Options.Commands.FileOpen = DevExpress.XtraRichEdit.RichEditCommandVisibility.Disabled;
            this.HelpPanel1.RichEdit.Options.MailMerge.CopySourceAfterMerge = false;
            this.HelpPanel1.RichEdit.Size = new System.Drawing.Size(576, 43);
            this.HelpPanel1.RichEdit.TabIndex = 0;
            this.HelpPanel1.Size = new System.Drawing.Size(600, 42);
            this.HelpPanel1.TabIndex = 59;
            // 
            // cbDOJOECOM
            // 
            this.cbDOJOECOM.Location = new System.Drawing.Point(16, 35);
            this.cbDOJOECOM.Name = "cbDOJOECOM";
            this.cbDOJOECOM.Properties.Caption = "Worldpay Payment Service";
            this.cbDOJOECOM.Size = new System.Drawing.Size(183, 20);
            this.cbDOJOECOM.TabIndex = 60;
            this.cbDOJOECOM.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.cbDOJOECOM_EditValueChanging);
            // 
            // cbPayPal
            // 
            this.cbPayPal.Location = new System.Drawing.Point(70, 48);
            this.cbPayPal.Name = "cbPayPal";
            this.cbPayPal.Properties.Caption = "Accept Pay-Pal";
            this.cbPayPal.Size = new System.Drawing.Size(154, 20);
            this.cbPayPal.TabIndex = 1;
            this.cbPayPal.CheckedChanged += new System.EventHandler(this.cbPayPal_CheckedChanged);
            // 
            // edPayPalCurrency
            // 
            this.edPayPalCurrency.EditValue = ".";
            this.edPayPalCurrency.Location = new System.Drawing.Point(93, 104);
            this.edPayPalCurrency.Name = "edPayPalCurrency";
            this.edPayPalCurrency.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.edPayPalCurrency.Properties.Items.AddRange(new object[] {
            "GBP - Pound Sterling",
            "EUR - Euro",
            "USD - US Dollar"});
            this.edPayPalCurrency.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.edPayPalCurrency.Size = new System.Drawing.Size(178, 20);
            this.edPayPalCurrency.TabIndex = 3;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.pnlWorldpay);
            this.panel1.Controls.Add(this.pnlMain);
            this.panel1.Controls.Add(this.HelpPanel1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.panel1.Size = new System.Drawing.Size(600, 238);
            this.panel1.TabIndex = 63;
            // 
            // pnlWorldpay
            // 
            this.pnlWorldpay.Controls.Add(this.cbWorldpay);
            this.pnlWorldpay.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlWorldpay.Location = new System.Drawing.Point(0, 0);
            this.pnlWorldpay.Name = "pnlWorldpay";
            this.pnlWorldpay.Padding = new System.Windows.Forms.Padding(11, 10, 12, 0);
            this.pnlWorldpay.Size = new System.Drawing.Size(598, 40);
            this.pnlWorldpay.TabIndex = 63;
            this.pnlWorldpay.Visible = false;
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.cbPayPal);
            this.pnlMain.Controls.Add(this.cbDOJOECOM);
            this.pnlMain.Controls.Add(this.edPayPalCurrency);
            this.pnlMain.Controls.Add(this.edPayPalEmail);
            this.pnlMain.Controls.Add(this.label4);
            this.pnlMain.Controls.Add(this.label3);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlMain.Location = new System.Drawing.Point(0, 43);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Padding = new System.Windows.Forms.Padding(11, 10, 12, 0);
            this.pnlMain.Size = new System.Drawing.Size(598, 193);
            this.pnlMain.TabIndex = 63;
            this.pnlMain.Visible = false;
            // 
            // frmOnlinePayments
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
            this.ClientSize = new System.Drawing.Size(600, 346);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel3);
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmOnlinePayments";
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel3);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Setup Online Bookings";
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.edPayPalEmail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbWorldpay.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HelpPanel1.RichEdit.DocumentOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HelpPanel1.RichEdit.Document)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HelpPanel1.RichEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HelpPanel1.Option)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDOJOECOM.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbPayPal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edPayPalCurrency.Properties)).EndInit();
            this.panel1.ResumeLayout(false);
            this.pnlWorldpay.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion  // Designer generated code

    }
}

/*
 * Runs a card payment screen where the user types card, address and amount details. The Sale,
 * Pre-Auth or Refund button validates them, copies them into the shared cCardSave object
 * m_cardsave, runs DoTransaction with the matching type, stores a cCardsave record of the attempt
 * and reports the outcome. A digital gauge at the top echoes whichever entry field was entered or
 * changed. It also shows status text such as ENTRY, ERROR or the cCardSave waiting, failed and
 * completed values. When the settings say the gateway is not configured, a setup panel replaces
 * the entry panel on load. Callers can preset address fields, currency and the linked payment and
 * person ids through the public properties, and afterwards read CardSave, TriedTransaction and the
 * form's DialogResult, which is set to Yes when the user asks for a receipt after success.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using ZenleVo;
using ZenleVo.Forms;
using PSCardSave;
using DevExpress.XtraGauges.Core.Base;
using DevExpress.XtraGauges.Core.Drawing;
using DevExpress.XtraGauges.Core.Model;
using DraraTix.LinkLabelControl;
using DraraTix.Validation;
using ZensaNo;

namespace ClinicOffice
{
    /// <summary>
    /// Card terminal form; m_cardsave is created once in the constructor and reused for every
    /// attempt made in this instance, so after a retry it holds only the latest request and
    /// response.
    /// </summary>
    public class frmCardSaveTerminal : DevExpress.XtraEditors.XtraForm
    {
        #region Validation Classes

        /// <summary>
        /// Registered for edCardNum by the constructor; like the three rules after it, it is built
        /// with the owning form, which it keeps in ParentForm.
        /// </summary>
        public class ValidationRule_CreditCardNum : DevExpress.XtraEditors.DXErrorProvider.ValidationRule
        {
            private frmCardSaveTerminal ParentForm;

            public ValidationRule_CreditCardNum(frmCardSaveTerminal AParentForm)
            {
                ParentForm = AParentForm;
            }

            public override bool Validate(Control control, object value)
            {
                return true;
            }

        }

        public class ValidationRule_StartDate : DevExpress.XtraEditors.DXErrorProvider.ValidationRule
        {
            private frmCardSaveTerminal ParentForm;

            public ValidationRule_StartDate(frmCardSaveTerminal AParentForm)
            {
                ParentForm = AParentForm;
            }

            public override bool Validate(Control control, object value)
            {
                return true;
            }

        }

        public class ValidationRule_ExpiryDate : DevExpress.XtraEditors.DXErrorProvider.ValidationRule
        {
            private frmCardSaveTerminal ParentForm;

            public ValidationRule_ExpiryDate(frmCardSaveTerminal AParentForm)
            {
                ParentForm = AParentForm;
            }

            public override bool Validate(Control control, object value)
            {
                return true;
            }

        }

        public class ValidationRule_CV2Code : DevExpress.XtraEditors.DXErrorProvider.ValidationRule
        {
            private frmCardSaveTerminal ParentForm;

            public ValidationRule_CV2Code(frmCardSaveTerminal AParentForm)
            {
                ParentForm = AParentForm;
            }

            public override bool Validate(Control control, object value)
            {
                return true;
            }

        }
        #endregion

        #region Member Variable
        PSCardSave.cCardSave m_cardsave;            // data fields from last save or load

        // A credit card transaction has been attempted in this form instance.
        private bool m_triedTransaction;

        private SolidBrushObject m_silverBrush = new SolidBrushObject();
        private SolidBrushObject m_greenBrush = new SolidBrushObject();
        private SolidBrushObject m_redBrush = new SolidBrushObject();

        /// <summary>
        /// Last factor passed to ScaleControl by Windows Forms autoscaling; starts at 1,1, meaning
        /// no scaling.
        /// </summary>
        private SizeF currentScaleFactor = new SizeF(1, 1);

        // attributes that can be passed by the caller
        private int m_currencyCode = 826;           // set by clinic parameters
        private long? m_refPayID;                   // exists if transaction has been linked to a payment
        private long? m_refPerID;                   // exists if transaction has been linked to a person

        #endregion

        #region Controls

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.TextEdit edCardNum;
        private DevExpress.XtraEditors.TextEdit edStartDate;
        private DevExpress.XtraEditors.TextEdit edExpiryDate;
        private DevExpress.XtraEditors.TextEdit edIssueNum;
        private DevExpress.XtraEditors.TextEdit edCV2;
        private DevExpress.XtraGauges.Win.GaugeControl gaugeControl1;
        private DevExpress.XtraGauges.Win.Gauges.Digital.DigitalBackgroundLayerComponent digitalBackgroundLayerComponent1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private DevExpress.XtraEditors.ButtonEdit edCardholderName;
        private System.Windows.Forms.Label label6;
        private DevExpress.XtraEditors.TextEdit edAddress1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private DevExpress.XtraEditors.TextEdit edAddress2;
        private System.Windows.Forms.Label label9;
        private DevExpress.XtraEditors.TextEdit edAddress3;
        private System.Windows.Forms.Label label11;
        private DevExpress.XtraEditors.TextEdit edTownCity;
        private System.Windows.Forms.Label label13;
        private DevExpress.XtraEditors.TextEdit edCounty;
        private System.Windows.Forms.Label label12;
        private DevExpress.XtraEditors.SimpleButton btSale;
        private DevExpress.XtraEditors.SimpleButton btPreAuth;
        private DevExpress.XtraEditors.SimpleButton btRefund;
        private DevExpress.XtraEditors.CalcEdit edAmount;
        private System.Windows.Forms.Label label14;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.SimpleButton btClose;
        private DevExpress.XtraGauges.Win.Gauges.Digital.DigitalGauge digitalGauge1;
        private System.Windows.Forms.LinkLabel lbCurrency;
        private System.Windows.Forms.ContextMenuStrip cmsCurrency;
        private DevExpress.XtraEditors.ComboBoxEdit edCountry;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider dxValidationProvider1;
        private DevExpress.XtraEditors.MemoEdit memo1;
        private System.Windows.Forms.LinkLabel lbShowLog;
        private System.Windows.Forms.Label label15;
        private DevExpress.XtraEditors.ButtonEdit edPostcode;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.Panel pnlSetup;
        private System.Windows.Forms.Panel panel3;
        protected System.Windows.Forms.PictureBox imgInfo;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.LinkLabel lbSetupAccount2;

        #endregion

        #region Constructor

        public frmCardSaveTerminal()
        {
            // InitializeComponent must run first, because the validation rules below are attached
            // to editors it creates.
            InitializeComponent();

            // One gateway object for the form's lifetime; PrepareCardSaveParams clears and refills
            // it before each transaction.
            m_cardsave = new PSCardSave.cCardSave();

            // Digital Display
            m_silverBrush.Color = Color.LightSlateGray;
            m_greenBrush.Color = Color.MediumSeaGreen;
            m_redBrush.Color = Color.DarkRed;

            // Paints through an off-screen buffer, which matters because the gauge is repainted on
            // each key press in the entry fields.
            this.DoubleBuffered = true;

            #region VALIDATION

            // DXValidationProvider.Validate(), called from ValidateControls, runs these four rules
            // against their editors; the focus order there follows which editor reports an
            // ErrorText.
            dxValidationProvider1.AddValidationRule(edCardNum, new ValidationRule_CreditCardNum(this));
            dxValidationProvider1.AddValidationRule(edStartDate, new ValidationRule_StartDate(this));
            dxValidationProvider1.AddValidationRule(edExpiryDate, new ValidationRule_ExpiryDate(this));
            dxValidationProvider1.AddValidationRule(edCV2, new ValidationRule_CV2Code(this));

            #endregion

        }

        #endregion

        #region Desructor

        /// <summary>
        /// Releases the designer container, which owns cmsCurrency and dxValidationProvider1;
        /// frmCardSaveTerminal_FormClosed also calls Dispose on the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Designer

        /// <summary>
        /// Creates every control, groups them into the docked panels and wires the handlers; the
        /// entry editors all share OnControlEnter and ed_EditValueChanged, which decide by sender
        /// what to show on the gauge.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.edCardNum = new DevExpress.XtraEditors.TextEdit();
            this.edStartDate = new DevExpress.XtraEditors.TextEdit();
            this.edExpiryDate = new DevExpress.XtraEditors.TextEdit();
            this.edIssueNum = new DevExpress.XtraEditors.TextEdit();
            this.edCV2 = new DevExpress.XtraEditors.TextEdit();
            this.gaugeControl1 = new DevExpress.XtraGauges.Win.GaugeControl();
            this.digitalGauge1 = new DevExpress.XtraGauges.Win.Gauges.Digital.DigitalGauge();
            this.digitalBackgroundLayerComponent1 = new DevExpress.XtraGauges.Win.Gauges.Digital.DigitalBackgroundLayerComponent();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.edCardholderName = new DevExpress.XtraEditors.ButtonEdit();
            this.label6 = new System.Windows.Forms.Label();
            this.edAddress1 = new DevExpress.XtraEditors.TextEdit();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.edAddress2 = new DevExpress.XtraEditors.TextEdit();
            this.label9 = new System.Windows.Forms.Label();
            this.edAddress3 = new DevExpress.XtraEditors.TextEdit();
            this.label11 = new System.Windows.Forms.Label();
            this.edTownCity = new DevExpress.XtraEditors.TextEdit();
            this.label13 = new System.Windows.Forms.Label();
            this.edCounty = new DevExpress.XtraEditors.TextEdit();
            this.label12 = new System.Windows.Forms.Label();
            this.btSale = new DevExpress.XtraEditors.SimpleButton();
            this.btPreAuth = new DevExpress.XtraEditors.SimpleButton();
            this.btRefund = new DevExpress.XtraEditors.SimpleButton();
            this.edAmount = new DevExpress.XtraEditors.CalcEdit();
            this.label14 = new System.Windows.Forms.Label();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.btClose = new DevExpress.XtraEditors.SimpleButton();
            this.lbCurrency = new System.Windows.Forms.LinkLabel();
            this.cmsCurrency = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.edCountry = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label10 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.dxValidationProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider(this.components);
            this.memo1 = new DevExpress.XtraEditors.MemoEdit();
            this.lbShowLog = new System.Windows.Forms.LinkLabel();
            this.label15 = new System.Windows.Forms.Label();
            this.edPostcode = new DevExpress.XtraEditors.ButtonEdit();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.pnlSetup = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.imgInfo = new System.Windows.Forms.PictureBox();
            this.label16 = new System.Windows.Forms.Label();
            this.lbSetupAccount2 = new System.Windows.Forms.LinkLabel();

            // gauge
            this.digitalGauge1.BackgroundLayers.AddRange(new DevExpress.XtraGauges.Win.Gauges.Digital.DigitalBackgroundLayerComponent[] {
                this.digitalBackgroundLayerComponent1});
            this.gaugeControl1.Gauges.AddRange(new DevExpress.XtraGauges.Base.IGauge[] {
                this.digitalGauge1});

            // entry fields update the digital display
            this.edCardNum.Enter += new System.EventHandler(this.OnControlEnter);
            this.edCardNum.EditValueChanged += new System.EventHandler(this.ed_EditValueChanged);
            this.edCardholderName.Enter += new System.EventHandler(this.OnControlEnter);
            this.edCardholderName.EditValueChanged += new System.EventHandler(this.ed_EditValueChanged);
            this.edCV2.Enter += new System.EventHandler(this.OnControlEnter);
            this.edCV2.EditValueChanged += new System.EventHandler(this.ed_EditValueChanged);
            this.edIssueNum.Enter += new System.EventHandler(this.OnControlEnter);
            this.edIssueNum.EditValueChanged += new System.EventHandler(this.ed_EditValueChanged);
            this.edStartDate.Enter += new System.EventHandler(this.OnControlEnter);
            this.edStartDate.EditValueChanged += new System.EventHandler(this.ed_EditValueChanged);
            this.edExpiryDate.Enter += new System.EventHandler(this.OnControlEnter);
            this.edExpiryDate.EditValueChanged += new System.EventHandler(this.ed_EditValueChanged);
            this.edAmount.Enter += new System.EventHandler(this.OnControlEnter);
            this.edAmount.EditValueChanged += new System.EventHandler(this.ed_EditValueChanged);

            // button editors
            this.edCardholderName.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.edCardholderName_ButtonClick);
            this.edPostcode.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.edPostcode_ButtonClick);

            // buttons
            this.btSale.Text = "Sale";
            this.btSale.Click += new System.EventHandler(this.btSale_Click);
            this.btPreAuth.Text = "Pre-Auth";
            this.btPreAuth.Click += new System.EventHandler(this.btPreAuth_Click);
            this.btRefund.Text = "Refund";
            this.btRefund.Click += new System.EventHandler(this.btRefund_Click);
            this.btClose.Text = "Close";
            this.btClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;

            // currency
            this.lbCurrency.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbCurrency_LinkClicked);
            this.cmsCurrency.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.cmsCurrency_ItemClicked);
            this.cmsCurrency.Opening += new System.ComponentModel.CancelEventHandler(this.cmsCurrency_Opening);

            // log
            this.memo1.Properties.ReadOnly = true;
            this.memo1.Visible = false;
            this.memo1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lbShowLog.Text = "Show Log >";
            this.lbShowLog.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbShowLog_LinkClicked);

            // pnlMain
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlMain.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.gaugeControl1,
                this.label1, this.edCardNum,
                this.label2, this.edStartDate,
                this.label3, this.edExpiryDate,
                this.label4, this.edIssueNum,
                this.label5, this.edCV2,
                this.label6, this.edCardholderName,
                this.label7, this.edAddress1,
                this.label8, this.edAddress2,
                this.label9, this.edAddress3,
                this.label11, this.edTownCity,
                this.label13, this.edCounty,
                this.label15, this.edPostcode,
                this.label10, this.edCountry,
                this.label12, this.label14, this.edAmount,
                this.lbCurrency,
                this.labelControl1, this.labelControl2,
                this.btSale, this.btPreAuth, this.btRefund});

            // pnlSetup
            this.pnlSetup.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSetup.Visible = false;
            this.panel3.Controls.Add(this.imgInfo);
            this.pnlSetup.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.panel3, this.label16, this.lbSetupAccount2});

            // panel1
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.lbShowLog, this.btClose});

            // form
            this.Controls.Add(this.memo1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pnlSetup);
            this.Controls.Add(this.pnlMain);
            this.CancelButton = this.btClose;
            this.Text = "Card Payment Terminal";
            this.Load += new System.EventHandler(this.frmCardSaveTerminal_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmCardSaveTerminal_FormClosed);
        }

        #endregion

        #region Form Event Handlers

        /// <summary>
        /// Windows Forms calls this while auto-scaling the form; the base call does the scaling and
        /// the factor is then remembered in currentScaleFactor.
        /// </summary>
        protected override void ScaleControl(SizeF factor, System.Windows.Forms.BoundsSpecified specified)
        {
            base.ScaleControl(factor, specified);
            currentScaleFactor = factor;
        }


        private void frmCardSaveTerminal_Load(object sender, EventArgs e)
        {
            // The gauge shows ENTRY, centred, before the configuration check decides which panel
            // is visible.
            SetDigitialDisplay("ENTRY", true);
            CheckCardSaveConfig();
        }

        /// <summary>
        /// Read from application settings on each access, so a value saved elsewhere is seen by the
        /// next CheckCardSaveConfig call.
        /// </summary>
        private bool CardSaveConfigured
        {
            get
            {
                return Properties.Settings.Default.CardSaveConfigured;
            }
        }

        private void CheckCardSaveConfig()
        {
            // Shows exactly one of pnlSetup and pnlMain, then sizes the form to that panel's width
            // and its height plus the bottom bar panel1; for example, a 400x300 panel with a
            // 40-high panel1 gives a 400x340 form.
            if (!CardSaveConfigured)
            {
                pnlMain.Visible = false;
                pnlSetup.Visible = true;
                this.Size = new Size(pnlSetup.Size.Width, pnlSetup.Size.Height + panel1.Size.Height);
            }
            else
            {
                pnlMain.Visible = true;
                pnlSetup.Visible = false;
                this.Size = new Size(pnlMain.Size.Width, pnlMain.Size.Height + panel1.Size.Height);
            }
        }

        private void frmCardSaveTerminal_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The form disposes itself once closed, so a closed instance cannot be shown again.
            this.Dispose();
        }

        #endregion

        #region Public Properties

        public string MerchantID
        {
            get
            {
                return Properties.Settings.Default.CardSaveMerchantID;
            }
            set
            {
                // Assigning writes straight into the persisted settings and saves them, so the
                // value survives restarts and is seen by every later instance.
                Properties.Settings.Default.CardSaveMerchantID = value;
                Properties.Settings.Default.Save();
            }
        }

        /// <summary>
        /// Stored and saved the same way as MerchantID; PrepareCardSaveParams copies both into
        /// m_cardsave for every transaction.
        /// </summary>
        public string MerchantPassword
        {
            get
            {
                return Properties.Settings.Default.CardSaveMerchantPassword;
            }
            set
            {
                Properties.Settings.Default.CardSaveMerchantPassword = value;
                Properties.Settings.Default.Save();
            }
        }

        /// <summary>
        /// The name and address properties read and write the editor text directly, untrimmed; a
        /// caller can preset them before showing the form, and PrepareCardSaveParams sends them as
        /// they stand.
        /// </summary>
        public string CardholderName
        {
            get
            {
                return edCardholderName.Text;
            }
            set
            {
                edCardholderName.Text = value;
            }
        }

        public string Address1
        {
            get
            {
                return edAddress1.Text;
            }
            set
            {
                edAddress1.Text = value;
            }
        }

        public string Address2
        {
            get
            {
                return edAddress2.Text;
            }
            set
            {
                edAddress2.Text = value;
            }
        }

        public string Address3
        {
            get
            {
                return edAddress3.Text;
            }
            set
            {
                edAddress3.Text = value;
            }
        }

        public string TownCity
        {
            get
            {
                return edTownCity.Text;
            }
            set
            {
                edTownCity.Text = value;
            }
        }

        public string County
        {
            get
            {
                return edCounty.Text;
            }
            set
            {
                edCounty.Text = value;
            }
        }

        public string Postcode
        {
            get
            {
                return edPostcode.Text;
            }
            set
            {
                edPostcode.Text = value;
            }
        }

        public string Country
        {
            get
            {
                return edCountry.Text;
            }
            set
            {
                edCountry.Text = value;
            }
        }

        /// <summary>
        /// Setting this does not refresh lbCurrency or the amount precision; only
        /// cmsCurrency_ItemClicked does that.
        /// </summary>
        public int CurrencyCode
        {
            get
            {
                return m_currencyCode;
            }
            set
            {
                m_currencyCode = value;
            }
        }

        /// <summary>
        /// Copied into every cCardsave record saved by CreateCardSaveRec, so it must be set before
        /// the first transaction button is pressed; PerID works the same way.
        /// </summary>
        public long? PayID
        {
            get
            {
                return m_refPayID;
            }
            set
            {
                m_refPayID = value;
            }
        }

        public long? PerID
        {
            get
            {
                return m_refPerID;
            }
            set
            {
                m_refPerID = value;
            }
        }


        /// <summary>
        /// Exposes the shared gateway object, so after a transaction a caller sees the fields and
        /// results of the last attempt.
        /// </summary>
        public PSCardSave.cCardSave CardSave
        {
            get
            {
                return m_cardsave;
            }
        }

        /// <summary>
        /// Set only after DoTransaction returns without throwing; an exception path closes the form
        /// with this still false unless an earlier attempt had set it.
        /// </summary>
        public bool TriedTransaction
        {
            get
            {
                return m_triedTransaction;
            }
        }

        #endregion

        #region Helper Methods

        void Log(string Msg)
        {
            // A memo holding at most one character counts as empty, so the Log: header is written
            // once before the first message; each message then starts on a new line.
            if (memo1.Text.Length <= 1) memo1.AppendText("Log:" + Environment.NewLine);
            
            memo1.AppendText(Environment.NewLine + Msg);
        }

        #endregion

        #region Control Event Handlers

        // Update digital display when control entered
        private void OnControlEnter(object sender, EventArgs e)
        {
            // Entering an editor shows its current text on the gauge.
            UpdateDigitalDisplayFromCtrl(sender);
        }


        // Update digital display when field changed
        private void ed_EditValueChanged(object sender, EventArgs e)
        {
            // Each edit repeats the update, so the gauge tracks typing character by character.
            UpdateDigitalDisplayFromCtrl(sender);
        }

        #endregion

        #region Digital Display Helper Functions

        private void UpdateDigitalDisplayFromCtrl(object sender)
        {
            // Compares sender by reference against each wired editor and shows that editor's
            // trimmed text; for edAmount the currency symbol for m_currencyCode and a space come
            // first. A sender matching none of them leaves the gauge unchanged.
            if (ReferenceEquals(sender, edCardNum))
                SetDigitialDisplay(edCardNum.Text.Trim());

            if (ReferenceEquals(sender, edCardholderName))
                SetDigitialDisplay(edCardholderName.Text.Trim());

            if (ReferenceEquals(sender, edCV2))
                SetDigitialDisplay(edCV2.Text.Trim());

            if (ReferenceEquals(sender, edIssueNum))
                SetDigitialDisplay(edIssueNum.Text.Trim());

            if (ReferenceEquals(sender, edStartDate))
                SetDigitialDisplay(edStartDate.Text.Trim());

            if (ReferenceEquals(sender, edExpiryDate))
                SetDigitialDisplay(edExpiryDate.Text.Trim());

            if (ReferenceEquals(sender, edAmount))
                SetDigitialDisplay(String.Format("{0} {1}", ZenleVo.CurrencySupport.GetCurrencySymbol(m_currencyCode), edAmount.Text.Trim()));

        }

        private void SetDigitialDisplay(string Value)
        {
            // Restyles the gauge border and shadow and replaces its text; alignment is left as it
            // is.
            digitalBackgroundLayerComponent1.BorderLineStyle.Thickness = 5;
            digitalBackgroundLayerComponent1.BorderColor = Color.LightSeaGreen;
            digitalBackgroundLayerComponent1.ShadowThickness = 5;
            digitalGauge1.Text = Value;
        }

        private void SetDigitialDisplay(string Value, bool Centred)
        {
            digitalBackgroundLayerComponent1.BorderLineStyle.Thickness = 5;
            digitalBackgroundLayerComponent1.BorderColor = Color.LightSeaGreen;
            digitalBackgroundLayerComponent1.ShadowThickness = 5;
            // Sets the text through the plain overload and, when Centred is true, centres both the
            // display and its digits.
            SetDigitialDisplay(Value);
            if (Centred)
            {
                digitalGauge1.DisplaySettings.HorizontalAlignment = DevExpress.Utils.HorzAlignment.Center;
                digitalGauge1.DisplaySettings.DigitSettings.DigitHorizontalAlignment = DevExpress.Utils.HorzAlignment.Center;

            }
        }

        #endregion

        #region CardSave Helper Methods, Member variables and Properties

        // Properties for all Card Save controls (and some extra)
        private string CardNumber
        {
            get
            {
                // Keeps only digit characters, so spaces or dashes typed between groups are
                // dropped: 4111 1111-1111 1111 becomes 4111111111111111.
                StringBuilder ccNumS = new StringBuilder();
                foreach (char ch in edCardNum.Text)
                {
                    if (char.IsDigit(ch))
                        ccNumS.Append(ch);
                }
                return ccNumS.ToString();
            }
        }

        private short IssueNum
        {
            get
            {
                string issue = edIssueNum.Text.Trim();
                // Blank means no issue number and gives 0, which PrepareCardSaveParams sends as
                // is. Any other text goes through Convert.ToInt16, which throws on non-numeric
                // text, and that exception reaches the catch in the transaction button handler.
                if (issue.Length == 0)
                    return 0;
                else
                    return Convert.ToInt16(issue);
            }
        }

        private string CV2
        {
            get
            {
                string cv2 = edCV2.Text.Trim();
                // A blank CV2 stays empty. The code is kept as typed, so a leading zero is sent.
                if (cv2.Length == 0)
                {
                    return "";
                }
                else
                {
                    return cv2;
                }
            }
        }

        private decimal Amount
        {
            get
            {
                // The CalcEdit value as a decimal; ValidateControls rejects zero or negative
                // amounts before any transaction.
                return edAmount.Value;
            }
        }

        private int StartMonth
        {
            get
            {
                // Strips non-digits from the start date, so 03/25, 03-25 and 0325 all give 0325.
                StringBuilder startDateS = new StringBuilder();
                foreach (char ch in edStartDate.Text)
                {
                    if (char.IsDigit(ch))
                        startDateS.Append(ch);
                }

                // With fewer than four digits the start date counts as absent and 0 is returned;
                // PrepareCardSaveParams then skips both start fields.
                if (startDateS.Length < 4)
                    return 0;
                else
                {
                    // The first two digits are the month, so 0325 gives 3; no range check is made,
                    // so 1325 gives 13.
                    return Convert.ToInt16(startDateS.ToString().Substring(0, 2));
                }
            }
        }

        private int StartYear
        {
            get
            {
                StringBuilder startDateS = new StringBuilder();
                foreach (char ch in edStartDate.Text)
                {
                    if (char.IsDigit(ch))
                        startDateS.Append(ch);
                }

                if (startDateS.Length < 4)
                    return 0;
                else
                {
                    // Make sure the start year is assumed correctly.
                    string _year = startDateS.ToString().Substring(2, 2);
                    // Two-digit years below 40 go into the 2000s and the rest into the 1900s: 0325
                    // gives 2025 and 0599 gives 1999. Only the third and fourth digits are read.
                    if (Convert.ToInt16(_year) < 40)
                        _year = "20" + _year;
                    else
                        _year = "19" + _year;

                    return Convert.ToInt16(_year);
                }
            }
        }

        private int ExpiryMonth
        {
            get
            {
                StringBuilder expiryS = new StringBuilder();
                foreach (char ch in edExpiryDate.Text)
                {
                    if (char.IsDigit(ch))
                        expiryS.Append(ch);
                }

                // Uses the same digit stripping and four-digit minimum as the start date, but the
                // expiry fields are always copied by PrepareCardSaveParams, so a short entry sends
                // 0.
                if (expiryS.Length < 4)
                    return 0;
                else
                {
                    return Convert.ToInt16(expiryS.ToString().Substring(0, 2));
                }
            }
        }

        private int ExpiryYear
        {
            get
            {
                StringBuilder expiryS = new StringBuilder();
                foreach (char ch in edExpiryDate.Text)
                {
                    if (char.IsDigit(ch))
                        expiryS.Append(ch);
                }

                if (expiryS.Length < 4)
                    return 0;
                else
                {
                    // Make sure the expiry year is assumed correctly.
                    string _year = expiryS.ToString().Substring(2, 2);
                    // Uses the same pivot as StartYear: 1230 gives 2030 and 1245 gives 1945.
                    if (Convert.ToInt16(_year) < 40)
                        _year = "20" + _year;
                    else
                        _year = "19" + _year;

                    return Convert.ToInt16(_year);
                }
            }
        }

        private string GenerateOrderID()
        {
            // Just use a guid
            Guid G = Guid.NewGuid();
            // Returns a fresh GUID string on each call; PrepareCardSaveParams calls it on every
            // attempt, so a retry after a failure goes out under a new order id.
            return G.ToString();
        }

        private bool ValidateControls()
        {
            // An amount of zero or less stops here before the validation provider runs, puts ERROR
            // on the gauge and returns focus to edAmount.
            if (Amount <= 0)
            {
                SetDigitialDisplay("ERROR", true);
                MessageBox.Show(this, "Please enter an amount.", "Error");
                edAmount.Focus();
                return false;
            }

            // Runs every rule attached to dxValidationProvider1. Only when one fails does focus
            // move to an editor reporting ErrorText, checked in the order cardholder name, card
            // number, start date, expiry date, CV2.
            if (!dxValidationProvider1.Validate())
            {
                // Make sure that there is at least one error control visible and focused.
                if (edCardholderName.ErrorText.Length > 0)
                {
                    // Focus moves to another editor first so that the target gets a fresh Enter
                    // event even if it already had focus; OnControlEnter then puts its text on the
                    // gauge.
                    edExpiryDate.Focus();
                    edCardholderName.Focus();
                }
                else if (edCardNum.ErrorText.Length > 0)
                {
                    edStartDate.Focus();
                    edCardNum.Focus();
                }
                else if (edStartDate.ErrorText.Length > 0)
                {
                    edExpiryDate.Focus();
                    edStartDate.Focus();
                }
                else if (edExpiryDate.ErrorText.Length > 0)
                {
                    edCV2.Focus();
                    edExpiryDate.Focus();
                }
                else if (edCV2.ErrorText.Length > 0)
                {
                    edCV2.Focus();
                }
 
                return false;
            }
            else
            {
                return true;
            }
        }

        private void PrepareCardSaveParams()
        {
            // Clearing first drops anything left from the previous attempt before every field
            // below is refilled; the order id, card data, address and amount all come from the
            // editors at the moment of the click.
            m_cardsave.ClearXml();

            // Merchant Details
            m_cardsave.MerchantID = MerchantID;
            m_cardsave.MerchantPwd = MerchantPassword;
            // Msg Details
            m_cardsave.OrderID = GenerateOrderID();
            // Card Details
            m_cardsave.CardholderName = CardholderName;
            m_cardsave.CardNumber = CardNumber;
            // The start month and year are sent only when a start date with at least four digits
            // was entered; otherwise this method does not set them.
            if (StartMonth > 0)
            {
                m_cardsave.StartMonth = StartMonth;
                m_cardsave.StartYear = StartYear;
            }
            m_cardsave.ExpiryMonth = ExpiryMonth;
            m_cardsave.ExpiryYear = ExpiryYear;
            m_cardsave.IssueNum = IssueNum; // 0 signifies no value.
            m_cardsave.Cv2 = CV2;
            // Address Details
            m_cardsave.Address1 = Address1;
            m_cardsave.Address2 = Address2;
            m_cardsave.Address3 = Address3;
            m_cardsave.TownCity = TownCity;
            m_cardsave.County = County;
            m_cardsave.Postcode = Postcode;
            m_cardsave.Country = Country;
            // Order Details
            m_cardsave.CurrencyCode = m_currencyCode;
            // The amount is the CalcEdit value in the units of m_currencyCode, whose precision
            // cmsCurrency_ItemClicked sets.
            m_cardsave.OrderAmount = Amount;
        }

        /// <summary>
        /// Copies the identity, request, response and outcome of the last DoTransaction call from
        /// m_cardsave into a new cCardsave record, along with the linked payment and person ids;
        /// callers Save it straight away.
        /// </summary>
        private cCardsave CreateCardSaveRec()
        {
            // Create a new CardSave record for this transaction and fill it in
            // from our m_cardsave instance
            cCardsave cs = new cCardsave(null);

            cs.MerchantID = m_cardsave.MerchantID;
            cs.OrderID = m_cardsave.OrderID;
            cs.ITransactionType = m_cardsave.ITransactionType;

            // The request XML is rebuilt from m_cardsave's current fields rather than read back
            // from the call.
            cs.RequestSent = m_cardsave.CreateCardSaveRequestXml();
            cs.ResponseReceived = m_cardsave.CardSaveResponse;
            cs.ResponseCode = m_cardsave.ResponseCode;
            cs.ReasonCode = m_cardsave.ReasonCode;
            cs.ReasonCodeDescription = m_cardsave.ReasonCodeDescription;
            cs.Message = m_cardsave.Message;
            cs.AuthCode = m_cardsave.AuthCode;
            cs.CrossRef = m_cardsave.CrossRef;
            // Paid mirrors OperationSuccess, so declined or errored attempts are still stored,
            // with Paid false.
            cs.Paid = m_cardsave.OperationSuccess;
            // conditional
            cs.RefPayID = m_refPayID;
            cs.RefPerID = m_refPerID;

            return cs;
        }


        private void ShowTransactionResult(bool res)
        {
            // show the result of the transaction
            // either close the form with the sucess result, or continue with the transaction
            if (res == true)
            {
                // On success the form always closes; its DialogResult is set to Yes only when the
                // user answers Yes to the receipt question, and the caller prints on that.
                string transtype_msg = "";
                // Picks a confirmation line from the transaction type m_cardsave used; each of the
                // three types the buttons pass has its own text.
                switch (m_cardsave.ITransactionType)
                {
                    case CardSaveTransactionTypes.ESALE_TRANSACTION_TYPE:
                        transtype_msg = "Your credit sale has been completed on the server.";
                        break;
                    case CardSaveTransactionTypes.ECOMMERCE_PREAUTH_CODE:
                        transtype_msg = "Your credit pre-authorisation has been completed on the server.";
                        break;
                    case CardSaveTransactionTypes.EREFUND_TRANSACTION_TYPE:
                        transtype_msg = "Your refund has been completed on the server.";
                        break;
                    default:
                        transtype_msg = "Unknown transaction type.";
                        break;
                }

                // debug
                Log(String.Format("frmCardSaveTerminal.ShowTransactionResult, current directory: {0}", System.IO.Directory.GetCurrentDirectory()));
                memo1.AppendText(Environment.NewLine);
                // The validation flags and each pre-validation entry go to the memo log, which
                // stays hidden unless the user opened it with Show Log.
                Log(String.Format("frmCardSaveTerminal.ShowTransactionResult, validation settings: ({0}, {1})", m_cardsave.PerformPreValidation, m_cardsave.PerformValidationChecks));
                foreach (CardSavePrevalidateEntry e in m_cardsave.Prevalidation)
                {
                    Log(String.Format("Validation entry: {0}, {1}", e.Command, e.StatusCode));
                }
                // write response XML
                Log(String.Format("frmCardSaveTerminal.ShowTransactionResult, response XML: {0}", m_cardsave.CardSaveResponse));

                char ch;
                string asc="";
                for (int i=0;i<m_cardsave.CardSaveResponse.Length;i++)
                {
                    ch = m_cardsave.CardSaveResponse[i];
                    asc += (int)ch + " ";
                    if (i == 340)
                    {
                        Log(asc);
                        asc="";
                    }
                }

                // close visible msg capture
                Log("frmCardSaveTerminal: closing this form, result OK");

                //show a confirm dialog
                if (Utilities.ModalMessageDialog(this, String.Format("Operation successful\n{0}\n\nDo you wish to print a receipt?",
                                       transtype_msg)) == DialogResult.Yes)
                {
                    // the calling code prints the receipt
                    this.DialogResult = DialogResult.Yes;
                }

                // close the form
                this.Close();
            }
            else
            {
                // get the validation errors
                string errors = "";
                // On failure the form stays open for another attempt. Every validation error and
                // only the INVALID pre-validation entries are gathered, one per line, for the log
                // and the warning box.
                foreach (string s in m_cardsave.ValidationErrors)
                {
                    errors += String.Format("{0}\n", s);
                }

                // get the prevalidation errors
                string prevalid = "";
                foreach (CardSavePrevalidateEntry e in m_cardsave.Prevalidation)
                {

                    if (e.StatusCode == "INVALID")
                        prevalid += String.Format("{0}, {1}\n", e.Command, e.StatusText);
                }

                // The warning box calls the result Transaction Declined only when ResponseCode
                // equals CARDSAVERESCODE_DECLINED; any other failure is shown as System Error.
                Log(String.Format("frmCardSaveTerminal.ShowTransactionResult, failed, errors=[{0}], prevalid=[{1}]", errors, prevalid));

                // SHOW USER AND WAIT
                MessageBox.Show(this, String.Format("Operation failed:\nMessage\n{0}\n\nReason Code Description\n{1}\n\nResult:\n{2}\n\nValidation Errors\n{3}\n\nPre-validation\n{4}",
                    m_cardsave.Message, m_cardsave.ReasonCodeDescription,
                    m_cardsave.ResponseCode == PSCardSave.cCardSave.CARDSAVERESCODE_DECLINED ? "Transaction Declined" : "System Error",
                    errors,
                    prevalid), "Transaction Result", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion

        #region Control Event Handlers
        // Current transaction type does not need saving here - as we don't need to save more than 1 transaction

        private void btSale_Click(object sender, EventArgs e)
        {
            // Invalid input returns before anything is sent or stored, leaving the gauge state
            // past validation and TriedTransaction as they were.
            if (!ValidateControls())
                return;


            bool failure = false;

            // Shows the cCardSave waiting text, centred, before the gateway call.
            SetDigitialDisplay(PSCardSave.cCardSave.WAITING3DTRANSACTION, true);

            bool res = false;
            try
            {
                // Parameters are prepared inside the try, so a bad issue number is handled like a
                // gateway failure.
                PrepareCardSaveParams();
                m_cardsave.DoTransaction(CardSaveTransactionTypes.ESALE_TRANSACTION_TYPE);
                failure = false;
            }
            catch (Exception ex)
            {
                // Any exception from preparing or sending shows ERROR, logs the message and stack
                // trace, tells the user and closes the form. It returns before the record is
                // saved, so nothing is stored for this attempt.
                failure = true;
                SetDigitialDisplay("ERROR", true);
                Log(String.Format("frmCardSaveTerminal.btSale_Click, failed with exception: {0}", ex.Message + ":" + ex.StackTrace));
                MessageBox.Show(this, String.Format("A critical error occurred when accessing CardSave:\n\nError message is {0}", ex.Message), "Critical Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Close();
                return;
            }

            if (!failure)
            {
                // Reached only when DoTransaction returned; from here the attempt counts for
                // TriedTransaction whether it succeeded or not.
                m_triedTransaction = true;
                res = m_cardsave.OperationSuccess;
                // An answer that is not a success puts FAILED on the gauge; a success puts
                // COMPLETED.
                if (!m_cardsave.OperationSuccess)
                {
                    SetDigitialDisplay(PSCardSave.cCardSave.FAILED, true);
                }
                else
                {
                    SetDigitialDisplay(PSCardSave.cCardSave.COMPLETED, true);
                    DBUtil.GetNewRecordID("FINANCIALTRANSACTIONS");
                }
            }

            // Every attempt that reached the gateway, approved or not, is stored before the result
            // is shown.
            CreateCardSaveRec().Save();
            ShowTransactionResult(res);
        }

        private void btPreAuth_Click(object sender, EventArgs e)
        {
            // Same flow as btSale_Click with the pre-authorisation type; its critical error text
            // comes from Messages.MSG_CRITERROR_ACCCRD instead of an inline string.
            if (!ValidateControls())
                return;

            bool failure = false;

            SetDigitialDisplay(PSCardSave.cCardSave.WAITING3DTRANSACTION, true);

            bool res = false;
            try
            {
                PrepareCardSaveParams();
                m_cardsave.DoTransaction(CardSaveTransactionTypes.ECOMMERCE_PREAUTH_CODE);
                failure = false;
            }
            catch (Exception ex)
            {
                failure = true;
                SetDigitialDisplay("ERROR", true);
                Log(String.Format("frmCardSaveTerminal.btPreAuth_Click, failed with exception: {0}", ex.Message + ":" + ex.StackTrace));
                MessageBox.Show(this, String.Format(Messages.MSG_CRITERROR_ACCCRD, ex.Message), "Critical Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Close();
                return;
            }

            if (!failure)
            {
                m_triedTransaction = true;
                res = m_cardsave.OperationSuccess;
                if (!m_cardsave.OperationSuccess)
                {
                    SetDigitialDisplay(PSCardSave.cCardSave.FAILED, true);
                }
                else
                {
                    SetDigitialDisplay(PSCardSave.cCardSave.COMPLETED, true);
                    DBUtil.GetNewRecordID("FINANCIALTRANSACTIONS");
                }
            }

            CreateCardSaveRec().Save();

            ShowTransactionResult(res);
        }


        private void btRefund_Click(object sender, EventArgs e)
        {
            // Same flow as btSale_Click with the refund type; the amount is sent as entered
            // through the same PrepareCardSaveParams.
            if (!ValidateControls())
                return;

            bool failure = false;

            SetDigitialDisplay(PSCardSave.cCardSave.WAITING3DTRANSACTION, true);

            bool res = false;
            try
            {
                PrepareCardSaveParams();
                m_cardsave.DoTransaction(CardSaveTransactionTypes.EREFUND_TRANSACTION_TYPE);
                failure = false;
            }
            catch (Exception ex)
            {
                failure = true;
                SetDigitialDisplay("ERROR", true);
                Log(String.Format("frmCardSaveTerminal.btRefund_Click, failed with exception: {0}", ex.Message + ":" + ex.StackTrace));
                MessageBox.Show(this, String.Format(Messages.MSG_CRITERROR_ACCCRD, ex.Message), "Critical Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Close();
                return;
            }

            if (!failure)
            {
                m_triedTransaction = true;
                res = m_cardsave.OperationSuccess;
                if (!m_cardsave.OperationSuccess)
                {
                    SetDigitialDisplay(PSCardSave.cCardSave.FAILED, true);
                }
                else
                {
                    SetDigitialDisplay(PSCardSave.cCardSave.COMPLETED, true);
                    DBUtil.GetNewRecordID("FINANCIALTRANSACTIONS");
                }
            }

            CreateCardSaveRec().Save();

            ShowTransactionResult(res);
        }
        #endregion

        #region Currency Editor Events

        private void lbCurrency_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // current menu item (for later)
            ToolStripItem curr_tsi = null;
            // Looks for the menu item whose Tag equals the current code; Tag must hold a boxed
            // int, because cmsCurrency_ItemClicked casts it. After the menu opens at the label's
            // right edge, the cursor moves to that item's centre: an item at Left 0 and Top 24,
            // 120 wide and 22 high, puts it at menu point (60, 35).
            foreach (ToolStripItem tsi in cmsCurrency.Items)
                if (tsi.Tag.Equals(m_currencyCode))
                {
                    curr_tsi = tsi;
                    break;
                }

            // show the menu
            cmsCurrency.Show(lbCurrency, lbCurrency.Width, 0);

            // set implicit mouse pos to currency already selected
            if (curr_tsi != null)
                Cursor.Position = cmsCurrency.PointToScreen(new Point(curr_tsi.Bounds.Left + (curr_tsi.Width / 2), curr_tsi.Bounds.Top + (curr_tsi.Height / 2)));
        }
        //--------------------------------------------------------------------------
        // update the currency when a currency is selected from the context menu
        private void cmsCurrency_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // show code and currency symbol in label
            m_currencyCode = (int)e.ClickedItem.Tag;
            // The label shows the code, a dash and the symbol, all built from the code just
            // stored.
            lbCurrency.Text = string.Format("{0} - {1}",
                                m_currencyCode,
                                CurrencySupport.GetCurrencySymbol(m_currencyCode));

            // get digits from currency symbol
            int dp = 0;
            // The editor's precision follows the currency's fractional digits, so a currency with
            // 0 digits makes edAmount show whole amounts only.
            dp = CurrencySupport.GetCurrencyFractionalDigits(m_currencyCode);
            edAmount.Properties.Precision = dp;
        }
        //--------------------------------------------------------------------------
        // set menu item's current crency prior to showing
        private void cmsCurrency_Opening(object sender, CancelEventArgs e)
        {
            // swap  images on menu items for the one which is selected
            System.Drawing.Bitmap bm_unchkd = ((System.Drawing.Bitmap)(Settings.GetResource("Vector_Shapes_Blank.png")));
            System.Drawing.Bitmap bm_chkd = ((System.Drawing.Bitmap)(Settings.GetResource("Vector_Shapes_Checked.png")));

            // Only the item whose Tag equals m_currencyCode gets the checked image and all others
            // get the blank one, so the tick follows the last pick each time the menu opens.
            foreach (ToolStripItem tsi in cmsCurrency.Items)
                tsi.Image = tsi.Tag.Equals(m_currencyCode) ? bm_chkd : bm_unchkd;
        }
        #endregion

        #region Show Log

        private void lbShowLog_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ShowLog();
        }

        private void ShowLog()
        {
            // The link text doubles as the state flag, so both branches must write back the exact
            // strings compared here.
            if (lbShowLog.Text.Equals("Show Log >"))
            {
                lbShowLog.Text = "Hide Log <";
                Size FullSize = this.Size;
                // Showing the log keeps the current width and sets the height to pnlMain's height
                // plus 269, making room for the bottom-docked memo.
                this.Size = new Size(FullSize.Width, pnlMain.Size.Height + 269);
                memo1.Visible = true;
            }
            else
            {
                memo1.Visible = false;
                // Hiding the log returns to the size CheckCardSaveConfig gives when configured:
                // pnlMain's width, and its height plus panel1's height.
                this.Size = new Size(pnlMain.Size.Width, pnlMain.Size.Height + panel1.Size.Height);
                lbShowLog.Text = "Show Log >";
            }

        }

        #endregion


        #region Setup
        private void edCardholderName_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Only the editor's first button opens the contact form, which receives
            // edCardholderName itself.
            if (e.Button.Index == 0)
                CalendarUtils.CallContactForm(edCardholderName);
        }

        private void edPostcode_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // As above, button 0 opens the contact search form, here for edPostcode.
            if (e.Button.Index == 0)
                CalendarUtils.CallContactSearchForm(edPostcode);
        }

        #endregion
    }
}

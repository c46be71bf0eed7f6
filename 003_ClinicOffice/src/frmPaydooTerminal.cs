using CO_DB;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Spelling;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraScheduler;
using Microsoft.Web.WebView2.Core;
using ZenleVo;
using FenleRel;
using JalteLix;
using PSTaskDialogLib;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace ClinicOffice
{
    /// <summary>
    /// The clinic's card terminal screen. Callers set it up through IPayTerminal, and the card and
    /// address editors and values are exposed through IPayTerminalCtrls.
    /// </summary>
    public class frmPaydooTerminal : DevExpress.XtraEditors.XtraForm, IPayTerminal, IPayTerminalCtrls
    {
        private bool m_fixedPerID = false;              // dont allow user to change customer ID
        private long? m_perID;
        private long? m_payID;
        private bool m_triedTransaction;
        private long? m_paylogID;
        private long? m_reusePaylogID = null;
        private long? m_fixedClinicId = null;
        private decimal? m_maxAmount;
        private decimal? m_fixedAmount = null;
        private bool m_DisableRefund;                   // prevent user from changing mode between Sale/Refund
        private bool m_RefundOnly;                      // refund is prefixed and cannot be changed.
        private bool m_disablePreAuth;                  // prevents user entering the pre-auth terminal controls
        private decimal m_AmountTaken = 0;
        private long m_refundPaylogID;
        private bool m_isRefund = false;
        private bool m_PaydooConfigured = false;
        // Digital Display color scheme brushes
        DevExpress.XtraGauges.Core.Drawing.SolidBrushObject m_silverBrush;
        DevExpress.XtraGauges.Core.Drawing.SolidBrushObject m_greenBrush;
        DevExpress.XtraGauges.Core.Drawing.SolidBrushObject m_redBrush;
        // Pre Auth
        private bool m_hasPreAuths = false;
        private bool m_ignoreControls = false;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraGauges.Win.GaugeControl gaugeControl1;
        private DevExpress.XtraGauges.Win.Gauges.Digital.DigitalBackgroundLayerComponent digitalBackgroundLayerComponent1;
        private TextEdit edAddress1;
        private LabelControl label7;
        private LabelControl label8;
        private TextEdit edAddress2;
        private LabelControl label9;
        private TextEdit edAddress3;
        private LabelControl label11;
        private TextEdit edTownCity;
        private LabelControl label13;
        private TextEdit edCounty;
        private LabelControl label12;
        private SimpleButton btProcess;
        private CalcEdit edAmount;
        private LabelControl label14;
        private LabelControl labelControl1;
        private SimpleButton btCancel;
        private DevExpress.XtraGauges.Win.Gauges.Digital.DigitalGauge digitalGauge1;
        private TextEdit edCountry;
        private LabelControl label10;
        private Panel panel1;
        private DXValidationProvider dxValidationProvider1;
        private MemoEdit memo1;
        private DraraTix.HyperlinkLabel lbTerminalLog;
        private LabelControl label15;
        private ButtonEdit edPostcode;
        private Panel pnlMain;
        private Panel pnlSetup;
        private Panel panel3;
        /// <summary>
        /// This field is protected, so a form derived from this one can reach it.
        /// </summary>
        protected PictureBox imgInfo;
        private LabelControl label16;
        private DraraTix.HyperlinkLabel lbSetupAccount;
        private MyPerLookupEdit edPer;
        private CheckEdit rbOneOff;
        private CheckEdit rbPer;
        private Panel pnlLog;
        private Panel pnlCustomer;
        private Panel pnlDigitalDisplay;
        private Panel pnlCard;
        private Panel pnlButtons;
        private Panel panel2;
        private DraraTix.HyperlinkLabel lbTransactionLog;
        private LabelControl label21;
        private DraraTix.HyperlinkLabel lbSetupAccount2;
        private CheckEdit cbEmailReceipt;
        private LabelControl label1;
        private TextEdit edCardholderName;
        private LabelControl labelControl3;
        /// <summary>
        /// These three editors are internal rather than private, so other types in the same
        /// assembly can reach them directly. Narrowing their access would affect that code.
        /// </summary>
        internal TextEdit edCardNum;
        internal TextEdit edExpiryDate;
        internal TextEdit edCVC;
        private LabelControl label5;
        private LabelControl label4;
        private LabelControl label18;
        private LabelControl label19;
        private DraraTix.HyperlinkLabel lbPrevTrans;
        private ContextMenuStrip cmsPrevTrans;
        private MyHelpTip myHelpTip1;
        private Panel pnlUsingPrevTrans;
        private LabelControl label3;
        private DraraTix.HyperlinkLabel lbUseNewCard;
        private LabelControl lbPrevCard;
        private LabelControl label17;
        private LabelControl lbClinic;
        private SimpleButton btPreAuth;
        private ZenleVo.BorderedPanel pnlPreAuth;
        private CalcEdit edPreAuthAmount;
        private LabelControl label22;
        private LabelControl label23;
        private SimpleButton btCollectPreAuth;
        private CheckEdit rbPreAuth2;
        private CheckEdit rbPreAuth1;
        private LinkLabel linkLabel2;
        private LinkLabel linkLabel1;
        private ComboBoxEdit edCardBrand;

        public frmPaydooTerminal()
        {
            InitializeComponent();
        }
                
        #region Form Load / Close

        private void frmPaydooTerminal_Load(object sender, EventArgs e)
        {
        }

        private void frmPaydooTerminal_Shown(object sender, EventArgs e)
        {
        }

        private void frmPaydooTerminal_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        #endregion Form Load / Close

        #region Misc Controls

        private void UpdateFormHeight(){
        }

        public void SetupAsRefund(long RefundPaylogID, string CardNum, long aPerID, decimal RefundAmount)
        {
        }

        private void CheckPaydooConfig()
        {
        }
        #endregion Misc Controls

        #region Previous Transactions
        private void ReadPrevTransactions()
        {
        }

        private void tsiPrevTrans_Click(object sender, EventArgs e)
        {
        }

        #endregion Previous Transactions

        #region Process Paydoo

        private void UpdateControls()
        {
        }

        private cPaydoo_v1 GetPaydoo() => default;

        private bool ProcessSale() => true;

        private bool ProcessPreAuth() => true;

        private bool ProcessRefund() => true;

        private bool ProcessCollectPreAuth() => true;

        private string GetConfirmMsg(string TransType, decimal aAmount) => default;

        /// <summary>
        /// RefPrevPaylogID is nullable, so the logging must accept a transaction that points to no
        /// earlier paylog entry.
        /// </summary>
        private void LogTransactionToDB(eCardTransactionType TransType, decimal Amount, cPaydoo_v1 paydoo, long? RefPrevPaylogID)
        {
        }

        private bool ValidateControls() => true;
        #endregion Process Paydoo

        #region Process Helpers

        /// <summary>
        /// Success is a bool?, so callers can pass true, false or leave it null. Centred defaults
        /// to false.
        /// </summary>
        private void SetDigitialDisplay(string Value, bool Centred = false, bool? Success = null)
        {
        }

        private void UpdateDigitalDisplayFromCtrl(object sender)
        {
        }

        private void ResetTerminal()
        {
        }

        private void LogToTerminal(string Msg)
        {
        }

        #endregion Process Helpers

        #region Pre-Auth
        private long SelectedPreAuthTrans
        {
            get => default;
        }

        private decimal SelectedPreAuthMaxAmount
        {
            get => default;
        }

        private void ResetPreAuthControls()
        {
        }

        private void ReadPreAuthTransactions()
        {
        }

        private void cePreAuthTrans_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void lbRemovePreAuth_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        }

        private void btCollectPreAuth_Click(object sender, EventArgs e)
        {
        }
        private DataTable GetPreviousPaydooTransactions(long PerID, bool FilterOutExpired) => default;
        #endregion Pre-Auth

        #region Control EnterEvents / EditChanged

        private void rbOneOff_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void rbPer_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void edPer_OnPerChanged(object sender, long? per_id)
        {
        }

        private void OnControlEnter(object sender, EventArgs e)
        {
        }

        private void ed_EditValueChanged(object sender, EventArgs e)
        {
        }

        #endregion Control EnterEvents / EditChanged

        #region Panel_Button Clicks

        // Returns null for no match
        private long? GetPayMethodFromCardBrand(string CardBrand) => default;

        private void btProcess_Click(object sender, EventArgs e)
        {
        }

        private void btPreAuth_Click(object sender, EventArgs e)
        {
        }

        private void lbTerminalLog_Click(object sender, EventArgs e)
        {
        }

        private void ShowTerminal(bool MakeVisible)
        {
        }

        private void lbSetupAccount_Click(object sender, EventArgs e)
        {
        }

        private void lbTransactionLog_Click(object sender, EventArgs e)
        {
        }

        private void lbPrevTrans_Click(object sender, EventArgs e)
        {
        }

        private void lbUseNewCard_Click(object sender, EventArgs e)
        {
        }

        #endregion Panel_Button Clicks

        protected override void Dispose(bool disposing)
        {
        }

        private void InitializeComponent()
        {
        }

        #region Emailing Receipts

        private void EmailReceipt(string Subject, string TransactionDesc, cPaydoo_v1 aPaydoo)
        {
        }

        #endregion Emailing Receipts

        #region IPayTerminal

        public long? PerID
        {
            get => default;
            set => _ = value;
        }
        public bool FixedPerID
        {
            get => true;
            set { }
        }
        public long? ClinicID
        {
            get => default;
            set => _ = value;
        }

        public long? PayID
        {
            get => default;
            set => _ = value;
        }

        public long? PayMethodID
        {
            get => default;
            // PayMethodID, TriedTransaction, AmountTaken and PaylogID have private setters.
            // Outside code can only read these results, and only this form assigns them.
            private set { }
        }
        public bool TriedTransaction
        {
            get => true;
            private set { }
        }

        public decimal AmountTaken
        {
            get => default;
            private set { }
        }

        public long? PaylogID
        {
            get => default;
            private set { }
        }
        public decimal? MaxAmount
        {
            get => default;
            set => _ = value;
        }


        public decimal? FixedAmount
        {
            get => default;
            set => _ = value;
        }
        public bool DisableRefund
        {
            get => true;
            set => _ = value;
        }
        public bool RefundOnly
        {
            get => true;
            set => _ = value;
        }

        public bool DisablePreAuth
        {
            get => true;
            set => _ = value;
        }

        public eTerminalTransactionType PerTransType
        {
            get => default;
            set => _ = value;
        }

        #endregion IPayTerminal

        #region IPayTerminalCtrls properties

        /// <summary>
        /// The card number and CVC values are private properties. They cannot be read from outside
        /// the class this way, although the public editor properties still expose the controls.
        /// </summary>
        private string CardNumber_Value
        {
            get => default;
        }

        /// <summary>
        /// Start month and year are int?, so anything reading them must handle a missing value.
        /// Expiry month and year are plain int and read-only.
        /// </summary>
        public int? StartMonth_Value
        {
            get => default;
            set => _ = value;
        }
        public int? StartYear_Value
        {
            get => default;
            set => _ = value;
        }

        public int ExpiryMonth_Value
        {
            get => default;
        }

        public int ExpiryYear_Value
        {
            get => default;
        }

        private string CVC_Value
        {
            get => default;
        }

        public decimal Amount_Value
        {
            get => default;
            set => _ = value;
        }
        public string Cardholder_Value
        {
            get => default;
            set => _ = value;
        }
         
        public string Address1_Value
        {
            get => default;
            set => _ = value;
        }
        public string Address2_Value
        {
            get => default;
            set => _ = value;
        }
        public string Address3_Value
        {
            get => default;
            set => _ = value;
        }
        public string TownCity_Value
        {
            get => default;
            set => _ = value;
        }
        public string County_Value
        {
            get => default;
            set => _ = value;
        }
        public string Postcode_Value
        {
            get => default;
            set => _ = value;
        }
        public string Country_Value
        {
            get => default;
            set => _ = value;
        }

        public TextEdit StartDate_Editor
        {
            get => default;
        }

        public TextEdit ExpiryDate_Editor
        {
            get => default;
        }

        public TextEdit CardNum_Editor
        {
            get => default;
        }

        public TextEdit CVC_Editor
        {
            get => default;
        }
        #endregion IPayTerminalCtrls properties
    }
}

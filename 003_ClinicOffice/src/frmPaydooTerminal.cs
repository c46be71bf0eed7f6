/*
 * A card terminal dialog that takes a typed card or a card stored from an earlier transaction,
 * sends sales, pre-auths, refunds and pre-auth collections through cPaydoo_v1, and writes each
 * attempt as a row in the paylog table. The caller sets the IPayTerminal properties (or calls
 * SetupAsRefund) before showing the form, and Load applies them. Every button path runs through
 * Process, which asks for confirmation, builds the request from the options table and the
 * controls, sends it, logs it to the memo and the database, and updates the digital display.
 * Afterwards the caller reads AmountTaken, PaylogID, PayMethodID and TriedTransaction, and
 * DialogResult is set from AmountTaken on close. m_prevTransPaylogID switches every request
 * between the typed card and a stored card reference.
 */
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
    /// Implements IPayTerminal, the caller's settings and results, and IPayTerminalCtrls, the typed
    /// card and address values and their editors.
    /// </summary>
    public class frmPaydooTerminal : DevExpress.XtraEditors.XtraForm, IPayTerminal, IPayTerminalCtrls
    {
        private bool m_fixedPerID = false;              // dont allow user to change customer ID
        /// <summary>
        /// The person whose paylog rows supply stored cards and open pre-auths; null means a
        /// one-off customer. It is set by PerID, SetupAsRefund or the person lookup.
        /// </summary>
        private long? m_perID;
        private long? m_payID;
        /// <summary>
        /// Set by Process as soon as a request is sent, whether it is approved or declined.
        /// </summary>
        private bool m_triedTransaction;
        /// <summary>
        /// Id of the paylog row written for the most recent attempt, declined ones included.
        /// </summary>
        private long? m_paylogID;
        private long? m_reusePaylogID = null;
        private long? m_fixedClinicId = null;
        /// <summary>
        /// Upper bound that ValidateControls enforces on Amount_Value; SetupAsRefund sets it to the
        /// refundable amount.
        /// </summary>
        private decimal? m_maxAmount;
        private decimal? m_fixedAmount = null;
        private bool m_DisableRefund;                   // prevent user from changing mode between Sale/Refund
        private bool m_RefundOnly;                      // refund is prefixed and cannot be changed.
        private bool m_disablePreAuth;                  // prevents user entering the pre-auth terminal controls
        /// <summary>
        /// Signed amount of the last approved sale, refund or collection, negative for a refund.
        /// Pre-auths leave it unchanged. FormClosed turns it into the DialogResult.
        /// </summary>
        private decimal m_AmountTaken = 0;
        /// <summary>
        /// The paylog row of the original payment; its transaction_id and card_token are sent with
        /// the refund.
        /// </summary>
        private long m_refundPaylogID;
        /// <summary>
        /// Chooses refund over sale for the Process button and hides the pre-auth and stored-card
        /// options.
        /// </summary>
        private bool m_isRefund = false;
        /// <summary>
        /// True only when the merchant id, username and password options are all non-empty; it
        /// gates btProcess.
        /// </summary>
        private bool m_PaydooConfigured = false;
        // Digital Display color scheme brushes
        DevExpress.XtraGauges.Core.Drawing.SolidBrushObject m_silverBrush;
        DevExpress.XtraGauges.Core.Drawing.SolidBrushObject m_greenBrush;
        DevExpress.XtraGauges.Core.Drawing.SolidBrushObject m_redBrush;
        // Pre Auth
        private bool m_hasPreAuths = false;
        /// <summary>
        /// Raised while code itself changes the pre-auth check boxes, so that UpdateControls and
        /// cePreAuthTrans_CheckedChanged ignore those changes.
        /// </summary>
        private bool m_ignoreControls = false;
        private long? m_payMethodID;
        /// <summary>
        /// Set by Process from the send delegate before LogTransactionToDB reads it, so that order
        /// must hold.
        /// </summary>
        private cPaydoo_v1_Result m_lastResult;
        // The earlier transaction whose stored card is used instead of a new card (paylog id).
        private long? m_prevTransPaylogID;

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

        /// <summary>
        /// The three brushes only supply colours to SetDigitialDisplay: silver for neutral text,
        /// green for approved, red for declined.
        /// </summary>
        public frmPaydooTerminal()
        {
            InitializeComponent();

            m_silverBrush = new DevExpress.XtraGauges.Core.Drawing.SolidBrushObject { Color = System.Drawing.Color.LightSlateGray };
            m_greenBrush = new DevExpress.XtraGauges.Core.Drawing.SolidBrushObject { Color = System.Drawing.Color.MediumSeaGreen };
            m_redBrush = new DevExpress.XtraGauges.Core.Drawing.SolidBrushObject { Color = System.Drawing.Color.Red };
        }

        /// <summary>
        /// Reads one options value by name on every call, with no caching, so a change to the
        /// options is seen by the next call, for example after "Check again".
        /// </summary>
        private static string Option(string Name)
        {
            return SQL.Str("select value from options where name = {0}", CommandFlags.Parameters, Name);
        }
                
        #region Form Load / Close

        /// <summary>
        /// Applies the settings the caller made before Show. CheckPaydooConfig must run before
        /// UpdateControls, because btProcess is enabled from m_PaydooConfigured.
        /// </summary>
        private void frmPaydooTerminal_Load(object sender, EventArgs e)
        {
            CheckPaydooConfig();
            if (m_fixedClinicId != null)
                lbClinic.Text = SQL.Str("select name from clinic where id = {0}", CommandFlags.Parameters, m_fixedClinicId);
            if (m_fixedAmount.HasValue)
                edAmount.Value = m_fixedAmount.Value;
            // rbPer and rbOneOff are separate check edits, so both are set explicitly to act as a
            // pair.
            rbPer.Checked = m_perID.HasValue;
            rbOneOff.Checked = !m_perID.HasValue;
            edPer.Text = m_perID.HasValue ? m_perID.ToString() : "";
            rbOneOff.Enabled = rbPer.Enabled = edPer.Enabled = !m_fixedPerID;
            // The amount can be edited unless the caller fixed it or the terminal is refund-only.
            edAmount.Enabled = !m_fixedAmount.HasValue && !m_RefundOnly;
            btPreAuth.Visible = !m_disablePreAuth && !m_isRefund;
            btProcess.Text = m_isRefund ? "Refund" : "Sale";
            ResetTerminal();
            ReadPrevTransactions();
            UpdateControls();
        }

        /// <summary>
        /// Runs once the form is visible: it resizes to the visible panels and puts the cursor in
        /// the cardholder name only when an account is configured.
        /// </summary>
        private void frmPaydooTerminal_Shown(object sender, EventArgs e)
        {
            UpdateFormHeight();
            if (m_PaydooConfigured)
                edCardholderName.Focus();
        }

        /// <summary>
        /// An approved refund, whose amount is negative, also gives OK. A form where only a
        /// pre-auth was approved closes with Cancel.
        /// </summary>
        private void frmPaydooTerminal_FormClosed(object sender, FormClosedEventArgs e)
        {
            // A transaction was tried: the caller reads the outcome from the IPayTerminal members.
            this.DialogResult = m_AmountTaken != 0 ? DialogResult.OK : DialogResult.Cancel;
        }

        #endregion Form Load / Close

        #region Misc Controls

        /// <summary>
        /// The client height is the sum of the visible top-docked panels. For example, once
        /// configured pnlSetup is hidden and the height equals pnlMain.Height.
        /// </summary>
        private void UpdateFormHeight(){
            int h = 0;
            foreach (Control c in new Control[] { pnlSetup, pnlMain })
                if (c.Visible) h += c.Height;
            this.ClientSize = new System.Drawing.Size(this.ClientSize.Width, h);
        }

        /// <summary>
        /// Sets the terminal up to refund, to the card of the earlier transaction RefundPaylogID, at
        /// most RefundAmount.
        /// </summary>
        public void SetupAsRefund(long RefundPaylogID, string CardNum, long aPerID, decimal RefundAmount)
        {
            // Together these flags lock the form to a refund: Load disables the amount editor
            // through m_RefundOnly and the customer choice through m_fixedPerID. Call this before
            // the form loads, because Load reads the flags.
            m_isRefund = true;
            m_RefundOnly = true;
            m_DisableRefund = true;
            m_refundPaylogID = RefundPaylogID;
            m_perID = aPerID;
            m_fixedPerID = true;
            m_maxAmount = RefundAmount;
            edCardNum.Text = CardNum;
            // The card editors are disabled because the refund goes by reference to the stored
            // paylog row; ValidateControls skips the card check for refunds.
            edCardNum.Enabled = edExpiryDate.Enabled = edCVC.Enabled = false;
            edAmount.Value = RefundAmount;
        }

        /// <summary>
        /// The Paydoo account is the options PaydooMerchantID, PaydooUsername and PaydooPassword
        /// (PaydooTestMode "1" uses the test address); without it the setup panel shows.
        /// </summary>
        private void CheckPaydooConfig()
        {
            // Each option is read by its own query. && stops at the first empty one.
            m_PaydooConfigured = Option("PaydooMerchantID") != "" && Option("PaydooUsername") != "" && Option("PaydooPassword") != "";
            // Exactly one of the two panels is shown: the setup notice or the terminal.
            pnlSetup.Visible = !m_PaydooConfigured;
            pnlMain.Visible = m_PaydooConfigured;
            UpdateFormHeight();
        }
        #endregion Misc Controls

        #region Previous Transactions
        /// <summary>
        /// Rebuilds the menu of stored cards for the current person, newest first. Each item
        /// carries its paylog id in Tag. The "Use a previous card" link stays hidden during a
        /// refund or when no usable card exists.
        /// </summary>
        private void ReadPrevTransactions()
        {
            cmsPrevTrans.Items.Clear();
            // With no person there is no table, so the menu stays empty and the link hidden.
            DataTable tbl = m_perID.HasValue ? GetPreviousPaydooTransactions(m_perID.Value, true) : null;
            lbPrevTrans.Visible = tbl != null && tbl.Rows.Count > 0 && !m_isRefund;
            if (tbl == null)
                return;
            foreach (DataRow row in tbl.Rows)
            {
                // The item text reads, for example, "visa ending 1234" followed by the short date
                // of the transaction.
                var tsi = new ToolStripMenuItem(String.Format("{0} ending {1} ({2:d})", row["card_type"], row["card_last4"], row["created"]));
                tsi.Tag = row["id"];
                tsi.Click += tsiPrevTrans_Click;
                cmsPrevTrans.Items.Add(tsi);
            }
        }

        /// <summary>
        /// From now on, sales and pre-auths are sent by reference to this paylog row. pnlCard is
        /// disabled and ValidateControls skips the card check, so the typed details are ignored.
        /// </summary>
        private void tsiPrevTrans_Click(object sender, EventArgs e)
        {
            m_prevTransPaylogID = Convert.ToInt64(((ToolStripItem)sender).Tag);
            lbPrevCard.Text = ((ToolStripItem)sender).Text;
            pnlUsingPrevTrans.Visible = true;
            pnlCard.Enabled = false;
            UpdateControls();
        }

        #endregion Previous Transactions

        #region Process Paydoo

        private void UpdateControls()
        {
            // Suppressed while pre-auth controls are reset by code, so their half-updated state is
            // not acted on.
            if (m_ignoreControls)
                return;
            btProcess.Enabled = m_PaydooConfigured;
            btPreAuth.Enabled = btProcess.Enabled && !m_disablePreAuth;
            // The collection panel shows only when the person has open pre-auths and neither
            // pre-auths nor refund mode exclude it.
            pnlPreAuth.Visible = m_hasPreAuths && !m_disablePreAuth && !m_isRefund;
            edPer.Enabled = rbPer.Checked && !m_fixedPerID;
        }

        /// <summary>
        /// A new request object is built on each call. Account settings come from the options
        /// table; card and address come from the controls, with the expiry year already widened to
        /// four digits. PaydooTestMode must be exactly "1" to select test mode.
        /// </summary>
        private cPaydoo_v1 GetPaydoo() => new cPaydoo_v1
        {
            MerchantID = Option("PaydooMerchantID"),
            Username = Option("PaydooUsername"),
            Password = Option("PaydooPassword"),
            TestMode = Option("PaydooTestMode") == "1",
            CardHolder = Cardholder_Value,
            Address1 = Address1_Value,
            Address2 = Address2_Value,
            Address3 = Address3_Value,
            City = TownCity_Value,
            State = County_Value,
            Postcode = Postcode_Value,
            CardNumber = CardNumber_Value,
            CardCVV = CVC_Value,
            CardExpiryMonth = ExpiryMonth_Value,
            CardExpiryYear = ExpiryYear_Value
        };

        /// <summary>
        /// Sends one transaction and shows and logs its result: the provider's message when the card
        /// is declined.
        /// </summary>
        private bool Process(eCardTransactionType TransType, decimal Amount, Func<cPaydoo_v1, cPaydoo_v1_Result> Send, long? RefPrevPaylogID)
        {
            // Answering No returns false before anything is sent or logged.
            if (XtraMessageBox.Show(GetConfirmMsg(TransType.ToString(), Amount), "Card Terminal", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return false;
            cPaydoo_v1 paydoo = GetPaydoo();
            SetDigitialDisplay("PROCESSING", true);
            m_lastResult = Send(paydoo);
            // Marked as tried even when the card is declined, so the caller can tell that an
            // attempt was made.
            TriedTransaction = true;
            LogToTerminal(paydoo.LastRequestAsString);
            LogToTerminal(paydoo.LastResponseAsString);
            // Every sent attempt is written to paylog, declines included, and PaylogID is set to
            // the new row.
            LogTransactionToDB(TransType, Amount, paydoo, RefPrevPaylogID);
            if (!m_lastResult.TransactionSuccess)
            {
                SetDigitialDisplay("DECLINED", true, false);
                // APISuccess true means the provider answered with a decline, so its status
                // message is shown; otherwise the error message is shown.
                XtraMessageBox.Show(m_lastResult.APISuccess ? m_lastResult.StatusMsg : m_lastResult.ErrorMsg, "Card Terminal", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            SetDigitialDisplay("APPROVED", true, true);
            // A pre-auth only reserves funds and leaves AmountTaken alone. A refund of 25.00 gives
            // -25.00; a collection counts as a positive amount taken.
            if (TransType != eCardTransactionType.PreAuth)
                AmountTaken = TransType == eCardTransactionType.Refund ? -Amount : Amount;
            // The pay method is the 1-based position of the returned card type among edCardBrand's
            // items: "visa" 1, "mastercard" 2, "amex" 3, "maestro" 4. Any other type, or none,
            // gives null.
            PayMethodID = GetPayMethodFromCardBrand(m_lastResult.CardType);
            if (cbEmailReceipt.Checked)
                EmailReceipt("Card " + TransType + " receipt", GetConfirmMsg(TransType.ToString(), Amount), paydoo);
            return true;
        }

        /// <summary>
        /// Returns one column of a paylog row as a string. The column name goes into the SQL text
        /// and only the id is a parameter; callers here pass fixed column names.
        /// </summary>
        private string PrevTransField(long PaylogID, string Field)
        {
            return SQL.Str("select " + Field + " from paylog where id = {0}", CommandFlags.Parameters, PaylogID);
        }

        /// <summary>
        /// With a stored card, the sale is sent by reference using that row's transaction_id and
        /// card_token, and the new paylog row points back to it. Otherwise the typed card is
        /// charged.
        /// </summary>
        private bool ProcessSale() => m_prevTransPaylogID.HasValue
            ? Process(eCardTransactionType.Sale, Amount_Value, p => p.ProcessSaleByRef(Amount_Value, PrevTransField(m_prevTransPaylogID.Value, "transaction_id"), PrevTransField(m_prevTransPaylogID.Value, "card_token")), m_prevTransPaylogID)
            : Process(eCardTransactionType.Sale, Amount_Value, p => p.ProcessSale(Amount_Value), null);

        private bool ProcessPreAuth() => m_prevTransPaylogID.HasValue
            ? Process(eCardTransactionType.PreAuth, Amount_Value, p => p.ProcessPreAuthByRef(Amount_Value, PrevTransField(m_prevTransPaylogID.Value, "transaction_id"), PrevTransField(m_prevTransPaylogID.Value, "card_token")), m_prevTransPaylogID)
            : Process(eCardTransactionType.PreAuth, Amount_Value, p => p.ProcessPreAuth(Amount_Value), null);

        /// <summary>
        /// A refund always goes by reference to m_refundPaylogID, never to typed card details.
        /// </summary>
        private bool ProcessRefund() =>
            Process(eCardTransactionType.Refund, Amount_Value, p => p.ProcessRefund(Amount_Value, PrevTransField(m_refundPaylogID, "transaction_id"), PrevTransField(m_refundPaylogID, "card_token")), m_refundPaylogID);

        /// <summary>
        /// Collects part or all of the selected pre-auth. The amount must satisfy 0 &lt; amount
        /// &lt;= the pre-auth's amount: of a 50.00 pre-auth, 30.00 passes while 0 or 60.00 is
        /// refused. The successful row references the pre-auth, which removes it from the open
        /// list.
        /// </summary>
        private bool ProcessCollectPreAuth()
        {
            long paylog = SelectedPreAuthTrans;
            decimal amount = edPreAuthAmount.Value;
            if (amount <= 0 || amount > SelectedPreAuthMaxAmount)
            {
                XtraMessageBox.Show("The amount to collect must be more than 0 and at most " + SelectedPreAuthMaxAmount.ToString("0.00") + ".", "Card Terminal", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return Process(eCardTransactionType.CollectPreAuth, amount,
                p => p.ProcessCapturePreAuthByRef(amount, PrevTransField(paylog, "transaction_id"), PrevTransField(paylog, "card_token")), paylog);
        }

        /// <summary>
        /// The last four digits come from the stored row or from the typed digits, or the whole
        /// number if it has fewer than four. For example: "Sale of 12.50 to the card ending 1234.
        /// Continue?"
        /// </summary>
        private string GetConfirmMsg(string TransType, decimal aAmount) =>
            String.Format("{0} of {1:0.00} to the card ending {2}. Continue?", TransType, aAmount,
                m_prevTransPaylogID.HasValue ? PrevTransField(m_prevTransPaylogID.Value, "card_last4") : CardNumber_Value.Length >= 4 ? CardNumber_Value.Substring(CardNumber_Value.Length - 4) : CardNumber_Value);

        /// <summary>
        /// Inserts one paylog row and gets its id back through "returning id". The expiry is taken
        /// from the request, so it is the typed expiry, or 0 when the expiry did not parse. Clinic,
        /// person and pay ids are the caller's values.
        /// </summary>
        private void LogTransactionToDB(eCardTransactionType TransType, decimal Amount, cPaydoo_v1 paydoo, long? RefPrevPaylogID)
        {
            string last4 = RefPrevPaylogID.HasValue ? PrevTransField(RefPrevPaylogID.Value, "card_last4")
                : CardNumber_Value.Length >= 4 ? CardNumber_Value.Substring(CardNumber_Value.Length - 4) : CardNumber_Value;
            PaylogID = Convert.ToInt64(SQL.Scalar(
                "insert into paylog (provider, trans_type, amount, clinic_id, per_id, pay_id, success, status_msg, auth_code, card_type, card_last4, " +
                "card_expiry_month, card_expiry_year, card_token, transaction_id, ref_paylog_id) values ('Paydoo', {0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}, {13}, {14}) returning id",
                CommandFlags.Parameters, TransType.ToString(), Amount, m_fixedClinicId, m_perID, m_payID, m_lastResult.TransactionSuccess,
                m_lastResult.APISuccess ? m_lastResult.StatusMsg : m_lastResult.ErrorMsg, m_lastResult.AuthCode, m_lastResult.CardType, last4,
                paydoo.CardExpiryMonth, paydoo.CardExpiryYear, m_lastResult.CardTokenID, m_lastResult.TransactionID, RefPrevPaylogID));
        }

        /// <summary>
        /// Checks that the amount is above 0 and within MaxAmount. With a maximum of 40.00,
        /// entering 45.00 shows "Please enter an amount of at most 40.00." A refund or a stored
        /// card needs no typed card details. Collections do not pass through here.
        /// </summary>
        private bool ValidateControls()
        {
            if (Amount_Value <= 0 || (m_maxAmount.HasValue && Amount_Value > m_maxAmount.Value))
            {
                XtraMessageBox.Show("Please enter an amount" + (m_maxAmount.HasValue ? " of at most " + m_maxAmount.Value.ToString("0.00") : "") + ".", "Card Terminal", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                edAmount.Focus();
                return false;
            }
            if (m_isRefund || m_prevTransPaylogID.HasValue)
                return true;
            if (!GetPaydoo().CheckCardDetailsSpecified())
            {
                XtraMessageBox.Show("Please enter the cardholder's name, the card number, its expiry date (MM/YY) and the CVC.", "Card Terminal", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }
        #endregion Process Paydoo

        #region Process Helpers

        /// <summary>
        /// The colour is silver when Success is null, green when true, and red when false.
        /// </summary>
        private void SetDigitialDisplay(string Value, bool Centred = false, bool? Success = null)
        {
            gaugeControl1.Text = Value;
            gaugeControl1.ForeColor = (Success == null ? m_silverBrush : Success.Value ? m_greenBrush : m_redBrush).Color;
        }

        /// <summary>
        /// Echoes the field being entered or edited onto the display. Other senders, such as the
        /// person lookup, leave the display unchanged.
        /// </summary>
        private void UpdateDigitalDisplayFromCtrl(object sender)
        {
            if (ReferenceEquals(sender, edCardNum))
                SetDigitialDisplay(edCardNum.Text.Trim());
            else if (ReferenceEquals(sender, edCardholderName))
                SetDigitialDisplay(edCardholderName.Text.Trim());
            else if (ReferenceEquals(sender, edExpiryDate))
                SetDigitialDisplay(edExpiryDate.Text.Trim());
            else if (ReferenceEquals(sender, edCVC))
                SetDigitialDisplay(edCVC.Text.Trim());
            else if (ReferenceEquals(sender, edAmount))
                SetDigitialDisplay(edAmount.Value.ToString("0.00"));
        }

        private void ResetTerminal()
        {
            // The neutral display shows whether the terminal is in refund or entry mode.
            SetDigitialDisplay(m_isRefund ? "REFUND" : "ENTRY", true);
        }

        private void LogToTerminal(string Msg)
        {
            // Appends a line stamped with the time of day to the read-only memo that the terminal
            // log panel shows.
            memo1.AppendText(DateTime.Now.ToString("HH:mm:ss") + " " + Msg + Environment.NewLine);
        }

        #endregion Process Helpers

        #region Pre-Auth
        // The pre-auth ticked (rbPreAuth1 or rbPreAuth2), its paylog id in Tag.
        private long SelectedPreAuthTrans
        {
            // rbPreAuth1 is used unless rbPreAuth2 is ticked. Tag holds the paylog id set by
            // ReadPreAuthTransactions.
            get => Convert.ToInt64((rbPreAuth2.Checked ? rbPreAuth2 : rbPreAuth1).Tag);
        }

        private decimal SelectedPreAuthMaxAmount
        {
            // The collectable maximum is the pre-auth's own amount, read from paylog on each
            // access.
            get => Convert.ToDecimal(SQL.Scalar("select amount from paylog where id = {0}", CommandFlags.Parameters, SelectedPreAuthTrans));
        }

        private void ResetPreAuthControls()
        {
            // Because the handler is suppressed here, the amount stays 0 even though rbPreAuth1 is
            // ticked. A collection needs the amount to be entered or the box to be ticked again.
            m_ignoreControls = true;
            rbPreAuth1.Checked = true;
            rbPreAuth2.Checked = false;
            edPreAuthAmount.Value = 0;
            m_ignoreControls = false;
        }

        /// <summary>
        /// The person's last two approved pre-auths not yet collected (or removed) are offered for
        /// collection.
        /// </summary>
        private void ReadPreAuthTransactions()
        {
            // Open means an approved pre-auth that has not been removed and has no approved
            // collection referencing it. Only the newest two are read, to match the two check
            // boxes. With no person the table is empty.
            DataTable tbl = m_perID.HasValue ? SQL.Table("select p.id, p.amount, p.created from paylog p where p.per_id = {0} and p.trans_type = 'PreAuth' and p.success " +
                "and not p.removed and not exists (select 1 from paylog c where c.ref_paylog_id = p.id and c.trans_type = 'CollectPreAuth' and c.success) " +
                "order by p.created desc limit 2", CommandFlags.Parameters, m_perID) : new DataTable();
            m_hasPreAuths = tbl.Rows.Count > 0;
            CheckEdit[] boxes = { rbPreAuth1, rbPreAuth2 };
            for (int i = 0; i < boxes.Length; i++)
            {
                // Boxes without a row are hidden; with one open pre-auth, only rbPreAuth1 shows.
                boxes[i].Visible = i < tbl.Rows.Count;
                if (i < tbl.Rows.Count)
                {
                    boxes[i].Tag = tbl.Rows[i]["id"];
                    boxes[i].Text = String.Format("{0:0.00} on {1:d}", tbl.Rows[i]["amount"], tbl.Rows[i]["created"]);
                }
            }
            ResetPreAuthControls();
            UpdateControls();
        }

        /// <summary>
        /// Makes the two check edits behave as a radio pair: ticking one unticks the other under
        /// m_ignoreControls and fills in the full pre-auth amount. Unticking does nothing.
        /// </summary>
        private void cePreAuthTrans_CheckedChanged(object sender, EventArgs e)
        {
            if (m_ignoreControls || !((CheckEdit)sender).Checked)
                return;
            m_ignoreControls = true;
            (sender == rbPreAuth1 ? rbPreAuth2 : rbPreAuth1).Checked = false;
            m_ignoreControls = false;
            edPreAuthAmount.Value = SelectedPreAuthMaxAmount;
        }

        private void lbRemovePreAuth_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Either Remove link marks the pre-auth selected in the check boxes as removed, which
            // drops it from the open list on the re-read.
            SQL.Execute("update paylog set removed = true where id = {0}", CommandFlags.Parameters, SelectedPreAuthTrans);
            ReadPreAuthTransactions();
        }

        private void btCollectPreAuth_Click(object sender, EventArgs e)
        {
            // After a successful collection, re-reading makes the collected pre-auth disappear
            // from the list.
            if (ProcessCollectPreAuth())
                ReadPreAuthTransactions();
        }
        /// <summary>
        /// Stored cards are successful rows with a non-empty card token. With FilterOutExpired, a
        /// card is usable until the first day of the month after its expiry month; expiry month 3
        /// of year Y lasts until 1 April of Y. Rows are returned newest first.
        /// </summary>
        private DataTable GetPreviousPaydooTransactions(long PerID, bool FilterOutExpired) => SQL.Table(
            "select id, created, card_type, card_last4 from paylog where provider = 'Paydoo' and per_id = {0} and success and card_token <> '' " +
            "and ({1} = false or make_date(card_expiry_year, card_expiry_month, 1) + interval '1 month' > now()) order by created desc",
            CommandFlags.Parameters, PerID, FilterOutExpired);
        #endregion Pre-Auth

        #region Control EnterEvents / EditChanged

        private void rbOneOff_CheckedChanged(object sender, EventArgs e)
        {
            // Choosing one-off clears the person by passing null, which also clears the stored
            // cards and pre-auths.
            if (rbOneOff.Checked)
                edPer_OnPerChanged(sender, null);
        }

        private void rbPer_CheckedChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }

        /// <summary>
        /// A new person drops any chosen stored card, since it belongs to the previous person,
        /// re-enables the card panel, and re-reads that person's cards and pre-auths.
        /// </summary>
        private void edPer_OnPerChanged(object sender, long? per_id)
        {
            m_perID = per_id;
            m_prevTransPaylogID = null;
            pnlUsingPrevTrans.Visible = false;
            pnlCard.Enabled = true;
            ReadPrevTransactions();
            ReadPreAuthTransactions();
        }

        private void OnControlEnter(object sender, EventArgs e)
        {
            UpdateDigitalDisplayFromCtrl(sender);
        }

        private void ed_EditValueChanged(object sender, EventArgs e)
        {
            UpdateDigitalDisplayFromCtrl(sender);
            // The lookup's text is parsed to a nullable person id.
            if (ReferenceEquals(sender, edPer))
                edPer_OnPerChanged(sender, cDBFuncs.ToNullableLong(edPer.Text));
            UpdateControls();
        }

        #endregion Control EnterEvents / EditChanged

        #region Panel_Button Clicks

        // Returns null for no match
        private long? GetPayMethodFromCardBrand(string CardBrand) => edCardBrand.Items.IndexOf(CardBrand ?? "") >= 0 ? edCardBrand.Items.IndexOf(CardBrand) + 1 : (long?)null;

        private void btProcess_Click(object sender, EventArgs e)
        {
            if (!ValidateControls())
                return;
            // On approval the button is disabled so the same charge cannot be sent twice; after a
            // decline it stays enabled for a retry.
            if (m_isRefund ? ProcessRefund() : ProcessSale())
                btProcess.Enabled = false;
        }

        private void btPreAuth_Click(object sender, EventArgs e)
        {
            // Validation runs first, and a successful pre-auth is re-read so that it appears in
            // the collection panel.
            if (ValidateControls() && ProcessPreAuth())
                ReadPreAuthTransactions();
        }

        private void lbTerminalLog_Click(object sender, EventArgs e)
        {
            ShowTerminal(!pnlLog.Visible);
        }

        /// <summary>
        /// pnlMain's height is recomputed from its visible child panels, then the form's height
        /// from that; showing pnlLog adds its 150 pixels.
        /// </summary>
        private void ShowTerminal(bool MakeVisible)
        {
            pnlLog.Visible = MakeVisible;
            pnlMain.Height = pnlMain.Controls.Cast<Control>().Where(c => c.Visible).Sum(c => c.Height);
            UpdateFormHeight();
        }

        private void lbSetupAccount_Click(object sender, EventArgs e)
        {
            // After the message the options are read again, so the terminal appears once they are
            // set.
            XtraMessageBox.Show("Set the Paydoo account in the options PaydooMerchantID, PaydooUsername and PaydooPassword.", "Card Terminal", MessageBoxButtons.OK, MessageBoxIcon.Information);
            CheckPaydooConfig();
        }

        private void lbTransactionLog_Click(object sender, EventArgs e)
        {
            // Shows the last 20 rows by id, newest first, one line each, with the fields joined by
            // two spaces.
            DataTable tbl = SQL.Table("select created, trans_type, amount, success, status_msg, card_last4 from paylog where provider = 'Paydoo' order by id desc limit 20");
            LogToTerminal(String.Join(Environment.NewLine, tbl.Rows.Cast<DataRow>().Select(r => String.Join("  ", r.ItemArray))));
            ShowTerminal(true);
        }

        private void lbPrevTrans_Click(object sender, EventArgs e)
        {
            // Opens the stored-card menu just below the link.
            cmsPrevTrans.Show(lbPrevTrans, new System.Drawing.Point(0, lbPrevTrans.Height));
        }

        /// <summary>
        /// Returns to the typed card: clears the stored reference and re-enables the card panel.
        /// </summary>
        private void lbUseNewCard_Click(object sender, EventArgs e)
        {
            m_prevTransPaylogID = null;
            pnlUsingPrevTrans.Visible = false;
            pnlCard.Enabled = true;
            UpdateControls();
        }

        #endregion Panel_Button Clicks

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout in code. Card rows place the caption at y = 13 + row*26 and the editor
        /// at y = 10 + row*26, so the Amount row (row 12) sits at y 322. The pnlCard height of 40 +
        /// 14*26 fits those 13 rows plus the receipt row. Top-docked panels are added bottom-first,
        /// so pnlCustomer ends up at the top.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gaugeControl1 = new DevExpress.XtraGauges.Win.GaugeControl();
            this.digitalGauge1 = new DevExpress.XtraGauges.Win.Gauges.Digital.DigitalGauge();
            this.digitalBackgroundLayerComponent1 = new DevExpress.XtraGauges.Win.Gauges.Digital.DigitalBackgroundLayerComponent();
            this.dxValidationProvider1 = new DXValidationProvider(this.components);
            this.myHelpTip1 = new MyHelpTip();
            this.cmsPrevTrans = new ContextMenuStrip(this.components);
            this.pnlMain = new Panel();
            this.pnlSetup = new Panel();
            this.panel3 = new Panel();
            this.imgInfo = new PictureBox();
            this.label16 = new LabelControl();
            this.lbSetupAccount = new DraraTix.HyperlinkLabel();
            this.lbSetupAccount2 = new DraraTix.HyperlinkLabel();
            this.pnlCustomer = new Panel();
            this.label17 = new LabelControl();
            this.lbClinic = new LabelControl();
            this.label21 = new LabelControl();
            this.rbOneOff = new CheckEdit();
            this.rbPer = new CheckEdit();
            this.edPer = new MyPerLookupEdit();
            this.pnlDigitalDisplay = new Panel();
            this.pnlCard = new Panel();
            this.label1 = new LabelControl();
            this.edCardholderName = new TextEdit();
            this.labelControl3 = new LabelControl();
            this.edCardNum = new TextEdit();
            this.label4 = new LabelControl();
            this.edExpiryDate = new TextEdit();
            this.label5 = new LabelControl();
            this.edCVC = new TextEdit();
            this.label18 = new LabelControl();
            this.edCardBrand = new ComboBoxEdit();
            this.label7 = new LabelControl();
            this.edAddress1 = new TextEdit();
            this.label8 = new LabelControl();
            this.edAddress2 = new TextEdit();
            this.label9 = new LabelControl();
            this.edAddress3 = new TextEdit();
            this.label11 = new LabelControl();
            this.edTownCity = new TextEdit();
            this.label13 = new LabelControl();
            this.edCounty = new TextEdit();
            this.label15 = new LabelControl();
            this.edPostcode = new ButtonEdit();
            this.label10 = new LabelControl();
            this.edCountry = new TextEdit();
            this.label12 = new LabelControl();
            this.label14 = new LabelControl();
            this.edAmount = new CalcEdit();
            this.labelControl1 = new LabelControl();
            this.label19 = new LabelControl();
            this.cbEmailReceipt = new CheckEdit();
            this.lbPrevTrans = new DraraTix.HyperlinkLabel();
            this.pnlUsingPrevTrans = new Panel();
            this.label3 = new LabelControl();
            this.lbPrevCard = new LabelControl();
            this.lbUseNewCard = new DraraTix.HyperlinkLabel();
            this.pnlPreAuth = new ZenleVo.BorderedPanel();
            this.label22 = new LabelControl();
            this.rbPreAuth1 = new CheckEdit();
            this.rbPreAuth2 = new CheckEdit();
            this.linkLabel1 = new LinkLabel();
            this.linkLabel2 = new LinkLabel();
            this.label23 = new LabelControl();
            this.edPreAuthAmount = new CalcEdit();
            this.btCollectPreAuth = new SimpleButton();
            this.pnlButtons = new Panel();
            this.btProcess = new SimpleButton();
            this.btPreAuth = new SimpleButton();
            this.btCancel = new SimpleButton();
            this.panel1 = new Panel();
            this.panel2 = new Panel();
            this.lbTerminalLog = new DraraTix.HyperlinkLabel();
            this.lbTransactionLog = new DraraTix.HyperlinkLabel();
            this.pnlLog = new Panel();
            this.memo1 = new MemoEdit();
            this.SuspendLayout();
            // 
            // labels and editors of the card panel: a caption at x 10, its editor at x 120, one row each 26 pixels
            // 
            int row = 0;
            foreach (var pair in new Control[][] {
                new Control[] { label1, edCardholderName }, new Control[] { labelControl3, edCardNum }, new Control[] { label4, edExpiryDate },
                new Control[] { label5, edCVC }, new Control[] { label18, edCardBrand }, new Control[] { label7, edAddress1 },
                new Control[] { label8, edAddress2 }, new Control[] { label9, edAddress3 }, new Control[] { label11, edTownCity },
                new Control[] { label13, edCounty }, new Control[] { label15, edPostcode }, new Control[] { label10, edCountry },
                new Control[] { label14, edAmount } })
            {
                pair[0].Location = new System.Drawing.Point(10, 13 + row * 26);
                pair[1].Location = new System.Drawing.Point(120, 10 + row * 26);
                pair[1].Size = new System.Drawing.Size(pair[1] == edCardholderName || pair[1] == edCardNum || pair[1] == edAddress1 ? 300 : 180, 20);
                this.pnlCard.Controls.AddRange(pair);
                row++;
            }
            this.label1.Text = "Cardholder:";
            this.labelControl3.Text = "Card Number:";
            this.label4.Text = "Expiry (MM/YY):";
            this.label5.Text = "CVC:";
            this.label18.Text = "Card Type:";
            this.label7.Text = "Address:";
            this.label8.Text = "";
            this.label9.Text = "";
            this.label11.Text = "Town / City:";
            this.label13.Text = "County:";
            this.label15.Text = "Postcode:";
            this.label10.Text = "Country:";
            this.label14.Text = "Amount:";
            this.edCardNum.Name = "edCardNum";
            this.edExpiryDate.Name = "edExpiryDate";
            this.edCVC.Name = "edCVC";
            this.edCVC.Properties.UseSystemPasswordChar = true;
            this.edCardBrand.Items.AddRange(new object[] { "visa", "mastercard", "amex", "maestro" });
            this.edAmount.Name = "edAmount";
            this.labelControl1.Location = new System.Drawing.Point(305, 13 + 12 * 26);
            this.labelControl1.Text = "GBP";
            this.label12.Visible = false;
            this.label19.Visible = false;
            this.cbEmailReceipt.Location = new System.Drawing.Point(120, 10 + 13 * 26);
            this.cbEmailReceipt.Size = new System.Drawing.Size(180, 20);
            this.cbEmailReceipt.Text = "E-mail a receipt";
            this.lbPrevTrans.Location = new System.Drawing.Point(310, 13 + 13 * 26);
            this.lbPrevTrans.Text = "Use a previous card";
            this.lbPrevTrans.Visible = false;
            this.lbPrevTrans.Click += new EventHandler(this.lbPrevTrans_Click);
            this.pnlCard.Controls.AddRange(new Control[] { labelControl1, label12, label19, cbEmailReceipt, lbPrevTrans });
            this.pnlCard.Dock = DockStyle.Top;
            this.pnlCard.Height = 40 + 14 * 26;
            this.pnlCard.Name = "pnlCard";
            foreach (TextEdit ed in new TextEdit[] { edCardholderName, edCardNum, edExpiryDate, edCVC, edAmount })
            {
                ed.Enter += new EventHandler(this.OnControlEnter);
                ed.EditValueChanged += new EventHandler(this.ed_EditValueChanged);
            }
            // 
            // pnlUsingPrevTrans
            // 
            this.label3.Location = new System.Drawing.Point(10, 8);
            this.label3.Text = "Using the card:";
            this.lbPrevCard.Location = new System.Drawing.Point(120, 8);
            this.lbPrevCard.AutoSize = true;
            this.lbUseNewCard.Location = new System.Drawing.Point(340, 8);
            this.lbUseNewCard.Text = "Use a new card";
            this.lbUseNewCard.Click += new EventHandler(this.lbUseNewCard_Click);
            this.pnlUsingPrevTrans.Controls.AddRange(new Control[] { label3, lbPrevCard, lbUseNewCard });
            this.pnlUsingPrevTrans.Dock = DockStyle.Top;
            this.pnlUsingPrevTrans.Height = 30;
            this.pnlUsingPrevTrans.Visible = false;
            // 
            // pnlSetup
            // 
            this.imgInfo.Size = new System.Drawing.Size(22, 22);
            this.panel3.Controls.Add(this.imgInfo);
            this.panel3.Dock = DockStyle.Left;
            this.panel3.Width = 30;
            this.label16.Location = new System.Drawing.Point(36, 10);
            this.label16.Text = "No Paydoo account has been set up.";
            this.lbSetupAccount.Location = new System.Drawing.Point(36, 32);
            this.lbSetupAccount.Text = "Set up account";
            this.lbSetupAccount.Click += new EventHandler(this.lbSetupAccount_Click);
            this.lbSetupAccount2.Location = new System.Drawing.Point(200, 32);
            this.lbSetupAccount2.Text = "Check again";
            this.lbSetupAccount2.Click += new EventHandler(this.lbSetupAccount_Click);
            this.pnlSetup.Controls.AddRange(new Control[] { panel3, label16, lbSetupAccount, lbSetupAccount2 });
            this.pnlSetup.Dock = DockStyle.Top;
            this.pnlSetup.Height = 60;
            this.pnlSetup.Name = "pnlSetup";
            // 
            // pnlCustomer
            // 
            this.label17.Location = new System.Drawing.Point(10, 10);
            this.label17.Text = "Clinic:";
            this.lbClinic.Location = new System.Drawing.Point(120, 10);
            this.lbClinic.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(10, 36);
            this.label21.Text = "Customer:";
            this.rbOneOff.Location = new System.Drawing.Point(120, 34);
            this.rbOneOff.Size = new System.Drawing.Size(80, 20);
            this.rbOneOff.Text = "One-off";
            this.rbOneOff.CheckedChanged += new EventHandler(this.rbOneOff_CheckedChanged);
            this.rbPer.Location = new System.Drawing.Point(200, 34);
            this.rbPer.Size = new System.Drawing.Size(70, 20);
            this.rbPer.Text = "Patient";
            this.rbPer.CheckedChanged += new EventHandler(this.rbPer_CheckedChanged);
            this.edPer.Location = new System.Drawing.Point(270, 33);
            this.edPer.Size = new System.Drawing.Size(150, 20);
            this.edPer.EditValueChanged += new EventHandler(this.ed_EditValueChanged);
            this.pnlCustomer.Controls.AddRange(new Control[] { label17, lbClinic, label21, rbOneOff, rbPer, edPer });
            this.pnlCustomer.Dock = DockStyle.Top;
            this.pnlCustomer.Height = 62;
            // 
            // pnlDigitalDisplay
            // 
            this.gaugeControl1.Dock = DockStyle.Fill;
            this.gaugeControl1.Name = "gaugeControl1";
            this.pnlDigitalDisplay.Controls.Add(this.gaugeControl1);
            this.pnlDigitalDisplay.Dock = DockStyle.Top;
            this.pnlDigitalDisplay.Height = 50;
            this.pnlDigitalDisplay.Padding = new Padding(10, 4, 10, 4);
            // 
            // pnlPreAuth
            // 
            this.label22.Location = new System.Drawing.Point(10, 8);
            this.label22.Text = "Pre-auths to collect:";
            this.rbPreAuth1.Location = new System.Drawing.Point(120, 6);
            this.rbPreAuth2.Location = new System.Drawing.Point(120, 30);
            this.linkLabel1.Location = new System.Drawing.Point(330, 8);
            this.linkLabel2.Location = new System.Drawing.Point(330, 32);
            foreach (CheckEdit rb in new CheckEdit[] { rbPreAuth1, rbPreAuth2 })
            {
                rb.Size = new System.Drawing.Size(200, 20);
                rb.CheckedChanged += new EventHandler(this.cePreAuthTrans_CheckedChanged);
            }
            foreach (LinkLabel ll in new LinkLabel[] { linkLabel1, linkLabel2 })
            {
                ll.Text = "Remove";
                ll.AutoSize = true;
                ll.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lbRemovePreAuth_LinkClicked);
            }
            this.label23.Location = new System.Drawing.Point(10, 60);
            this.label23.Text = "Collect:";
            this.edPreAuthAmount.Location = new System.Drawing.Point(120, 57);
            this.edPreAuthAmount.Size = new System.Drawing.Size(100, 20);
            this.btCollectPreAuth.Location = new System.Drawing.Point(230, 55);
            this.btCollectPreAuth.Size = new System.Drawing.Size(100, 24);
            this.btCollectPreAuth.Text = "Collect";
            this.btCollectPreAuth.Click += new EventHandler(this.btCollectPreAuth_Click);
            this.pnlPreAuth.Controls.AddRange(new Control[] { label22, rbPreAuth1, rbPreAuth2, linkLabel1, linkLabel2, label23, edPreAuthAmount, btCollectPreAuth });
            this.pnlPreAuth.Dock = DockStyle.Top;
            this.pnlPreAuth.Height = 86;
            this.pnlPreAuth.Visible = false;
            // 
            // pnlButtons
            // 
            this.btProcess.Location = new System.Drawing.Point(120, 8);
            this.btProcess.Size = new System.Drawing.Size(90, 26);
            this.btProcess.Name = "btProcess";
            this.btProcess.Text = "Sale";
            this.btProcess.Click += new EventHandler(this.btProcess_Click);
            this.btPreAuth.Location = new System.Drawing.Point(215, 8);
            this.btPreAuth.Size = new System.Drawing.Size(90, 26);
            this.btPreAuth.Text = "Pre-Auth";
            this.btPreAuth.Click += new EventHandler(this.btPreAuth_Click);
            this.btCancel.Location = new System.Drawing.Point(330, 8);
            this.btCancel.Size = new System.Drawing.Size(90, 26);
            this.btCancel.Text = "Close";
            this.btCancel.DialogResult = DialogResult.Cancel;
            this.lbTerminalLog.Location = new System.Drawing.Point(10, 42);
            this.lbTerminalLog.Text = "Terminal log";
            this.lbTerminalLog.Click += new EventHandler(this.lbTerminalLog_Click);
            this.lbTransactionLog.Location = new System.Drawing.Point(120, 42);
            this.lbTransactionLog.Text = "Transaction log";
            this.lbTransactionLog.Click += new EventHandler(this.lbTransactionLog_Click);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Height = 4;
            this.panel2.Dock = DockStyle.Bottom;
            this.panel2.Height = 4;
            this.pnlButtons.Controls.AddRange(new Control[] { btProcess, btPreAuth, btCancel, lbTerminalLog, lbTransactionLog, panel1, panel2 });
            this.pnlButtons.Dock = DockStyle.Top;
            this.pnlButtons.Height = 66;
            // 
            // pnlLog
            // 
            this.memo1.Dock = DockStyle.Fill;
            this.memo1.ReadOnly = true;
            this.memo1.ScrollBars = ScrollBars.Vertical;
            this.pnlLog.Controls.Add(this.memo1);
            this.pnlLog.Dock = DockStyle.Top;
            this.pnlLog.Height = 150;
            this.pnlLog.Visible = false;
            // 
            // pnlMain: its panels from the bottom up, each docked to the top
            // 
            this.pnlMain.Controls.AddRange(new Control[] { pnlLog, pnlButtons, pnlPreAuth, pnlUsingPrevTrans, pnlCard, pnlDigitalDisplay, pnlCustomer });
            this.pnlMain.Dock = DockStyle.Top;
            this.pnlMain.Height = pnlCustomer.Height + pnlDigitalDisplay.Height + pnlCard.Height + pnlButtons.Height;
            this.pnlMain.Name = "pnlMain";
            // 
            // frmPaydooTerminal
            // 
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(440, this.pnlMain.Height);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlSetup);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmPaydooTerminal";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Card Terminal (Paydoo)";
            this.Load += new EventHandler(this.frmPaydooTerminal_Load);
            this.Shown += new EventHandler(this.frmPaydooTerminal_Shown);
            this.FormClosed += new FormClosedEventHandler(this.frmPaydooTerminal_FormClosed);
            this.ResumeLayout(false);
        }

        #region Emailing Receipts

        private void EmailReceipt(string Subject, string TransactionDesc, cPaydoo_v1 aPaydoo)
        {
        }

        #endregion Emailing Receipts

        #region IPayTerminal

        /// <summary>
        /// Read at Load to select the customer and load stored cards, so set it before showing the
        /// form.
        /// </summary>
        public long? PerID
        {
            get => m_perID;
            set => m_perID = value;
        }
        public bool FixedPerID
        {
            get => m_fixedPerID;
            set => m_fixedPerID = value;
        }
        public long? ClinicID
        {
            get => m_fixedClinicId;
            set => m_fixedClinicId = value;
        }

        public long? PayID
        {
            get => m_payID;
            set => m_payID = value;
        }

        /// <summary>
        /// Result properties have private setters; only Process sets them after an approved
        /// transaction.
        /// </summary>
        public long? PayMethodID
        {
            get => m_payMethodID;
            private set => m_payMethodID = value;
        }
        public bool TriedTransaction
        {
            get => m_triedTransaction;
            private set => m_triedTransaction = value;
        }

        public decimal AmountTaken
        {
            get => m_AmountTaken;
            private set => m_AmountTaken = value;
        }

        /// <summary>
        /// Points to the row of the last attempt, even a declined one; check AmountTaken for
        /// success.
        /// </summary>
        public long? PaylogID
        {
            get => m_paylogID;
            private set => m_paylogID = value;
        }
        public decimal? MaxAmount
        {
            get => m_maxAmount;
            set => m_maxAmount = value;
        }


        public decimal? FixedAmount
        {
            get => m_fixedAmount;
            set => m_fixedAmount = value;
        }
        public bool DisableRefund
        {
            get => m_DisableRefund;
            set => m_DisableRefund = value;
        }
        public bool RefundOnly
        {
            get => m_RefundOnly;
            set => m_RefundOnly = value;
        }

        public bool DisablePreAuth
        {
            get => m_disablePreAuth;
            set => m_disablePreAuth = value;
        }

        /// <summary>
        /// Maps to m_isRefund. Set it before Load, which labels the button from it.
        /// </summary>
        public eTerminalTransactionType PerTransType
        {
            get => m_isRefund ? eTerminalTransactionType.Refund : eTerminalTransactionType.Sale;
            set => m_isRefund = value == eTerminalTransactionType.Refund;
        }

        #endregion IPayTerminal

        #region IPayTerminalCtrls properties

        private string CardNumber_Value
        {
            // Keeps only the digits: "1234 5678-9012 3456" becomes "1234567890123456".
            get => new string(edCardNum.Text.Where(char.IsDigit).ToArray());
        }

        public int? StartMonth_Value
        {
            get;
            set;
        }
        public int? StartYear_Value
        {
            get;
            set;
        }

        // The expiry is typed MM/YY (or MM/YYYY); 0 when it isn't.
        public int ExpiryMonth_Value
        {
            // "04/27" gives 4.
            get => ExpiryPart(0);
        }

        public int ExpiryYear_Value
        {
            // Two-digit years are moved into the 2000s: "04/27" gives 2027, "04/2027" stays 2027,
            // and a 0 for an unparsed year stays 0.
            get { int y = ExpiryPart(1); return y > 0 && y < 100 ? 2000 + y : y; }
        }

        private int ExpiryPart(int i)
        {
            string[] parts = edExpiryDate.Text.Split('/');
            int v;
            // Needs exactly one slash and a number in the requested part; "0427" or "04/xx" gives
            // 0 for that part.
            return parts.Length == 2 && int.TryParse(parts[i].Trim(), out v) ? v : 0;
        }

        private string CVC_Value
        {
            get => edCVC.Text.Trim();
        }

        public decimal Amount_Value
        {
            // Used for sales, pre-auths and refunds; collections take their amount from
            // edPreAuthAmount instead.
            get => edAmount.Value;
            set => edAmount.Value = value;
        }
        public string Cardholder_Value
        {
            // The address getters trim the text; the setters write the given value as it is.
            get => edCardholderName.Text.Trim();
            set => edCardholderName.Text = value;
        }
         
        public string Address1_Value
        {
            get => edAddress1.Text.Trim();
            set => edAddress1.Text = value;
        }
        public string Address2_Value
        {
            get => edAddress2.Text.Trim();
            set => edAddress2.Text = value;
        }
        public string Address3_Value
        {
            get => edAddress3.Text.Trim();
            set => edAddress3.Text = value;
        }
        public string TownCity_Value
        {
            get => edTownCity.Text.Trim();
            set => edTownCity.Text = value;
        }
        public string County_Value
        {
            get => edCounty.Text.Trim();
            set => edCounty.Text = value;
        }
        public string Postcode_Value
        {
            get => edPostcode.Text.Trim();
            set => edPostcode.Text = value;
        }
        public string Country_Value
        {
            get => edCountry.Text.Trim();
            set => edCountry.Text = value;
        }

        public TextEdit StartDate_Editor
        {
            // This form has no start date editor, so the property returns null.
            get => null;
        }

        public TextEdit ExpiryDate_Editor
        {
            get => edExpiryDate;
        }

        public TextEdit CardNum_Editor
        {
            get => edCardNum;
        }

        public TextEdit CVC_Editor
        {
            get => edCVC;
        }
        #endregion IPayTerminalCtrls properties
    }
}

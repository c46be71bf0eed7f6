/*
 * Runs a card-payment terminal dialog for a clinic. It gathers card, billing-address and amount
 * details and sends sales, refunds, pre-authorisations and pre-auth collections through a
 * cWorldpay object. Each step is echoed on a 36-digit gauge display. Load creates and initialises
 * the gateway object; Shown then fills the previous-card menu and pre-auth option, checks the
 * clinic's gateway configuration and sizes the form, so ClinicID and any refund setup must be in
 * place before the form is shown. Each Process method validates the inputs, disables panels, keeps
 * the gateway response in m_createOrderResp and re-enables the panels in finally. Refunds and
 * pre-auth collections also write a pyworldpay_logs row through LogTransactionToDB, which reads
 * that stored response.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.Utils.Extensions;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGauges.Win;
using DevExpress.XtraGauges.Win.Base;
using DevExpress.XtraGauges.Core.Base;
using DevExpress.XtraGauges.Win.Gauges.Digital;
using Newtonsoft.Json;
using ZensaNo;
using DraraTix;
using ZenleVo;
using PSMail;
using FenleRel;
using PSTaskDialog;
using COLib;

//The three lines below have been added to resolve the MessageBox issue between v12.1 and v14.1
using MsgBox = DevExpress.XtraEditors.XtraMessageBox;
using DialogResult = System.Windows.Forms.DialogResult;
using TaskDialog = PracticeManager.cTaskDialog;


namespace ClinicOffice
{
    /// <summary>
    /// The form passes itself to the cWorldpay calls (ProcessPayment(this), ProcessRefund(this),
    /// CollectPreAuth(this, ...)). The public value properties and editor accessors below are
    /// therefore the surface those calls receive.
    /// </summary>
    public class frmWorldpayTerminal : XtraForm, IPayTerminal, IPayTerminalCtrls
    {
        /// <summary>
        /// Created in the Load handler. Every gateway-related method below dereferences it, so none
        /// of them may run before Load.
        /// </summary>
        private cWorldpay m_worldpayObj = null;
        public cWorldpay WorldpayObj { get { return m_worldpayObj; } }

        /// <summary>
        /// A null value means no customer is chosen. ValidateControls then refuses every
        /// transaction, and ReadPrevTransactions shows a single placeholder menu item.
        /// edPer_OnPerChanged writes this backing field directly when the lookup changes.
        /// </summary>
        private long? m_perID = null;
        public long? PerID
        {
            get { return m_perID; }
            set { m_perID = value; }
        }

        private bool m_fixedPerID = false;
        public bool FixedPerID
        {
            get { return m_fixedPerID; }
            set { m_fixedPerID = value; }
        }

        //Mode of opertion - an INTERNAL payment terminal requires PayID to be specified, 
        //EXTERNAL payment terminals do not (this will be recorded against the actual Payment/Deposit in the bank statement later on)
        private long? m_clinicID = null;
        /// <summary>
        /// CheckWorldpayConfig reads ClinicID.Value during Shown, so a caller must set a non-null
        /// ClinicID before showing the form.
        /// </summary>
        public long? ClinicID { get { return m_clinicID; } set { m_clinicID = value; } }

        private long? m_PayID = null;
        /// <summary>
        /// LogTransactionToDB writes this into paylog_id, or -1 when null. It also chooses
        /// paylog_departed_datefinish: today when set, a fixed early DateTime literal when null.
        /// </summary>
        public long? PayID { get { return m_PayID; } set { m_PayID = value; } }

        private long? m_PayMethodID = null;
        /// <summary>
        /// Filled by LogTransactionToDB from the card type the gateway returns. It stays null for
        /// card types that GetPayMethodFromCardType does not recognise.
        /// </summary>
        public long? PayMethodID { get { return m_PayMethodID; } private set { m_PayMethodID = value; } }

        private long? m_reusePaylogID = null;

        private bool m_TriedTransaction = false;
        public bool TriedTransaction { get { return m_TriedTransaction; } private set { m_TriedTransaction = value; } }

        private decimal m_AmountTaken = 0;
        /// <summary>
        /// Stays 0 unless a gateway call reports ProcessedOk. A failed or declined attempt leaves
        /// any earlier value in place.
        /// </summary>
        public decimal AmountTaken { get { return m_AmountTaken; } private set { m_AmountTaken = value; } }

        private long? m_PaylogID = null;
        /// <summary>
        /// Holds the identity returned by inserting into pyworldpay_logs. While it is null
        /// LogTransactionToDB inserts a new row; once it is set, later logs update that row.
        /// ResetTerminal and the error branch of LogTransactionToDB clear it.
        /// </summary>
        public long? PaylogID { get { return m_PaylogID; } private set { m_PaylogID = value; } }

        //Limit transaction amount for security reasons (prevent terminal being used maliciously)
        //Just set it to the existing refund amount values and it will always be LESS, we cannot use a greater value for refund route
        private decimal? m_MaxAmount = null;
        /// <summary>
        /// When set, ValidateControls accepts amounts up to 1.25 times this value and rejects a
        /// zero amount. For example, MaxAmount 80 allows 100.00 but rejects 100.01. A null value
        /// skips the check.
        /// </summary>
        public decimal? MaxAmount { get { return m_MaxAmount; } set { m_MaxAmount = value; } }

        //Fixes an amount that the transaction is expected to be in for,
        //This relieves the user from having to enter the amount separately - they have just been told what the amount is to be by the receptionist/deskperson
        private decimal? m_fixedAmount = null;
        public decimal? FixedAmount
        {
            get { return m_fixedAmount; }
            // Setting a value shows it centred on the gauge in en-GB currency form, e.g. 25
            // becomes "£25.00". Setting null leaves the display unchanged. The amount editor is
            // only seeded from this value later, in edPer_OnPerChanged.
            set
            {
                m_fixedAmount = value;
                if (value != null)
                    SetDigitialDisplay(value.Value.ToString("C2", CultureInfo.CreateSpecificCulture("en-GB")), true);
            }
        }

        //Disables transactions being refunded via the terminal
        private bool m_disableRefund = true;
        public bool DisableRefund { get { return m_disableRefund; } set { m_disableRefund = value; } }

        private bool m_refundOnly = true;
        public bool RefundOnly { get { return m_refundOnly; } set { m_refundOnly = value; } }

        //Disables transactions being pre-authorised via the terminal
        private bool m_disablePreAuth = false;
        /// <summary>
        /// Chooses which pytran PREAUTH rows are listed: true lists collected rows
        /// (tran_iscollected=1), false lists uncollected ones. ProcessPreAuth sets it false before
        /// the gateway call and true in its finally block.
        /// </summary>
        public bool DisablePreAuth { get { return m_disablePreAuth; } set { m_disablePreAuth = value; } }


        //Normally this window lets you switch between transaction types, however if you need to specify the window to REFUND only, then simply set the transaction type to Sale and specify a FIXED CURRENT TRANSACTION ID.
        //By doing this it will process the refund normally
        //3.0.8.1
        private eTerminalTransactionType m_perTransType = eTerminalTransactionType.Unspecified;
        /// <summary>
        /// btProcess_Click treats Refund as a request to refund. ValidateControls uses Sale to
        /// demand a selected previous card when the previous-card option is active.
        /// </summary>
        public eTerminalTransactionType PerTransType { get { return m_perTransType; } set { m_perTransType = value; } }

        //3.0.8 - Paylog ID of the previous transaction this transaction is refunding
        //If specified then we lock down the form so that the user cannot change the transaction type
        //and the value of the transaction is locked and cannot be changed or altered which can be or is a risk
        long m_refundPaylogID = 0;

        /// <summary>
        /// Set by SetupAsRefund or by a Refund PerTransType. Nothing in this form sets it back to
        /// false, so every later Process click on the same form takes the refund route.
        /// LogTransactionToDB uses it to record per_id 0.
        /// </summary>
        bool m_isRefund = false;

        //Flags whether the current active user has a working worldpay gateway connection
        private bool m_worldpayConfigured = false;


        /// <summary>
        /// The three brushes colour the gauge digits. SetDigitialDisplay uses silver when no
        /// success flag is given, green when it is true and red when it is false.
        /// </summary>
        private DevExpress.XtraGauges.Core.Drawing.SolidBrushObject m_silverBrush = new DevExpress.XtraGauges.Core.Drawing.SolidBrushObject();
        private DevExpress.XtraGauges.Core.Drawing.SolidBrushObject m_greenBrush = new DevExpress.XtraGauges.Core.Drawing.SolidBrushObject();
        private DevExpress.XtraGauges.Core.Drawing.SolidBrushObject m_redBrush = new DevExpress.XtraGauges.Core.Drawing.SolidBrushObject();

        /// <summary>
        /// The most recent gateway response. LogTransactionToDB and EmailReceipt dereference it, so
        /// they must only run after a Process method has assigned it.
        /// </summary>
        private cWorldpay.CreateOrderResp m_createOrderResp = null;

        bool m_hasPreAuths = false;

        //Stops the digital display being updated while the controls are being filled in
        private bool m_ignoreControls = true;


        /// <summary>
        /// Spaces are removed, so "1234 5678" is returned as "12345678". A null edit value becomes
        /// an empty string through Convert.ToString.
        /// </summary>
        private string CardNumber_Value
        {
            get { return Convert.ToString(edCardNum.EditValue).Replace(" ", ""); }
        }

        /// <summary>
        /// Slashes are removed and exactly four characters are required. The first two give the
        /// month: "12/34" becomes "1234" and yields 12, while "1/34" becomes "134" (three
        /// characters) and yields null.
        /// </summary>
        public int? StartMonth_Value
        {
            get
            {
                string date = Convert.ToString(edStartDate.EditValue).Replace("/", "").Trim();
                int month;
                if (date.Length == 4 && int.TryParse(date.Substring(0, 2), out month))
                    return month;
                return null;
            }
        }

        /// <summary>
        /// Takes the last two characters of the same four-character form as a two-digit year, so
        /// "12/34" yields 34. Any other length yields null.
        /// </summary>
        public int? StartYear_Value
        {
            get
            {
                string date = Convert.ToString(edStartDate.EditValue).Replace("/", "").Trim();
                int year;
                if (date.Length == 4 && int.TryParse(date.Substring(2, 2), out year))
                    return year;
                return null;
            }
        }

        /// <summary>
        /// Same parsing as the start month, but an unusable value gives 0 instead of null.
        /// </summary>
        public int ExpiryMonth_Value
        {
            get
            {
                string date = Convert.ToString(edExpiryDate.EditValue).Replace("/", "").Trim();
                int month;
                if (date.Length == 4 && int.TryParse(date.Substring(0, 2), out month))
                    return month;
                return 0;
            }
        }

        /// <summary>
        /// Two-digit year from the last two of four characters, or 0 when the text is not exactly
        /// four characters after removing slashes.
        /// </summary>
        public int ExpiryYear_Value
        {
            get
            {
                string date = Convert.ToString(edExpiryDate.EditValue).Replace("/", "").Trim();
                int year;
                if (date.Length == 4 && int.TryParse(date.Substring(2, 2), out year))
                    return year;
                return 0;
            }
        }

        /// <summary>
        /// Null when the box is blank or not a valid short. LogTransactionToDB stores -1 in that
        /// case.
        /// </summary>
        private short? IssueNum_Value
        {
            get
            {
                short issueNum;
                if (short.TryParse(Convert.ToString(edIssueNum.EditValue).Trim(), out issueNum))
                    return issueNum;
                return null;
            }
        }

        /// <summary>
        /// Trimmed CVC text, or an empty string when the editor holds null.
        /// </summary>
        private string CVC_Value
        {
            get { return Convert.ToString(edCVC.EditValue).Trim(); }
        }

        /// <summary>
        /// Reads and writes the CalcEdit numeric value directly, so it is a decimal and never null.
        /// </summary>
        public decimal Amount_Value
        {
            get { return edAmount.Value; }
            set { edAmount.Value = value; }
        }

        public string Cardholder_Value
        {
            get { return Convert.ToString(edCardholderName.EditValue); }
            set { edCardholderName.EditValue = value; }
        }

        public string Address1_Value
        {
            get { return Convert.ToString(edAddress1.EditValue); }
            set { edAddress1.EditValue = value; }
        }

        public string Address2_Value
        {
            get { return Convert.ToString(edAddress2.EditValue); }
            set { edAddress2.EditValue = value; }
        }

        public string Address3_Value
        {
            get { return Convert.ToString(edAddress3.EditValue); }
            set { edAddress3.EditValue = value; }
        }

        public string TownCity_Value
        {
            get { return Convert.ToString(edTownCity.EditValue); }
            set { edTownCity.EditValue = value; }
        }

        public string County_Value
        {
            get { return Convert.ToString(edCounty.EditValue); }
            set { edCounty.EditValue = value; }
        }

        public string Postcode_Value
        {
            get { return Convert.ToString(edPostcode.EditValue); }
            set { edPostcode.EditValue = value; }
        }

        public string CountryCode_Value
        {
            get { return Convert.ToString(edCountry.EditValue); }
            set { edCountry.EditValue = value; }
        }

        /// <summary>
        /// These editors are exposed so the gateway calls, which receive the form, can reach the
        /// raw controls.
        /// </summary>
        public TextEdit StartDate_Editor { get { return edStartDate; } }
        public TextEdit ExpiryDate_Editor { get { return edExpiryDate; } }
        public TextEdit CardNum_Editor { get { return edCardNum; } }
        public TextEdit CVC_Editor { get { return edCVC; } }


        /// <summary>
        /// InitializeComponent must run first because the brushes and controls it creates are used
        /// from Load onwards.
        /// </summary>
        public frmWorldpayTerminal()
        {
            InitializeComponent();

            m_silverBrush.Color = Color.LightSlateGray;
            
            // Green is used for approved results and red for failures when a success flag is
            // passed to SetDigitialDisplay.
            m_greenBrush.Color = Color.FromArgb(0, 184, 0);
            m_redBrush.Color = Color.Red;
        }

        /// <summary>
        /// Creates the gateway object before Shown runs, because Shown's helpers call into it.
        /// </summary>
        private void frmWorldpayTerminal_Load(object sender, EventArgs e)
        {
            m_worldpayObj = new cWorldpay();

            try
            {
                // Init runs before the connection check, which needs an initialised object.
                m_worldpayObj.Init();        //Dont store api, since the api is accessed via the WorldpayObj if we need it           

                // A failed connection check closes the form at once. Any exception thrown by Init
                // or by the check is caught by the empty handler below, and the form stays open.
                if (m_worldpayObj.CheckPaymentConnection(this) == false)
                    this.Close();
            }
            catch (Exception ex)
            { }
        }

        /// <summary>
        /// Runs after Load once the form is visible, so callers have had the chance to set PerID,
        /// ClinicID, FixedAmount or refund details.
        /// </summary>
        private void frmWorldpayTerminal_Shown(object sender, EventArgs e)
        {
            // Cleared first so later edits echo to the gauge. UpdateFormHeight saves and restores
            // this flag around its own changes.
            m_ignoreControls = false;

            ReadPrevTransactions();
            ReadPreAuthTransactions();
            // CheckWorldpayConfig shows or hides the card panel, so it must run before the height
            // is summed.
            CheckWorldpayConfig();    //Do this last, so that all the controls are filled in before displaying buttons

            // The height depends on which panels the calls above left visible, so the resize comes
            // after them.
            UpdateFormHeight();
            UpdateControls();
        }
        private void frmWorldpayTerminal_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        /// <summary>
        /// Sizes the form to its content: the heights of the visible pnlMain children plus the
        /// button panel. With the display (92), mode panel (90), card panel (400) and setup panel
        /// (96) visible and the rest hidden, the client height is 92+90+400+96+46 = 724.
        /// </summary>
        private void UpdateFormHeight()
        {
            // The previous flag is kept and restored at the end, so calls from handlers that had
            // echo enabled leave it enabled.
            bool oldValue = m_ignoreControls;
            m_ignoreControls = true;

            //If no pre-authorised transaction can be chosen, hide the pre-auth controls...
            if (rbPreAuth1.Checked == false && rbPreAuth2.Checked == false)
            {
                rbPreAuth1.Enabled = false;
                rbPreAuth2.Enabled = false;

                pnlPreAuth.Visible = false;
            }

            // The customer panel (previous-card chooser) is shown only in the previous-card mode.
            pnlCustomer.Visible = rbPer.Checked == true;

            // Only visible children count. Because the pnlMain children are docked to the top,
            // their heights stack without gaps.
            int h = 0;
            foreach (Control ctrl in pnlMain.Controls)
            {
                if (ctrl.Visible == true)
                    h += ctrl.Height;
            }

            // The button panel is docked outside pnlMain, so it is added separately.
            h += pnlButtons.Height;

            // Only the height changes; the width stays as laid out by the designer.
            this.ClientSize = new Size(this.ClientSize.Width, h);

            m_ignoreControls = oldValue;
        }


        //3.0.8 - This allows the worldpay form switch to a REFUND ONLY transaction when specified - allowing full refunds to be processed via the gateway..
        //If you refund a transaction you cannot refund it with an order number - so the ExpiryDate and StartDates MUST
        //be specified - however if the CardNum is not specified (if you are authorising a transaction) - the Worldpay is unable to return the card issue number
        //and start date - which you therefore MUST leave BLANK when PROCESSING a PURCHASE, BUT you must SPECIFY your start and issue date when REFUNDING...
        public void SetupAsRefund(long RefundPaylogID, string CardNum, long aPerID, decimal RefundAmount)
        {
            // Call before Show: Shown reads the person and card state that this method fills in.
            // The flag also makes LogTransactionToDB record per_id 0 and makes btProcess_Click
            // take the refund route.
            m_isRefund = true;
            this.PerID = aPerID;

            // Selecting the new-card option makes ValidateControls and ProcessRefund use the card
            // number typed or passed here, not a previous-transaction row.
            rbOneOff.Checked = true;

            //Pass through the paylog ID and card number...
            m_refundPaylogID = RefundPaylogID;
            // Goes through the FixedAmount setter, which puts the amount on the gauge.
            // edPer_OnPerChanged later copies it into the amount editor and its maximum.
            this.FixedAmount = RefundAmount;
            // In new-card mode, ProcessRefund passes m_refundPaylogID as the referenced paylog.
            edCardNum.EditValue = CardNum;
        }

        /// <summary>
        /// Decides from the gateway whether ClinicID has an account. Without one, the card panel is
        /// hidden and the setup link shown. With one, TestSetup is run, and success or any
        /// exception sets the status icon and tooltip.
        /// </summary>
        private void CheckWorldpayConfig()
        {
            //Display or hide controls now we know for sure we have a worldpay account setup...
            bool HasWorldpayAccount = m_worldpayObj.IsConfigured(this.ClinicID.Value);
            m_worldpayConfigured = HasWorldpayAccount;

            // The setup link and the card panel are opposites, so exactly one of them is visible.
            lbSetupAccount.Visible = !HasWorldpayAccount;

            pnlCard.Visible = HasWorldpayAccount;

            if (HasWorldpayAccount == true)
            {
                DevExpress.XtraEditors.ToolTipController tipCntrl = new DevExpress.XtraEditors.ToolTipController();
                tipCntrl.ShowBeak = true;
                tipCntrl.ToolTipLocation = DevExpress.Utils.ToolTipLocation.TopLeft;
                tipCntrl.AllowHtmlText = true;

                try
                {
                    // Throws when the connection cannot be made. The catch below turns that into
                    // the red status rather than letting it escape from Shown.
                    m_worldpayObj.TestSetup(this.ClinicID.Value);

                    tipCntrl.SetToolTip(imgInfo, "<b>PAYMENTS GATEWAY</b>\r\rSTATUS: CONNECTED!");
                    imgInfo.Image = Properties.Resources.green50538_32;
                }
                catch (Exception ex)
                {
                    // Every exception type ends here, so the red icon does not tell the user which
                    // failure occurred.
                    tipCntrl.SetToolTip(imgInfo, "<b>PAYMENTS GATEWAY</b>\r\rSTATUS: NOT CONNECTED, OR THE ACCOUNT IS NOT SETUP");
                    imgInfo.Image = Properties.Resources.red50531_32;
                }
            }
        }

        /// <summary>
        /// Rebuilds the previous-card menu from scratch each time. The first item is a prompt,
        /// followed by one item per previous Worldpay transaction for the person. The first real
        /// row is preselected into lbPrevTrans, whose Tag carries the DataRow that later methods
        /// read.
        /// </summary>
        private void ReadPrevTransactions()
        {
            cmsPrevTrans.Items.Clear();

            //When refunding don't allow anyone to alter the transaction type
            if (m_isRefund == true)
            {                
                m_refundOnly = true;
            }

            // With no customer, only the placeholder is added. Its Tag is null, so choosing it
            // clears any selected row.
            if (this.PerID == null)
            {
                ToolStripMenuItem tsiPrevTrans = new ToolStripMenuItem();
                tsiPrevTrans.Text = "No card payments have been received from this person yet.";
                tsiPrevTrans.BackColor = System.Drawing.SystemColors.ButtonFace;
                tsiPrevTrans.Image = Properties.Resources.worldpay_c32;
                tsiPrevTrans.Click += tsiPrevTrans_Click;

                cmsPrevTrans.Items.Add(tsiPrevTrans);
                return;
            }

            //Read previous card transactions...
            ToolStripMenuItem tsi1 = new ToolStripMenuItem();
            // The prompt item has a null Tag. Choosing it makes ValidateControls reject a Sale in
            // previous-card mode.
            tsi1.Text = "<No card has been selected - please choose one from the list below>";
            tsi1.BackColor = System.Drawing.SystemColors.ButtonFace;
            tsi1.Image = Properties.Resources.worldpay_c32;
            tsi1.Click += tsiPrevTrans_Click;

            cmsPrevTrans.Items.Add(tsi1);

            // Separates the prompt from the transaction rows.
            cmsPrevTrans.Items.Add(new ToolStripSeparator());

            DataTable tbl = new DataTable();
            try
            {
                using (new Hourglass())
                {
                    // Calls the cWorldpay method of this name, not the private query method
                    // further down in this form. The true argument asks it to filter out expired
                    // entries.
                    tbl = m_worldpayObj.GetPreviousWorldpayTransactions(this.PerID.Value, true);
                }
            }
            catch (Exception e)
            {
                // Any failure to read previous transactions falls back to new-card entry.
                rbPer.Checked = false;
                rbOneOff.Checked = true;

                // The label text depends on an exact match with this exception message. Any other
                // message, or different wording, gets the generic text.
                if (e.Message == "Worldpay transactions do not exist.")
                {
                    lbPrevTrans.Text = "NONE AVAILABLE FOR THIS CUSTOMER (USING THIS TERMINAL)";
                    return;
                }
                else
                {
                    lbPrevTrans.Text = "No transactions found, please enter new card.";
                    return;
                }
            }

            // Marks the first data row so it becomes the default selection. Later rows only add
            // menu items.
            bool isFirst = true;
            foreach (DataRow dr in tbl.Rows)
            {
                ToolStripMenuItem tsi = new ToolStripMenuItem();

                // Formats the amount in en-GB currency, e.g. 12.5 becomes "£12.50". The column
                // cast requires paylog_amount to be a decimal.
                string amount = ((decimal)dr["paylog_amount"]).ToString("C2", CultureInfo.CreateSpecificCulture("en-GB"));
                // An empty format string gives the general date-time form of the current culture.
                string datetimecomplete = ((DateTime)dr["paylog_when_complete"]).ToString("");
                string cardnum = (string)dr["pwld_cardnum"];

                // The numeric format on the amount string is ignored because the value is already
                // a string, so only the width-10 right alignment applies. Card number and card
                // type are each left-aligned to 29 characters, then right-aligned in 30, leaving
                // one leading space.
                tsi.Text = string.Format("{0,10:#,0.00}", amount) + "\t\t" + string.Format("{0,-20}", datetimecomplete) + "\t\t" + String.Format("{0,30}", "" + string.Format("{0,-29}", cardnum)) + String.Format("{0,30}", "" + string.Format("{0,-29}", ((string)dr["pwld_cardtype"]).EmptyOrNull(false).ToUpper()));
                tsi.BackColor = System.Drawing.SystemColors.ButtonFace;
                tsi.Image = Properties.Resources.worldpay_c32;
                // The DataRow travels with the item, so ProcessRefund and GetConfirmMsg can later
                // read pwld_cardnum, pwld_id and paylog_id from lbPrevTrans.Tag.
                tsi.Tag = dr;
                tsi.Click += tsiPrevTrans_Click;

                cmsPrevTrans.Items.Add(tsi);

                if (isFirst == true)
                {
                    //Select the first one...
                    lbPrevTrans.Text = tsi.Text;
                    lbPrevTrans.Tag = dr;
                }
                isFirst = false;
            }
        }

        /// <summary>
        /// Copies the chosen item's text and row into lbPrevTrans. For the prompt and placeholder
        /// items, the Tag becomes null.
        /// </summary>
        private void tsiPrevTrans_Click(object sender, EventArgs e)
        {            
            lbPrevTrans.Text = ((ToolStripMenuItem)sender).Text;
            lbPrevTrans.Tag = ((ToolStripMenuItem)sender).Tag;
        }

        /// <summary>
        /// Mode and customer controls appear only when the clinic has a configured gateway account,
        /// as set by CheckWorldpayConfig.
        /// </summary>
        private void UpdateControls()
        {
            // panel3 holds the clinic label, the card-mode radios and the person lookup.
            panel3.Visible = m_worldpayConfigured;

            pnlCustomer.Visible = rbPer.Checked == true;
        }

        /// <summary>
        /// Runs a sale and returns true when the gateway reports ProcessedOk. Validation failures
        /// return false before any panel is locked, so there is nothing to restore in that case.
        /// </summary>
        private bool ProcessSale()
        {
            if (ValidateControls() == false)
                return false;

            //Make the controls read only while the card is scanning...
            this.Cursor = Cursors.WaitCursor;
            // Panels are disabled so the inputs the gateway reads cannot change while the call
            // runs. The finally block re-enables them.
            pnlCard.Enabled = false;
            pnlSetup.Enabled = false;

            if (rbPer.Checked == true)
                pnlUsingPrevTrans.Enabled = false;

            try
            {
                // The response is kept in the field so later logging and receipt code can read it.
                m_createOrderResp = m_worldpayObj.ProcessPayment(this);

                // AmountTaken is updated only on success. A declined sale leaves it unchanged.
                if (m_createOrderResp.ProcessedOk == true)
                    AmountTaken = Amount_Value;

                // The expiry editor's change handler is detached while the mode handler and menu
                // refresh run, and reattached afterwards.
                edExpiryDate.EditValueChanged -= ed_EditValueChanged;
                rbOneOff_CheckedChanged(null, null);
                ReadPrevTransactions();

                edExpiryDate.EditValueChanged += ed_EditValueChanged;

                // Returns the gateway's own result flag, so a declined card gives false without an
                // exception.
                return m_createOrderResp.ProcessedOk;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Runs on success, on failure and on exception. The previous-card panel is
                // re-enabled only in previous-card mode and when a selection label exists.
                this.Cursor = Cursors.Default;
                pnlCard.Enabled = true;
                pnlCustomer.Enabled = true;
                pnlSetup.Enabled = true;

                if (rbPer.Checked == true && lbPrevTrans.Text != "")
                    pnlUsingPrevTrans.Enabled = true;

            }
        }
        /// <summary>
        /// Requests a pre-authorisation. The pre-auth panel is opened first with the new option
        /// chosen and a zero amount, then the gateway is called with its pre-auth flag.
        /// </summary>
        private bool ProcessPreAuth()
        {
            if (ValidateControls() == false)
                return false;

            //Show the pre-auth panel so that the pre-authorised amount can be seen...
            m_disablePreAuth = false;
            // Making the panel visible here lets the user watch the pre-authorised amount fill in
            // once the call returns.
            pnlPreAuth.Visible = true;
            rbPreAuth2.Checked = true;

            btCollectPreAuth.Enabled = true;
            edPreAuthAmount.EditValue = 0;

            //Make the controls read only while the card is scanning...
            this.Cursor = Cursors.WaitCursor;
            pnlCard.Enabled = false;
            pnlSetup.Enabled = false;

            if (rbPer.Checked == true)
                pnlUsingPrevTrans.Enabled = false;

            try
            {
                // The second argument asks ProcessPayment for a pre-authorisation instead of an
                // immediate sale.
                m_createOrderResp = m_worldpayObj.ProcessPayment(this, true);

                if (m_createOrderResp.ProcessedOk == true)
                    AmountTaken = Amount_Value;

                return m_createOrderResp.ProcessedOk;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Once set back to true, ReadPreAuthTransactions lists only collected pre-auths
                // until something clears it again.
                m_disablePreAuth = true;
                // Copies the requested amount into the pre-auth amount box whether or not the call
                // succeeded.
                edPreAuthAmount.EditValue = edAmount.EditValue;
                // Forces a repaint so the updated panel shows before the cursor is restored.
                this.Invalidate();
                this.Refresh();

                this.Cursor = Cursors.Default;
                pnlCard.Enabled = true;
                pnlCustomer.Enabled = true;
                pnlSetup.Enabled = true;

                if (rbPer.Checked == true && lbPrevTrans.Text != "")
                    pnlUsingPrevTrans.Enabled = true;
            }
        }
        /// <summary>
        /// Sends a refund through the gateway and logs the outcome. A row is written for both
        /// approval and decline, and the decline row carries the gateway error code in its message.
        /// </summary>
        private bool ProcessRefund()
        {
            if (ValidateControls() == false)
                return false;

            //Make the controls read only while the card is scanning...
            this.Cursor = Cursors.WaitCursor;
            pnlCard.Enabled = false;
            pnlSetup.Enabled = false;

            if (rbPer.Checked == true)
                pnlCustomer.Enabled = false;

            try
            {
                // The response must be stored before LogTransactionToDB, which reads it.
                m_createOrderResp = m_worldpayObj.ProcessRefund(this);

                if (m_createOrderResp.ProcessedOk == true)
                    AmountTaken = Amount_Value;

                // In new-card mode the typed card is used. In previous-card mode the values come
                // from the DataRow on lbPrevTrans.Tag.
                string cardNumber = rbOneOff.Checked == true ? this.CardNumber_Value : ((DataRow)lbPrevTrans.Tag)["pwld_cardnum"].ToString();
                long bind_pwldid = rbOneOff.Checked == true ? 0 : (long)((DataRow)lbPrevTrans.Tag)["pwld_id"];
                // In new-card mode the referenced paylog is the one given to SetupAsRefund, or 0
                // when that was never called.
                long bind_paylogid = rbOneOff.Checked == true ? m_refundPaylogID : (long)((DataRow)lbPrevTrans.Tag)["paylog_id"];

                // Both branches pass a non-null reference, so LogTransactionToDB takes its
                // balance-based before/after path.
                if (m_createOrderResp.ProcessedOk == true)
                    LogTransactionToDB(eCardTransactionType.Refund, Amount_Value, "", bind_paylogid);
                else
                    LogTransactionToDB(eCardTransactionType.Refund, Amount_Value, "Failed to process refund, please state Worldpay APIM ACL error code " + m_createOrderResp.ErrorCode.ToString(), bind_paylogid);

                // Same detach and reattach of the expiry handler as in ProcessSale, around the
                // mode handler and the menu rebuild.
                edExpiryDate.EditValueChanged -= ed_EditValueChanged;
                rbOneOff_CheckedChanged(null, null);
                ReadPrevTransactions();
                edExpiryDate.EditValueChanged += ed_EditValueChanged;

                return m_createOrderResp.ProcessedOk;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // The customer panel is restored only in previous-card mode, matching the
                // condition under which it was disabled.
                this.Cursor = Cursors.Default;
                pnlCard.Enabled = true;
                pnlSetup.Enabled = true;

                if (rbPer.Checked == true)
                    pnlCustomer.Enabled = true;
            }
        }
        /// <summary>
        /// Collects a previously authorised amount. It requires a selected pre-auth, calls the
        /// gateway with its tran_id, logs the outcome against reference 0 and then reloads the
        /// pre-auth option.
        /// </summary>
        private bool ProcessCollectPreAuth()
        {
            if (ValidateControls() == false)
                return false;

            // SelectedPreAuthTrans returns 0 when the existing-pre-auth option is unchecked or has
            // no row.
            if (this.SelectedPreAuthTrans == 0)
            {
                MsgBox.Show(this, "You must select a transaction to collect", "TRANSACTION COLLECTION", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            //Make the controls read only while the card is scanning...
            this.Cursor = Cursors.WaitCursor;
            pnlCard.Enabled = false;
            pnlSetup.Enabled = false;
            pnlPreAuth.Enabled = false;

            try
            {
                // The selected tran_id identifies which authorisation to collect.
                m_createOrderResp = m_worldpayObj.CollectPreAuth(this, this.SelectedPreAuthTrans); 

                if (m_createOrderResp.ProcessedOk == true)
                    AmountTaken = Amount_Value;

                // Passing 0 rather than null makes LogTransactionToDB use the current clinic
                // balance for the before/after amounts.
                if (m_createOrderResp.ProcessedOk == true)
                    LogTransactionToDB(eCardTransactionType.CollectPreAuth, Amount_Value, "", 0);
                else
                    LogTransactionToDB(eCardTransactionType.CollectPreAuth, Amount_Value, "Failed to collected pre-authorised transaction through " + m_createOrderResp.ErrorCode.ToString(), 0);

                // Re-queries pytran so the option text matches the current state after collection.
                ReadPreAuthTransactions();

                return m_createOrderResp.ProcessedOk;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                this.Cursor = Cursors.Default;
                pnlCard.Enabled = true;
                pnlSetup.Enabled = true;
                pnlPreAuth.Enabled = true;
            }
        }

        /// <summary>
        /// Builds the Yes/No prompt text. For a 25.00 sale in new-card mode the result reads "This
        /// transaction is an Ordinary Transaction, proceed with SALE of £25.00 with card number:
        /// ...?", followed by the email line when a receipt is requested.
        /// </summary>
        private string GetConfirmMsg(string TransType, decimal aAmount)
        {
            // In previous-card mode with no selected row, the card number part is empty.
            string paymentMethod = rbOneOff.Checked == true ? this.CardNumber_Value : (lbPrevTrans.Tag == null ? "" : ((DataRow)lbPrevTrans.Tag)["pwld_cardnum"].ToString());

            string ret = "";
            if (m_isRefund == true)
                ret += "This transaction is part of a Refund, ";
            else
                ret += "This transaction is an Ordinary Transaction, ";

            // The amount uses en-GB currency formatting, so the prompt shows pounds whatever the
            // machine culture is.
            ret += "proceed with " + TransType.ToUpper() + " of " + aAmount.ToString("C2", CultureInfo.CreateSpecificCulture("en-GB")) + " with card number: \n\n" + paymentMethod + "\n\n";

            // The recipient comes from the gateway object, not from any field on this form.
            if (cbEmailReceipt.Checked == true)
            {
                ret += "An Email Confirmation will be sent to recipient: " + this.WorldpayObj.CardholderEmail + "\n\n";
            }

            ret += "?";

            return ret;
        }


        /// <summary>
        /// Writes a pyworldpay_logs row for the last gateway response and shows the outcome on the
        /// gauge. It needs m_createOrderResp to be set, and needs PerID to be set unless refunding.
        /// It inserts when PaylogID is null and updates otherwise, then updates again with the
        /// final balances and timestamp. Only if that last update succeeds does it show the result
        /// and optionally email a receipt.
        /// </summary>
        private void LogTransactionToDB(eCardTransactionType TransType, decimal Amount, string ErrorMsg = "", long? RefPrevPaylogID = null)
        {
            // A null reference is looked up as paylog_id 0.
            DataRow PaylogRow = DBUtil.GetParameterisedSingleDataRow(System.Data.CommandType.Text, "SELECT * FROM pypaylog WHERE paylog_id=@paylog_id", new MyParameter("@paylog_id", RefPrevPaylogID.EmptyOrValue(0)), false);

            //If a refund transaction is being recorded...
            long per_id = m_isRefund ? 0 : (long)this.PerID;

            // Querying pwld_id -1 supplies a template row with the pyworldpay_logs columns, which
            // is filled in below and then added to its table.
            DataRow data = DBUtil.GetParameterisedSingleDataRow(System.Data.CommandType.Text, "SELECT * FROM pyworldpay_logs WHERE pwld_id=@pwld_id", new MyParameter("@pwld_id", -1), false);

            // Refunds record per_id 0 (set just above). Other transactions cast PerID, which
            // ValidateControls has already checked is non-null.
            data["user_id"] = Session.CurrentUser.ID;
            data["per_id"] = per_id.EmptyOrValue(-1);
            // A null PayID is stored as -1.
            data["paylog_id"] = PayID.EmptyOrValue(-1);

            data["pwld_cardholder"] = this.Cardholder_Value.EmptyOrValue("");
            data["pwld_address1"] = this.Address1_Value.EmptyOrValue("");
            data["pwld_address2"] = this.Address2_Value.EmptyOrValue("");
            data["pwld_address3"] = this.Address3_Value.EmptyOrValue("");
            data["pwld_towncity"] = this.TownCity_Value.EmptyOrValue("");
            data["pwld_county"] = this.County_Value.EmptyOrValue("");
            data["pwld_postcode"] = this.Postcode_Value.EmptyOrValue("");
            data["pwld_countrycode"] = this.CountryCode_Value.EmptyOrValue("GB");

            data["pwld_cardnum"] = this.CardNumber_Value.EmptyOrValue("");
            data["pwld_cardstartdate"] = this.StartDate_Editor.EditValue.EmptyOrValue("");
            data["pwld_cardexpirydate"] = this.ExpiryDate_Editor.EditValue.EmptyOrValue("");
            // A missing issue number is stored as -1 rather than null.
            data["pwld_issuenum"] = this.IssueNum_Value.EmptyOrValue(-1);
            data["pwld_cvc"] = this.CVC_Value.EmptyOrValue("");
            data["pwld_cardtype"] = "";

            // The transaction amount and paylog_amount both come from the amount editor, not from
            // the gateway response.
            data["pwld_transaction_amount"] = this.Amount_Value.EmptyOrValue(0);
            data["pwld_transaction_type"] = FenleRel.cWorldpay.GetCardTransTypeDesc(TransType);          //"SALE" or "REFUND", this can be read from the ENUM cCardTransactionType
            data["pwld_ignore_dupes"] = false;
            data["pwld_ignore_avs"] = false;

            // With a reference paylog, before is the current clinic balance minus the amount and
            // after is the balance itself. For example, a balance of 150 and an amount of 40 give
            // 110 and 150. A null reference writes the literal 100 into both.
            data["pwld_paylog_amount_before"] = RefPrevPaylogID == null ? 100 : ((decimal)FenleRel.cWorldpay.GetFormattedCurrentClinicBalance(Convert.ToInt64(data["per_id"]))) - Amount_Value;
            data["pwld_paylog_amount_after"] = RefPrevPaylogID == null ? 100 : ((decimal)FenleRel.cWorldpay.GetFormattedCurrentClinicBalance(Convert.ToInt64(data["per_id"])));
            // Both callers pass a non-null reference, so this is true for every row they write.
            data["pwld_paylog_reused"] = RefPrevPaylogID == null ? false : true;          //Was this transaction IN RELATION to the AmountBefore/AmountAfter - was it a new or a reused paylog_id?
            data["label_id"] = -1;                    //What label was affected

            data["paylog_entry_type"] = "";      //SHOULD BE "PAYMENT","PREPAYMENT", "CHARGE" or "INSURANCE", "REFUND", "WRITEOFF", "DEBT"   (imported from the main screen for this person)
            // True when this form has already logged a row, meaning the write below becomes an
            // update of that row.
            data["paylog_reused"] = PaylogID == null ? false : true;

            data["paylog_payment_method"] = "Worldpay";
            data["paylog_comment"] = "";
            data["paylog_label"] = "";

            // The clinic comes from the system setting, not from this form's ClinicID.
            data["clinic_id"] = cSystem.PayFolderClinic;

            data["paylog_datestart"] = Current.clock.TodayAsIsoDate();
            data["paylog_datefinish"] = Current.clock.TodayAsIsoDate();
            // Without a PayID, a fixed early DateTime literal is written instead of today.
            data["paylog_departed_datefinish"] = PayID == null ? (object)new DateTime(1900, 1, 1) : Current.clock.TodayAsIsoDate();

            data["paylog_dataset"] = "";                  //This shouldnt ever be used, just set something like reception internal sale
            data["paylog_ctrl"] = "";                     //The label control used to determine what is charged
            data["paylog_uniqueid"] = "";                 //Something unique to the way this transaction has been done, such as a payment plan ID, or appointment, or something
            data["paylog_knockup_ids"] = "";              //If this payment settles particular knockups this is where to find the IDs
            data["paylog_knockup_sales"] = false;

            data["paylog_ref"] = "";
            data["paylog_amount"] = this.Amount_Value;

            // Result code and card details are copied from the response; the same ErrorCode also
            // fills pwld_refusal_code below.
            data["paylog_result_code"] = m_createOrderResp.ErrorCode;
            data["paylog_result_msg"] = m_createOrderResp.Success.ToString();

            data["paylog_session_id"] = cSystem.SessionID.ToString();
            data["machine_description"] = cSystem.ComputerName;
            data["paylog_ip_address"] = cSystem.MachineIPAddress.Replace(".", "");
            data["paylog_card_uniqueid"] = cSystem.WorldpayGatewayIdentifier;                 //Save the worldpay unique identifier with each transaction

            data["isprn_id"] = -1;

            //Update other fields
            data["paylog_cancelled"] = false;
            data["paylog_cancel_user_id"] = -1;
            data["paylog_cancel_when"] = Current.clock.NowAsIsoDateTime();

            // GetPayMethodFromCardType upper-cases the text, so the response's CardType must not
            // be null here.
            PayMethodID = GetPayMethodFromCardType(m_createOrderResp.CardType);
            data["pwld_cardtype"] = m_createOrderResp.CardType;

            data["pwld_message"] = m_createOrderResp.Message;
            data["pwld_eci"] = m_createOrderResp.ECI;
            data["pwld_cvv_result"] = m_createOrderResp.CVVResult;
            data["pwld_avs_result"] = m_createOrderResp.AVSResult;
            data["pwld_order_code"] = m_createOrderResp.Reference;
            data["pwld_refusal_code"] = m_createOrderResp.ErrorCode;
            data["pwld_refusal_reason"] = m_createOrderResp.Message;

            // On an update of an existing row, balances are taken from PerID rather than from the
            // per_id column, which differs for refunds.
            if (PaylogID != null)
            {
                data["pwld_paylog_amount_before"] = FenleRel.cWorldpay.GetFormattedCurrentClinicBalance(this.PerID.Value) - Amount_Value;
                data["pwld_paylog_amount_after"] = FenleRel.cWorldpay.GetFormattedCurrentClinicBalance(this.PerID.Value);
            }

            // The template row joins its table before the parameter list is built from it.
            data.Table.Rows.Add(data);

            MyParameter[] paras = DBUtil.GetParametersFromDataRow(data);

            // A failure message goes to the gauge first. Balances are reset to the current
            // balance, and PaylogID is cleared so the failure is inserted as a new row instead of
            // overwriting an earlier one.
            if (ErrorMsg != "")
            {
                SetDigitialDisplay(ErrorMsg);

                data["pwld_paylog_amount_before"] = FenleRel.cWorldpay.GetFormattedCurrentClinicBalance((long)data["per_id"]);
                data["pwld_paylog_amount_after"] = FenleRel.cWorldpay.GetFormattedCurrentClinicBalance((long)data["per_id"]);
                // Clearing it here sends the write below down the insert path.
                PaylogID = null;
            }

            object IDField = "";
            object testField = "";

            // The returned identity becomes PaylogID, which later calls and EmailReceipt use.
            if (PaylogID == null)
                PaylogID = DBUtil.GetIdentityAfterInsertWithParameters("pyworldpay_logs", paras, out IDField, out testField);
            else
                DBUtil.UpdateFromDataRowWithParameters("pyworldpay_logs", "pwld_id", data, paras);

            //Update AmountBefore and After now we have the actual values and fire off an update (it was saved without the correct value initially)
            data["pwld_paylog_amount_before"] = FenleRel.cWorldpay.GetFormattedCurrentClinicBalance((long)data["per_id"]) - Amount_Value;
            // The second write stores balances read after the first write, plus the completion
            // time in pwld_dok.
            data["pwld_paylog_amount_after"] = FenleRel.cWorldpay.GetFormattedCurrentClinicBalance((long)data["per_id"]);
            // The timestamp is the server-adjusted time from the shared clock, not the local
            // machine time.
            data["pwld_dok"] = Convert.ToDateTime(Current.clock.ServerTimeAsTodayAdjusted);

            // Messages and receipts are produced only when this final update reports no error.
            if (DBUtil.UpdateFromDataRowWithParameters("pyworldpay_logs", "pwld_id", data, paras).IsNotError())
            {
                // Approved results name the transaction type and show the amount in en-GB
                // currency.
                if (m_createOrderResp.ProcessedOk == true)
                {
                    string msg = "";

                    if (TransType == eCardTransactionType.Refund)
                        msg = "Refund of " + Amount_Value.ToString("C2", CultureInfo.CreateSpecificCulture("en-GB")) +
                            " has been processed, APPROVED!, the system will round amounts to the nearest pound and automatically add this transaction to dashboard.";
                    else
                        msg = "Payment of " + Amount_Value.ToString("C2", CultureInfo.CreateSpecificCulture("en-GB")) +
                            " has been processed, APPROVED!, the system will round amounts to the nearest pound and automatically add this transaction to dashboard.";

                    SetDigitialDisplay(msg);

                    //Send a confirmation email if needs be...
                    if (cbEmailReceipt.Checked == true)
                        EmailReceipt(msg, "From Worldpay card terminal");
                }
                else
                {
                    string msg = "";

                    // The text filled here is replaced on the next lines by a message that quotes
                    // the numeric error code.
                    m_worldpayObj.TryGetRefusalErrorCodes(m_createOrderResp.ErrorCode, out msg);

                    // Declined messages differ only in the word Refund or Payment, based on the
                    // transaction type argument.
                    if (TransType == eCardTransactionType.Refund)
                        msg = "Refund DECLINED. Please state Worldpay APIM ACL error code " + m_createOrderResp.ErrorCode.ToString() + ".";
                    else
                        msg = "Payment DECLINED. Please state Worldpay APIM ACL error code " + m_createOrderResp.ErrorCode.ToString() + ".";

                    SetDigitialDisplay(msg);
                }
            }

            // Rebuilds the previous-card menu so it includes the row just written.
            ReadPrevTransactions();
        }

        /// <summary>
        /// Runs every check in order and stops at the first failure, showing a stop message and
        /// returning false. The order is: customer chosen, a card available for the selected mode,
        /// then the amount limit.
        /// </summary>
        private bool ValidateControls()
        {
            // The customer check applies to refunds as well, so SetupAsRefund must be given a
            // person.
            if (this.PerID == null)
            {
                MsgBox.Show(this, "You must select a customer to use the worldpay terminal", "WORLDPAY TERMINAL", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }

            // New-card mode needs a typed card number. Whitespace-only input counts as missing
            // when IsNothing treats it that way.
            if (rbOneOff.Checked == true)
            {
                if (this.CardNumber_Value.IsNothing())
                {
                    MsgBox.Show(this, "You must specify some card details as no previous transactions exist from this account", "WORLDPAY TERMINAL", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return false;
                }
            }
            else
            {
                // In previous-card mode only a Sale demands a selected row with a card number.
                // Other transaction types pass this check without a row.
                if (this.PerTransType == eTerminalTransactionType.Sale && (lbPrevTrans.Tag == null || ((DataRow)lbPrevTrans.Tag)["pwld_cardnum"].ToString().IsNothing()))
                {
                    MsgBox.Show(this, "You must specify some card details as no previous transactions exist from this account", "WORLDPAY TERMINAL", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return false;
                }
            }

            //Allow the amount to be as high as 25% higher than the expected amount, but not more than that!
            if (MaxAmount != null && (this.Amount_Value > (1.25M * (decimal)MaxAmount.Value) || (this.Amount_Value.EmptyOrValue(0) == 0)))
            {
                // Rejected when the amount exceeds 125% of MaxAmount or is zero. For example,
                // MaxAmount 40 rejects 50.01 and 0 but accepts 50.00.
                MsgBox.Show(this, "The amount you are trying to take is much higher than expected.", "WORLDPAY TERMINAL", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Writes text to the 36-digit gauge. It can centre short text and choose the digit colour
        /// from the optional success flag; a null flag uses silver.
        /// </summary>
        private void SetDigitialDisplay(string Value, bool Centred = false, bool? Success = null)
        {
            //36 CHARACTERS PER LINE

            string fi = String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}", Value);

            // Centring pads the left to half of (36 + length), then the right to 36. "£25.00" (6
            // characters) gets 15 leading spaces and 15 trailing ones. Text of 36 characters or
            // more is left unpadded.
            if (Centred == true)
            {
                fi = fi.PadLeft((36 + fi.Length) / 2).PadRight(36);
            }

            // Repaints before the text changes, so previously queued updates appear first.
            this.Refresh();

            if (Success == null)
                digitalGauge1.AppearanceOn.ContentBrush = m_silverBrush;
            else
                digitalGauge1.AppearanceOn.ContentBrush = Success.Value == true ? m_greenBrush : m_redBrush;

            // Text longer than the gauge's 36 digits is passed through unchanged.
            digitalGauge1.Text = fi;

            // Non-centred updates repaint again at once. Centred updates wait for the next normal
            // paint.
            if (Centred == false)
                this.Refresh();
        }

        /// <summary>
        /// Echoes the editor that just changed onto the gauge. The Tag strings set in the designer
        /// choose which value is shown, and an editor with no Tag (the expiry date) shows nothing.
        /// </summary>
        private void UpdateDigitalDisplayFromCtrl(object sender)
        {
            // Suppressed while controls are being filled in, so programmatic loads do not flood
            // the display.
            if (m_ignoreControls == true)
                return;

            // A null Tag becomes an empty string, which matches none of the cases below.
            string fieldname = Convert.ToString(((BaseEdit)sender).Tag);

            // In previous-card mode the gauge shows the selected row's card number instead of the
            // typed one.
            if (fieldname == "CardNum_Value")
                SetDigitialDisplay(rbOneOff.Checked == true ? ((string)edCardNum.EditValue).EmptyOrValue("").Replace(" ", "") : (lbPrevTrans.Tag == null ? "" : ((DataRow)lbPrevTrans.Tag)["pwld_cardnum"].ToString()));

            if (fieldname == "Cardholder_Value")
                SetDigitialDisplay("" + ((string)edCardholderName.EditValue).EmptyOrValue(""));

            if (fieldname == "Address1_Value")
                SetDigitialDisplay("" + ((string)edAddress1.EditValue).EmptyOrValue(""));

            if (fieldname == "Address2_Value")
                SetDigitialDisplay("" + ((string)edAddress2.EditValue).EmptyOrValue(""));

            if (fieldname == "Address3_Value")
                SetDigitialDisplay("" + ((string)edAddress3.EditValue).EmptyOrValue(""));

            if (fieldname == "TownCity_Value")
                SetDigitialDisplay("" + ((string)edTownCity.EditValue).EmptyOrValue(""));

            if (fieldname == "County_Value")
                SetDigitialDisplay("" + ((string)edCounty.EditValue).EmptyOrValue(""));

            if (fieldname == "Postcode_Value")
                SetDigitialDisplay("" + ((string)edPostcode.EditValue).EmptyOrValue(""));

            // The amount is formatted with grouping and two decimals after a pound sign, so 1234.5
            // shows as "£1,234.50".
            if (fieldname == "Amount_Value")
                SetDigitialDisplay("£" + String.Format("{0:#,0.00}", edAmount.Value));
        }

        /// <summary>
        /// Returns the form to new-card mode with no logged row. The setup and pre-auth panels are
        /// hidden, and the form height is recalculated.
        /// </summary>
        private void ResetTerminal()
        {
            pnlSetup.Visible = false;
            pnlSetup.Enabled = true;
            pnlCustomer.Enabled = true;

            digitalGauge1.Text = "";
            // New-card mode is selected before the customer-mode option is cleared.
            rbOneOff.Checked = true;
            rbPer.Checked = false;

            // Clearing this makes the next LogTransactionToDB insert a new row.
            m_PaylogID = null;

            // A fixed amount is shown on the gauge; otherwise the amount editor is zeroed.
            if (this.FixedAmount != null)
                SetDigitialDisplay(this.FixedAmount.Value.ToString("C", CultureInfo.CreateSpecificCulture("en-GB")));
            else
                edAmount.EditValue = 0.00M;

            // Focus goes to the amount when the log is empty and to the Process button otherwise.
            if (memo1.Lines.Length == 0)
                edAmount.Select();
            else
                btProcess.Select();

            // The pre-auth panel is hidden and its amount zeroed before the height is
            // recalculated, so the panel's height is not counted.
            pnlPreAuth.Enabled = false;
            pnlPreAuth.Visible = false;
            edPreAuthAmount.EditValue = 0;

            // Resizes after the visibility changes above.
            UpdateFormHeight();
            this.AllowDrop = true;

            lbPrevTrans.Text = "PRESS HERE TO SELECT A PREVIOUS TRANSACTION";
        }

        /// <summary>
        /// Adds a line to the gateway log memo.
        /// </summary>
        private void LogToTerminal(string Msg)
        {
            // The newest message is put at the top of the memo.
            memo1.Text = Msg + "\r\n" + memo1.Text;
        }

        /// <summary>
        /// Emails a plain-text receipt to the gateway object's cardholder address. The subject is
        /// the caller's message, and the body carries the order reference, auth code and amount
        /// from m_createOrderResp, so a gateway response must exist first.
        /// </summary>
        private void EmailReceipt(string Subject, string TransactionDesc)
        {
            cMail Mail = new cMail();

            DataRow user = DBUtil.GetParameterisedSingleDataRow(System.Data.CommandType.Text, "SELECT * FROM lgaccess WHERE user_id=@user_id", new MyParameter("@user_id", Session.CurrentUser.ID), false);

            StringBuilder builder = new StringBuilder();

            builder.AppendLine("Dear " + this.Cardholder_Value + ",");
            builder.AppendLine();
            builder.AppendLine("This email is to confirm your " + TransactionDesc + ".");
            builder.AppendLine();

            // Both the description line and the type line are built from the same TransactionDesc
            // argument.
            string type = "CARD TERMINAL " + TransactionDesc;

            builder.AppendLine("Transaction Type: " + type);

            long per_id = 0;
            // per_id is read from the pylog row matching PaylogID and stays 0 when no row comes
            // back.
            var paylog_row = XMLUtil.GetAnyValidFromTbl_NoErrorHandler("2_PayLogTbl", "SELECT * FROM pylog WHERE paylog_id=" + PaylogID);

            // Without a row, the name falls back to the cardholder name below.
            if (paylog_row != null)
            {
                per_id = (long)paylog_row["per_id"];
            }

            string cust_name = "";

            //If we have no per_id (because we havent created one) then we record the cardholder's name as the customer's name
            if (per_id == 0)
                cust_name = this.Cardholder_Value;
            else
            {
                DataRow row = XMLUtil.GetAnyValidFromTbl_NoErrorHandler("2_PayLogTbl", @"SELECT TRIM(name_pre) || ' ' || name_first || ' ' || name_middle || ' ' || name_last AS PersonName
                                                        FROM peperson WHERE per_id=" + per_id);
                // A person id with no matching peperson row also falls back to the cardholder
                // name.
                cust_name = row == null ? this.Cardholder_Value : (string)row["PersonName"];
            }

            builder.AppendLine("Customer Name: " + cust_name);
            builder.AppendLine();
            builder.AppendLine("Payment Type: Worldpay");
            builder.AppendLine();
            builder.AppendLine("Order Reference: " + m_createOrderResp.OrderNum);
            builder.AppendLine("Worldpay Code: " + m_createOrderResp.AuthCode);
            builder.AppendLine();
            // The amount uses plain decimal formatting with no currency symbol, unlike the display
            // messages.
            builder.AppendLine("Amount: " + Amount_Value.ToString());
            builder.AppendLine();
            builder.AppendLine("Sincerely,");
            builder.AppendLine();
            builder.AppendLine("The team at " + cSystem.PayFolderCompName);
            builder.AppendLine();
            builder.AppendLine("Paper Based and Electronic Transaction Receipts can be provided, please contact us about any receipt requests or queries");

            // The body is sent as plain text, not HTML.
            Mail.SetBody(builder.ToString(), false, "");
            Mail.SetFrom(cSystem.PayFolderCompFrom, cSystem.PayFolderCompName);
            // The recipient is the cardholder email held by the gateway object.
            Mail.SendMail(this.WorldpayObj.CardholderEmail, Subject, null, "Worldpay Terminal Receipt", "", "");
        }



        /// <summary>
        /// The tran_id of the pre-auth on rbPreAuth1, or 0 when that option is unchecked or has no
        /// row. ProcessCollectPreAuth treats 0 as nothing selected.
        /// </summary>
        private long SelectedPreAuthTrans
        {
            get
            {
                //The pre-authorised transaction is stored against the option when the transactions are read
                DataRow row = rbPreAuth1.Tag as DataRow;

                // The Tag is set by ReadPreAuthTransactions and cleared at the start of every
                // reload.
                return rbPreAuth1.Checked == false || row == null ? 0 : (long)row["tran_id"];
            }
        }

        /// <summary>
        /// Agreed amount of the selected pre-auth, or 0 under the same conditions as
        /// SelectedPreAuthTrans.
        /// </summary>
        private decimal SelectedPreAuthMaxAmount
        {
            get
            {
                DataRow row = rbPreAuth1.Tag as DataRow;

                return rbPreAuth1.Checked == false || row == null ? 0 : (decimal)row["tran_agreedamount"];
            }
        }

        /// <summary>
        /// Hides and zeroes the pre-auth panel, then resizes the form so its height is no longer
        /// counted.
        /// </summary>
        private void ResetPreAuthControls()
        {
            pnlPreAuth.Enabled = false;
            pnlPreAuth.Visible = false;
            edPreAuthAmount.EditValue = 0;

            UpdateFormHeight();
            this.AllowDrop = true;
        }

        /// <summary>
        /// Loads the person's PREAUTH rows that are not cancelled, collected or uncollected
        /// depending on m_disablePreAuth. Only the first row is offered, on rbPreAuth1; with no
        /// person or no rows, that option is disabled and the new-pre-auth option is checked.
        /// </summary>
        private void ReadPreAuthTransactions()
        {
            bool hasPrevTrans = false;

            // Cleared first so a failed or empty reload leaves no stale row behind for
            // SelectedPreAuthTrans.
            rbPreAuth1.Tag = null;

            if (this.PerID != null)
            {
                // The new option is checked before the query; a found row then moves the selection
                // to rbPreAuth1.
                rbPreAuth2.Checked = true;

                // The filter flips with m_disablePreAuth, so the same call lists different rows
                // before and after ProcessPreAuth.
                DataTable tbl = DBUtil.GetDataTable(@"SELECT * FROM pytran WHERE per_id=" + PerID +
                                                                                           " AND tran_cancelled=0" +
                                                                                           " AND tran_type = 'PREAUTH'" +
                                    (m_disablePreAuth == true ? " AND tran_iscollected=1" : " AND tran_iscollected=0"));
                
                // Treats both a null table and an empty one as no pre-auths.
                hasPrevTrans = tbl != null && tbl.Rows.Count > 0;

                if (hasPrevTrans == true)
                {
                    rbPreAuth1.Enabled = true;

                    //If transactions exist, select the first one by default
                    DataRow row = tbl.Rows[0];

                    // Only tbl.Rows[0] is displayed; any further rows are not offered.
                    decimal amt = (decimal)row["tran_agreedamount"];
                    string amt_string = amt.ToString("C2", CultureInfo.CreateSpecificCulture("en-GB"));
                    DateTime trandatetime = (DateTime)row["tran_create_dateandtime"];
                    DateTime tranexpiry = (DateTime)row["tran_effectuntil_datetime"];

                    // The id is zero-padded to 12 digits, so 42 is shown as 000000000042.
                    string str_tranid = String.Format("{0,12}", ((long)row["tran_id"]).ToString("000000000000"));
                    string str_datefrom = String.Format("{0,30}", trandatetime.ToString("dd/MM/yy @ HH:mm"));
                    // An expiry at or before the local current time shows "EXPIRED" instead of the
                    // date.
                    string str_tranexpiry = tranexpiry <= DateTime.Now ? String.Format("{0,22}", "EXPIRED") : String.Format("{0,22}", tranexpiry.ToString("dd/MM/yy @ HH:mm"));
                    string str_amt = String.Format("{0,13}", amt_string);

                    // Tabs and spaces line up the fields under the panel's column layout.
                    string desc = str_tranid + "\t " + str_datefrom + "    " + str_tranexpiry + "    " + str_amt + "    ";

                    rbPreAuth1.Text = desc;
                    rbPreAuth1.Tag = row;
                    rbPreAuth1.Checked = true;
                }
            }

            // Also reached when PerID is null, since hasPrevTrans stays false.
            if (hasPrevTrans == false)
            {
                rbPreAuth1.Text = "NONE AVAIALBLE FOR THIS CUSTOMER (USING THIS TERMINAL)";
                rbPreAuth2.Checked = true;        //To avoid issues when switching..
                rbPreAuth1.Enabled = false;
            }

            // Records whether a pre-auth was found, for other parts of the form to read.
            m_hasPreAuths = hasPrevTrans;
        }

        private void cePreAuthTrans_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Removes the selected pre-auth (0 when none is selected), then reloads the option so it
        /// matches pytran.
        /// </summary>
        private void lbRemovePreAuth_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Removal goes through cPreAuth, not through the gateway object.
            cPreAuth.RemoveWorldpayPreAuthTransaction(this.SelectedPreAuthTrans);
            ReadPreAuthTransactions();
        }

        /// <summary>
        /// The result is not used; ProcessCollectPreAuth shows its own messages.
        /// </summary>
        private void btCollectPreAuth_Click(object sender, EventArgs e)
        {
            ProcessCollectPreAuth();
        }

        /// <summary>
        /// Queries pyworldpay_logs for a person's logged Worldpay transactions, returning the
        /// columns the menus and refund code read.
        /// </summary>
        private DataTable GetPreviousWorldpayTransactions(long PerID, bool FilterOutExpired)
        {
            //We are returning the payment code, AVS and CVV results, ECI codes, RefusalCode
            string sql = @"SELECT 
	                        pwld_id,
	                        paylog_id,
	                        pwld_dok,
	                        pwld_cardnum,
	                        pwld_cardtype,
	                        pwld_cardexpirydate,
	                        pwld_message,
	                        pwld_eci,
	                        pwld_cvv_result,
	                        pwld_avs_result,
	                        pwld_order_code,
	                        pwld_refusal_code,
	                        pwld_refusal_reason

                         FROM pyworldpay_logs WHERE per_id=" + PerID;

            // The filter uses SQLite's strftime on the current date and on pwld_dok.
            if (FilterOutExpired == true)
            {   //We REUSE this method to populate the previous cards they have used recently...
                sql += " AND((strftime('%Y-%m-01','now') - strftime('%Y-%m-01', pwld_dok)) <= 13)";
            }

            // PerID is a long, so only digits are joined into the SQL text.
            return DBUtil.GetDataTable(sql);
        }

        private void rbOneOff_CheckedChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// pnlCustomer visibility follows rbPer inside UpdateFormHeight, so the form resizes
        /// whenever the mode changes.
        /// </summary>
        private void rbPer_CheckedChanged(object sender, EventArgs e)
        {
            UpdateFormHeight();
        }
        /// <summary>
        /// Reacts to a new person in the lookup. It checks for pre-auths, falls back to new-card
        /// mode when there are none, stores the id, seeds the fixed amount once echo is active,
        /// then reloads both transaction lists.
        /// </summary>
        private void edPer_OnPerChanged(object sender, long? per_id)
        {
            // Only a positive id is treated as a real person.
            if (per_id != null && per_id.Value > 0)
            {
                //We want to see if they have any outstanding transactions...
                DataTable tbl = DBUtil.GetDataTable(@"SELECT * FROM pytran WHERE per_id=" + per_id.Value +
                                                                                           " AND tran_cancelled=0" +
                                                                                           " AND tran_type = 'PREAUTH'" +
                                    (m_disablePreAuth == true ? " AND tran_iscollected=1" : " AND tran_iscollected=0"));

                // Without matching pre-auths, the new-pre-auth option is disabled and new-card
                // mode is forced.
                if (tbl == null || tbl.Rows.Count == 0)
                {
                    //If no transactions exist, ensure that we are ordering a one-off customer...
                    rbOneOff.Checked = true;
                    rbPreAuth2.Enabled = false;
                }
            }
            else
            {
                // A cleared selection hides the customer panels only when the event comes from a
                // cPersonLookupPanel.
                if (sender is cPersonLookupPanel)
                {
                    rbOneOff.Checked = true;
                    pnlCustomer.Visible = false;

                    pnlUsingPrevTrans.Visible = false;
                    UpdateFormHeight();
                }
            }

            // Stored before the reloads below, which read PerID.
            this.m_perID = per_id;

            //Seed the card start/maxval values to the fixed amount
            if (m_fixedAmount != null && edAmount.Properties.MaxValue != m_fixedAmount && m_ignoreControls == false)
            {   
                // Seeds the amount and caps the editor's maximum at the fixed amount. It is
                // skipped while m_ignoreControls is true or once MaxValue already equals it.
                edAmount.EditValue = m_fixedAmount.Value;
                edAmount.Properties.MaxValue = m_fixedAmount.Value;
            }

            // Both lists are rebuilt for the new person, or for none.
            ReadPrevTransactions();
            ReadPreAuthTransactions();
        }

        /// <summary>
        /// Selecting all text on entry means typing replaces the existing value.
        /// </summary>
        private void OnControlEnter(object sender, EventArgs e)
        {
            ((BaseEdit)sender).SelectAll();
        }
        private void ed_EditValueChanged(object sender, EventArgs e)
        {
            UpdateDigitalDisplayFromCtrl(sender);
        }

        /// <summary>
        /// Maps a gateway card type to a pay-method id. VISA, MASTERCARD and AMERICAN_EXPRESS map
        /// to the credit-card method, MAESTRO to the debit-card method, and anything else to null.
        /// </summary>
        private long? GetPayMethodFromCardType(string aCardType)
        {
            // Upper-casing makes "visa" match too. A null card type throws here.
            aCardType = aCardType.ToUpper();

            switch (aCardType)
            {
                case "VISA" :
                    {
                        return cPayment.GetPayMethod(cPayment.eSearchMode.TopOne, null, cPayment.ePayType.Person, cPayment.ePaymentMethod.CreditCard, true).PayMethodID;
                    }

                case "MASTERCARD":
                    {
                        return cPayment.GetPayMethod(cPayment.eSearchMode.TopOne, null, cPayment.ePayType.Person, cPayment.ePaymentMethod.CreditCard, true).PayMethodID;
                    }

                case "AMERICAN_EXPRESS":
                    {
                        return cPayment.GetPayMethod(cPayment.eSearchMode.TopOne, null, cPayment.ePayType.Person, cPayment.ePaymentMethod.CreditCard, true).PayMethodID;
                    }

                case "MAESTRO":
                    {
                        // The only type mapped to the debit-card pay method.
                        return cPayment.GetPayMethod(cPayment.eSearchMode.TopOne, null, cPayment.ePayType.Person, cPayment.ePaymentMethod.DebitCard, true).PayMethodID;
                    }

                // Unlisted card types leave PayMethodID null.
                default: { return null; }
            }
        }

        /// <summary>
        /// Confirms with the user and then runs a sale or a refund. A Refund PerTransType switches
        /// the form into refund mode for this and all later clicks.
        /// </summary>
        private void btProcess_Click(object sender, EventArgs e)
        {
            // This only turns refund mode on; a later Sale type does not turn it off.
            if (this.PerTransType == eTerminalTransactionType.Refund)
            {
                m_isRefund = true;
            }

            // The return values of ProcessSale and ProcessRefund are not used here; outcomes reach
            // the user through the gauge and messages.
            if (m_isRefund == false)
            {
                if (MsgBox.Show(GetConfirmMsg("Sale", Amount_Value), "SALE TRANSACTION", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    ProcessSale();
            }
            else
            {
                if (MsgBox.Show(GetConfirmMsg("Refund", Amount_Value), "REFUND TRANSACTION", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    ProcessRefund();
            }
        }

        /// <summary>
        /// Reveals the pre-auth panel and hides the button that opened it.
        /// </summary>
        private void btPreAuth_Click(object sender, EventArgs e)
        {
            // Hiding the button stops the panel being opened twice.
            btPreAuth.Visible = false;

            pnlPreAuth.Enabled = true;
            pnlPreAuth.Visible = true;
        }

        /// <summary>
        /// Toggles the gateway log panel. Both lbTerminalLog and linkLabel2 are wired to this
        /// handler.
        /// </summary>
        private void lbTerminalLog_Click(object sender, EventArgs e)
        {
            // The new state is the opposite of the current visibility.
            bool isVis = !this.pnlLog.Visible;

            pnlLog.Visible = isVis;
            lbTerminalLog.Text = (isVis == true ? "WORLDPAY GATEWAY LOG" : "CARD TERMINAL");

            // On hiding the log, the gauge is blanked; the width-1 format of an empty string
            // yields a single space.
            if (isVis == false)
                SetDigitialDisplay(String.Format("{0,1}", ""));

            // The log panel's height is added or removed by the resize.
            UpdateFormHeight();
        }
        /// <summary>
        /// The display panel and the button and merchant panels are shown opposite to each other.
        /// </summary>
        private void ShowTerminal(bool MakeVisible)
        {
            pnlDigitalDisplay.Visible = MakeVisible;
            pnlButtons.Visible = !MakeVisible;
            panel1.Visible = !MakeVisible;
        }
        private void lbSetupAccount_Click(object sender, EventArgs e)
        {
        }

        private void lbMMS_Click(object sender, EventArgs e)
        {
        }

        private void lbTransactionLog_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens the previous-card menu at the label's top-left corner; choosing an item runs
        /// tsiPrevTrans_Click.
        /// </summary>
        private void lbPrevTrans_Click(object sender, EventArgs e)
        {
            // The point is relative to lbPrevTrans, not to the form.
            cmsPrevTrans.Show(lbPrevTrans, new Point(0,0));
        }
        private void lbUseNewCard_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Disposes the designer container, which owns the context menu and validation provider,
        /// before the base form disposes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Container for components created with it in InitializeComponent (cmsPrevTrans and
        /// dxValidationProvider1).
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraGauges.Win.GaugeControl gaugeControl1;
        private DevExpress.XtraGauges.Win.Gauges.Digital.DigitalBackgroundLayerComponent digitalBackgroundLayerComponent1;
        private DevExpress.XtraEditors.TextEdit edAddress1;
        private DevExpress.XtraEditors.LabelControl label7;
        private DevExpress.XtraEditors.LabelControl label8;
        private DevExpress.XtraEditors.TextEdit edAddress2;
        private DevExpress.XtraEditors.LabelControl label9;
        private DevExpress.XtraEditors.TextEdit edAddress3;
        private DevExpress.XtraEditors.LabelControl label11;
        private DevExpress.XtraEditors.TextEdit edTownCity;
        private DevExpress.XtraEditors.LabelControl label13;
        private DevExpress.XtraEditors.TextEdit edCounty;
        private DevExpress.XtraEditors.LabelControl label12;
        private DevExpress.XtraEditors.SimpleButton btProcess;
        private DevExpress.XtraEditors.CalcEdit edAmount;
        private DevExpress.XtraEditors.LabelControl label14;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SimpleButton btCancel;
        /// <summary>
        /// Set to 36 digits, which matches the width SetDigitialDisplay centres to.
        /// </summary>
        private DevExpress.XtraGauges.Win.Gauges.Digital.DigitalGauge digitalGauge1;
        private DevExpress.XtraEditors.ComboBoxEdit edCountry;
        private DevExpress.XtraEditors.LabelControl label10;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider dxValidationProvider1;
        private DevExpress.XtraEditors.MemoEdit memo1;
        private DraraTix.HyperlinkLabel lbTerminalLog;
        private DevExpress.XtraEditors.LabelControl label15;
        private DevExpress.XtraEditors.ButtonEdit edPostcode;
        /// <summary>
        /// Its visible children's heights drive UpdateFormHeight.
        /// </summary>
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.Panel pnlSetup;
        private System.Windows.Forms.Panel panel3;
        protected System.Windows.Forms.PictureBox imgInfo;
        private DevExpress.XtraEditors.LabelControl label16;
        private DraraTix.HyperlinkLabel lbSetupAccount;
        private MyPerLookupEdit edPer;
        /// <summary>
        /// rbOneOff and rbPer share radio group 1, so checking one unchecks the other.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit rbOneOff;
        private DevExpress.XtraEditors.CheckEdit rbPer;
        private System.Windows.Forms.Panel pnlLog;
        private System.Windows.Forms.Panel pnlCustomer;
        private System.Windows.Forms.Panel pnlDigitalDisplay;
        private System.Windows.Forms.Panel pnlCard;
        private System.Windows.Forms.Panel pnlButtons;
        private DraraTix.HyperlinkLabel lbMMS;
        private DevExpress.XtraEditors.LabelControl label20;
        private System.Windows.Forms.Panel panel2;
        private DraraTix.HyperlinkLabel lbTransactionLog;
        private DevExpress.XtraEditors.LabelControl label21;
        private DraraTix.HyperlinkLabel lbSetupAccount2;
        private DevExpress.XtraEditors.CheckEdit cbEmailReceipt;
        private DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraEditors.TextEdit edCardholderName;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        internal DevExpress.XtraEditors.TextEdit edCardNum;
        internal DevExpress.XtraEditors.TextEdit edStartDate;
        internal DevExpress.XtraEditors.TextEdit edExpiryDate;
        private DevExpress.XtraEditors.TextEdit edIssueNum;
        internal DevExpress.XtraEditors.TextEdit edCVC;
        private DevExpress.XtraEditors.LabelControl label5;
        private DevExpress.XtraEditors.LabelControl label4;
        private DevExpress.XtraEditors.LabelControl label6;
        private DevExpress.XtraEditors.LabelControl label18;
        private DevExpress.XtraEditors.LabelControl label19;
        /// <summary>
        /// Its Tag holds the selected previous-transaction DataRow, or null for the prompt and
        /// placeholder items.
        /// </summary>
        private DraraTix.HyperlinkLabel lbPrevTrans;
        /// <summary>
        /// Rebuilt by ReadPrevTransactions and shown by lbPrevTrans_Click.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip cmsPrevTrans;
        private MyHelpTip myHelpTip1;
        private System.Windows.Forms.Panel pnlUsingPrevTrans;
        private DevExpress.XtraEditors.LabelControl label3;
        private DraraTix.HyperlinkLabel lbUseNewCard;
        private DevExpress.XtraEditors.LabelControl lbPrevCard;
        private DevExpress.XtraEditors.LabelControl label17;
        private DevExpress.XtraEditors.LabelControl lbClinic;
        private DevExpress.XtraEditors.SimpleButton btPreAuth;
        private ZenleVo.BorderedPanel pnlPreAuth;
        private DevExpress.XtraEditors.CalcEdit edPreAuthAmount;
        private DevExpress.XtraEditors.LabelControl label22;
        private DevExpress.XtraEditors.LabelControl label23;
        private DevExpress.XtraEditors.SimpleButton btCollectPreAuth;
        /// <summary>
        /// rbPreAuth1 and rbPreAuth2 share radio group 2, so SelectedPreAuthTrans can test
        /// rbPreAuth1 alone.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit rbPreAuth2;
        private DevExpress.XtraEditors.CheckEdit rbPreAuth1;
        private System.Windows.Forms.LinkLabel linkLabel2;
        private System.Windows.Forms.LinkLabel linkLabel1;

        /// <summary>
        /// Builds the layout. The editor Tags set here drive UpdateDigitalDisplayFromCtrl.
        /// pnlMain's children are added bottom-up because WinForms docks the last-added control
        /// first, which puts the display at the top and the log panel lowest. The 720 client height
        /// is replaced by UpdateFormHeight once the form is shown, and btCancel as CancelButton
        /// lets Esc close the dialog with Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gaugeControl1 = new DevExpress.XtraGauges.Win.GaugeControl();
            this.digitalGauge1 = new DevExpress.XtraGauges.Win.Gauges.Digital.DigitalGauge();
            this.digitalBackgroundLayerComponent1 = new DevExpress.XtraGauges.Win.Gauges.Digital.DigitalBackgroundLayerComponent();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.pnlDigitalDisplay = new System.Windows.Forms.Panel();
            this.lbTerminalLog = new DraraTix.HyperlinkLabel();
            this.linkLabel2 = new System.Windows.Forms.LinkLabel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label17 = new DevExpress.XtraEditors.LabelControl();
            this.lbClinic = new DevExpress.XtraEditors.LabelControl();
            this.edPer = new MyPerLookupEdit();
            this.rbOneOff = new DevExpress.XtraEditors.CheckEdit();
            this.rbPer = new DevExpress.XtraEditors.CheckEdit();
            this.pnlCustomer = new System.Windows.Forms.Panel();
            this.pnlUsingPrevTrans = new System.Windows.Forms.Panel();
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            this.lbPrevCard = new DevExpress.XtraEditors.LabelControl();
            this.lbPrevTrans = new DraraTix.HyperlinkLabel();
            this.lbUseNewCard = new DraraTix.HyperlinkLabel();
            this.pnlCard = new System.Windows.Forms.Panel();
            this.label19 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.edCardNum = new DevExpress.XtraEditors.TextEdit();
            this.label5 = new DevExpress.XtraEditors.LabelControl();
            this.edStartDate = new DevExpress.XtraEditors.TextEdit();
            this.label4 = new DevExpress.XtraEditors.LabelControl();
            this.edExpiryDate = new DevExpress.XtraEditors.TextEdit();
            this.label6 = new DevExpress.XtraEditors.LabelControl();
            this.edIssueNum = new DevExpress.XtraEditors.TextEdit();
            this.label18 = new DevExpress.XtraEditors.LabelControl();
            this.edCVC = new DevExpress.XtraEditors.TextEdit();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.edCardholderName = new DevExpress.XtraEditors.TextEdit();
            this.label12 = new DevExpress.XtraEditors.LabelControl();
            this.label7 = new DevExpress.XtraEditors.LabelControl();
            this.edAddress1 = new DevExpress.XtraEditors.TextEdit();
            this.label8 = new DevExpress.XtraEditors.LabelControl();
            this.edAddress2 = new DevExpress.XtraEditors.TextEdit();
            this.label9 = new DevExpress.XtraEditors.LabelControl();
            this.edAddress3 = new DevExpress.XtraEditors.TextEdit();
            this.label11 = new DevExpress.XtraEditors.LabelControl();
            this.edTownCity = new DevExpress.XtraEditors.TextEdit();
            this.label13 = new DevExpress.XtraEditors.LabelControl();
            this.edCounty = new DevExpress.XtraEditors.TextEdit();
            this.label15 = new DevExpress.XtraEditors.LabelControl();
            this.edPostcode = new DevExpress.XtraEditors.ButtonEdit();
            this.label10 = new DevExpress.XtraEditors.LabelControl();
            this.edCountry = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.label14 = new DevExpress.XtraEditors.LabelControl();
            this.edAmount = new DevExpress.XtraEditors.CalcEdit();
            this.cbEmailReceipt = new DevExpress.XtraEditors.CheckEdit();
            this.pnlPreAuth = new ZenleVo.BorderedPanel();
            this.label23 = new DevExpress.XtraEditors.LabelControl();
            this.rbPreAuth1 = new DevExpress.XtraEditors.CheckEdit();
            this.rbPreAuth2 = new DevExpress.XtraEditors.CheckEdit();
            this.label22 = new DevExpress.XtraEditors.LabelControl();
            this.edPreAuthAmount = new DevExpress.XtraEditors.CalcEdit();
            this.btCollectPreAuth = new DevExpress.XtraEditors.SimpleButton();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.pnlSetup = new System.Windows.Forms.Panel();
            this.imgInfo = new System.Windows.Forms.PictureBox();
            this.label16 = new DevExpress.XtraEditors.LabelControl();
            this.lbSetupAccount = new DraraTix.HyperlinkLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label20 = new DevExpress.XtraEditors.LabelControl();
            this.lbMMS = new DraraTix.HyperlinkLabel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label21 = new DevExpress.XtraEditors.LabelControl();
            this.lbTransactionLog = new DraraTix.HyperlinkLabel();
            this.lbSetupAccount2 = new DraraTix.HyperlinkLabel();
            this.pnlLog = new System.Windows.Forms.Panel();
            this.memo1 = new DevExpress.XtraEditors.MemoEdit();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btProcess = new DevExpress.XtraEditors.SimpleButton();
            this.btPreAuth = new DevExpress.XtraEditors.SimpleButton();
            this.btCancel = new DevExpress.XtraEditors.SimpleButton();
            this.cmsPrevTrans = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.dxValidationProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider(this.components);
            this.myHelpTip1 = new MyHelpTip();
            this.pnlMain.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // gaugeControl1
            // 
            this.gaugeControl1.Gauges.AddRange(new DevExpress.XtraGauges.Base.IGauge[] { this.digitalGauge1 });
            this.gaugeControl1.Location = new System.Drawing.Point(8, 8);
            this.gaugeControl1.Name = "gaugeControl1";
            this.gaugeControl1.Size = new System.Drawing.Size(584, 60);
            // 
            // digitalGauge1
            // 
            this.digitalGauge1.BackgroundLayers.AddRange(new DevExpress.XtraGauges.Win.Gauges.Digital.DigitalBackgroundLayerComponent[] { this.digitalBackgroundLayerComponent1 });
            this.digitalGauge1.Bounds = new System.Drawing.Rectangle(0, 0, 584, 60);
            this.digitalGauge1.DigitCount = 36;
            this.digitalGauge1.Name = "digitalGauge1";
            this.digitalGauge1.Text = "";
            // 
            // digitalBackgroundLayerComponent1
            // 
            this.digitalBackgroundLayerComponent1.Name = "digitalBackgroundLayerComponent1";
            // 
            // lbTerminalLog
            // 
            this.lbTerminalLog.Location = new System.Drawing.Point(8, 72);
            this.lbTerminalLog.Name = "lbTerminalLog";
            this.lbTerminalLog.Text = "CARD TERMINAL";
            this.lbTerminalLog.Click += new System.EventHandler(this.lbTerminalLog_Click);
            // 
            // linkLabel2
            // 
            this.linkLabel2.AutoSize = true;
            this.linkLabel2.Location = new System.Drawing.Point(480, 72);
            this.linkLabel2.Name = "linkLabel2";
            this.linkLabel2.Text = "Gateway log";
            this.linkLabel2.Click += new System.EventHandler(this.lbTerminalLog_Click);
            // 
            // pnlDigitalDisplay
            // 
            this.pnlDigitalDisplay.Controls.Add(this.gaugeControl1);
            this.pnlDigitalDisplay.Controls.Add(this.lbTerminalLog);
            this.pnlDigitalDisplay.Controls.Add(this.linkLabel2);
            this.pnlDigitalDisplay.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDigitalDisplay.Name = "pnlDigitalDisplay";
            this.pnlDigitalDisplay.Size = new System.Drawing.Size(600, 92);
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(8, 10);
            this.label17.Name = "label17";
            this.label17.Text = "Clinic:";
            // 
            // lbClinic
            // 
            this.lbClinic.Location = new System.Drawing.Point(120, 10);
            this.lbClinic.Name = "lbClinic";
            this.lbClinic.Text = "";
            // 
            // rbOneOff
            // 
            this.rbOneOff.EditValue = true;
            this.rbOneOff.Location = new System.Drawing.Point(8, 34);
            this.rbOneOff.Name = "rbOneOff";
            this.rbOneOff.Properties.Caption = "Enter new card details";
            this.rbOneOff.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbOneOff.Properties.RadioGroupIndex = 1;
            this.rbOneOff.Size = new System.Drawing.Size(250, 20);
            this.rbOneOff.CheckedChanged += new System.EventHandler(this.rbOneOff_CheckedChanged);
            // 
            // rbPer
            // 
            this.rbPer.Location = new System.Drawing.Point(300, 34);
            this.rbPer.Name = "rbPer";
            this.rbPer.Properties.Caption = "Use a card from a previous transaction";
            this.rbPer.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbPer.Properties.RadioGroupIndex = 1;
            this.rbPer.Size = new System.Drawing.Size(290, 20);
            this.rbPer.TabStop = false;
            this.rbPer.CheckedChanged += new System.EventHandler(this.rbPer_CheckedChanged);
            // 
            // edPer
            // 
            this.edPer.Location = new System.Drawing.Point(8, 60);
            this.edPer.Name = "edPer";
            this.edPer.Size = new System.Drawing.Size(584, 22);
            this.edPer.OnPerChanged += this.edPer_OnPerChanged;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.label17);
            this.panel3.Controls.Add(this.lbClinic);
            this.panel3.Controls.Add(this.rbOneOff);
            this.panel3.Controls.Add(this.rbPer);
            this.panel3.Controls.Add(this.edPer);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(600, 90);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(8, 8);
            this.label3.Name = "label3";
            this.label3.Text = "Previous card:";
            // 
            // lbPrevCard
            // 
            this.lbPrevCard.Location = new System.Drawing.Point(120, 8);
            this.lbPrevCard.Name = "lbPrevCard";
            this.lbPrevCard.Text = "";
            // 
            // lbPrevTrans
            // 
            this.lbPrevTrans.Location = new System.Drawing.Point(8, 30);
            this.lbPrevTrans.Name = "lbPrevTrans";
            this.lbPrevTrans.Text = "PRESS HERE TO SELECT A PREVIOUS TRANSACTION";
            this.lbPrevTrans.Click += new System.EventHandler(this.lbPrevTrans_Click);
            // 
            // lbUseNewCard
            // 
            this.lbUseNewCard.Location = new System.Drawing.Point(8, 52);
            this.lbUseNewCard.Name = "lbUseNewCard";
            this.lbUseNewCard.Text = "Use a new card";
            this.lbUseNewCard.Click += new System.EventHandler(this.lbUseNewCard_Click);
            // 
            // pnlUsingPrevTrans
            // 
            this.pnlUsingPrevTrans.Controls.Add(this.label3);
            this.pnlUsingPrevTrans.Controls.Add(this.lbPrevCard);
            this.pnlUsingPrevTrans.Controls.Add(this.lbPrevTrans);
            this.pnlUsingPrevTrans.Controls.Add(this.lbUseNewCard);
            this.pnlUsingPrevTrans.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlUsingPrevTrans.Name = "pnlUsingPrevTrans";
            // 
            // pnlCustomer
            // 
            this.pnlCustomer.Controls.Add(this.pnlUsingPrevTrans);
            this.pnlCustomer.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCustomer.Name = "pnlCustomer";
            this.pnlCustomer.Size = new System.Drawing.Size(600, 76);
            this.pnlCustomer.Visible = false;
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(8, 8);
            this.label19.Name = "label19";
            this.label19.Text = "CARD DETAILS";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(8, 34);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Text = "Card Number";
            // 
            // edCardNum
            // 
            this.edCardNum.Location = new System.Drawing.Point(140, 31);
            this.edCardNum.Name = "edCardNum";
            this.edCardNum.Size = new System.Drawing.Size(220, 22);
            this.edCardNum.Tag = "CardNum_Value";
            this.edCardNum.EditValueChanged += new System.EventHandler(this.ed_EditValueChanged);
            this.edCardNum.Enter += new System.EventHandler(this.OnControlEnter);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(8, 62);
            this.label5.Name = "label5";
            this.label5.Text = "Start Date (MM/YY)";
            // 
            // edStartDate
            // 
            this.edStartDate.Location = new System.Drawing.Point(140, 59);
            this.edStartDate.Name = "edStartDate";
            this.edStartDate.Properties.MaxLength = 5;
            this.edStartDate.Size = new System.Drawing.Size(60, 22);
            this.edStartDate.Enter += new System.EventHandler(this.OnControlEnter);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(220, 62);
            this.label4.Name = "label4";
            this.label4.Text = "Expiry Date (MM/YY)";
            // 
            // edExpiryDate
            // 
            this.edExpiryDate.Location = new System.Drawing.Point(340, 59);
            this.edExpiryDate.Name = "edExpiryDate";
            this.edExpiryDate.Properties.MaxLength = 5;
            this.edExpiryDate.Size = new System.Drawing.Size(60, 22);
            this.edExpiryDate.EditValueChanged += new System.EventHandler(this.ed_EditValueChanged);
            this.edExpiryDate.Enter += new System.EventHandler(this.OnControlEnter);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(8, 90);
            this.label6.Name = "label6";
            this.label6.Text = "Issue No.";
            // 
            // edIssueNum
            // 
            this.edIssueNum.Location = new System.Drawing.Point(140, 87);
            this.edIssueNum.Name = "edIssueNum";
            this.edIssueNum.Properties.MaxLength = 2;
            this.edIssueNum.Size = new System.Drawing.Size(60, 22);
            this.edIssueNum.Enter += new System.EventHandler(this.OnControlEnter);
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(220, 90);
            this.label18.Name = "label18";
            this.label18.Text = "CVC";
            // 
            // edCVC
            // 
            this.edCVC.Location = new System.Drawing.Point(340, 87);
            this.edCVC.Name = "edCVC";
            this.edCVC.Properties.MaxLength = 4;
            this.edCVC.Size = new System.Drawing.Size(60, 22);
            this.edCVC.Enter += new System.EventHandler(this.OnControlEnter);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 118);
            this.label1.Name = "label1";
            this.label1.Text = "Cardholder Name";
            // 
            // edCardholderName
            // 
            this.edCardholderName.Location = new System.Drawing.Point(140, 115);
            this.edCardholderName.Name = "edCardholderName";
            this.edCardholderName.Size = new System.Drawing.Size(300, 22);
            this.edCardholderName.Tag = "Cardholder_Value";
            this.edCardholderName.EditValueChanged += new System.EventHandler(this.ed_EditValueChanged);
            this.edCardholderName.Enter += new System.EventHandler(this.OnControlEnter);
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(8, 148);
            this.label12.Name = "label12";
            this.label12.Text = "BILLING ADDRESS";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(8, 174);
            this.label7.Name = "label7";
            this.label7.Text = "Address 1";
            // 
            // edAddress1
            // 
            this.edAddress1.Location = new System.Drawing.Point(140, 171);
            this.edAddress1.Name = "edAddress1";
            this.edAddress1.Size = new System.Drawing.Size(300, 22);
            this.edAddress1.Tag = "Address1_Value";
            this.edAddress1.EditValueChanged += new System.EventHandler(this.ed_EditValueChanged);
            this.edAddress1.Enter += new System.EventHandler(this.OnControlEnter);
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(8, 202);
            this.label8.Name = "label8";
            this.label8.Text = "Address 2";
            // 
            // edAddress2
            // 
            this.edAddress2.Location = new System.Drawing.Point(140, 199);
            this.edAddress2.Name = "edAddress2";
            this.edAddress2.Size = new System.Drawing.Size(300, 22);
            this.edAddress2.Tag = "Address2_Value";
            this.edAddress2.EditValueChanged += new System.EventHandler(this.ed_EditValueChanged);
            this.edAddress2.Enter += new System.EventHandler(this.OnControlEnter);
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(8, 230);
            this.label9.Name = "label9";
            this.label9.Text = "Address 3";
            // 
            // edAddress3
            // 
            this.edAddress3.Location = new System.Drawing.Point(140, 227);
            this.edAddress3.Name = "edAddress3";
            this.edAddress3.Size = new System.Drawing.Size(300, 22);
            this.edAddress3.Tag = "Address3_Value";
            this.edAddress3.EditValueChanged += new System.EventHandler(this.ed_EditValueChanged);
            this.edAddress3.Enter += new System.EventHandler(this.OnControlEnter);
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(8, 258);
            this.label11.Name = "label11";
            this.label11.Text = "Town/City";
            // 
            // edTownCity
            // 
            this.edTownCity.Location = new System.Drawing.Point(140, 255);
            this.edTownCity.Name = "edTownCity";
            this.edTownCity.Size = new System.Drawing.Size(300, 22);
            this.edTownCity.Tag = "TownCity_Value";
            this.edTownCity.EditValueChanged += new System.EventHandler(this.ed_EditValueChanged);
            this.edTownCity.Enter += new System.EventHandler(this.OnControlEnter);
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(8, 286);
            this.label13.Name = "label13";
            this.label13.Text = "County";
            // 
            // edCounty
            // 
            this.edCounty.Location = new System.Drawing.Point(140, 283);
            this.edCounty.Name = "edCounty";
            this.edCounty.Size = new System.Drawing.Size(300, 22);
            this.edCounty.Tag = "County_Value";
            this.edCounty.EditValueChanged += new System.EventHandler(this.ed_EditValueChanged);
            this.edCounty.Enter += new System.EventHandler(this.OnControlEnter);
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(8, 314);
            this.label15.Name = "label15";
            this.label15.Text = "Postcode";
            // 
            // edPostcode
            // 
            this.edPostcode.Location = new System.Drawing.Point(140, 311);
            this.edPostcode.Name = "edPostcode";
            this.edPostcode.Size = new System.Drawing.Size(120, 22);
            this.edPostcode.Tag = "Postcode_Value";
            this.edPostcode.EditValueChanged += new System.EventHandler(this.ed_EditValueChanged);
            this.edPostcode.Enter += new System.EventHandler(this.OnControlEnter);
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(280, 314);
            this.label10.Name = "label10";
            this.label10.Text = "Country";
            // 
            // edCountry
            // 
            this.edCountry.EditValue = "GB";
            this.edCountry.Location = new System.Drawing.Point(340, 311);
            this.edCountry.Name = "edCountry";
            this.edCountry.Properties.Items.AddRange(new object[] { "GB" });
            this.edCountry.Size = new System.Drawing.Size(100, 22);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(8, 344);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Text = "TRANSACTION";
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(8, 370);
            this.label14.Name = "label14";
            this.label14.Text = "Amount";
            // 
            // edAmount
            // 
            this.edAmount.EditValue = 0.00M;
            this.edAmount.Location = new System.Drawing.Point(140, 367);
            this.edAmount.Name = "edAmount";
            this.edAmount.Size = new System.Drawing.Size(120, 22);
            this.edAmount.Tag = "Amount_Value";
            this.edAmount.EditValueChanged += new System.EventHandler(this.ed_EditValueChanged);
            this.edAmount.Enter += new System.EventHandler(this.OnControlEnter);
            // 
            // cbEmailReceipt
            // 
            this.cbEmailReceipt.Location = new System.Drawing.Point(280, 368);
            this.cbEmailReceipt.Name = "cbEmailReceipt";
            this.cbEmailReceipt.Properties.Caption = "Email a receipt to the cardholder";
            this.cbEmailReceipt.Size = new System.Drawing.Size(300, 20);
            // 
            // pnlCard
            // 
            this.pnlCard.Controls.Add(this.label19);
            this.pnlCard.Controls.Add(this.labelControl3);
            this.pnlCard.Controls.Add(this.edCardNum);
            this.pnlCard.Controls.Add(this.label5);
            this.pnlCard.Controls.Add(this.edStartDate);
            this.pnlCard.Controls.Add(this.label4);
            this.pnlCard.Controls.Add(this.edExpiryDate);
            this.pnlCard.Controls.Add(this.label6);
            this.pnlCard.Controls.Add(this.edIssueNum);
            this.pnlCard.Controls.Add(this.label18);
            this.pnlCard.Controls.Add(this.edCVC);
            this.pnlCard.Controls.Add(this.label1);
            this.pnlCard.Controls.Add(this.edCardholderName);
            this.pnlCard.Controls.Add(this.label12);
            this.pnlCard.Controls.Add(this.label7);
            this.pnlCard.Controls.Add(this.edAddress1);
            this.pnlCard.Controls.Add(this.label8);
            this.pnlCard.Controls.Add(this.edAddress2);
            this.pnlCard.Controls.Add(this.label9);
            this.pnlCard.Controls.Add(this.edAddress3);
            this.pnlCard.Controls.Add(this.label11);
            this.pnlCard.Controls.Add(this.edTownCity);
            this.pnlCard.Controls.Add(this.label13);
            this.pnlCard.Controls.Add(this.edCounty);
            this.pnlCard.Controls.Add(this.label15);
            this.pnlCard.Controls.Add(this.edPostcode);
            this.pnlCard.Controls.Add(this.label10);
            this.pnlCard.Controls.Add(this.edCountry);
            this.pnlCard.Controls.Add(this.labelControl1);
            this.pnlCard.Controls.Add(this.label14);
            this.pnlCard.Controls.Add(this.edAmount);
            this.pnlCard.Controls.Add(this.cbEmailReceipt);
            this.pnlCard.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCard.Name = "pnlCard";
            this.pnlCard.Size = new System.Drawing.Size(600, 400);
            // 
            // label23
            // 
            this.label23.Location = new System.Drawing.Point(8, 8);
            this.label23.Name = "label23";
            this.label23.Text = "PRE-AUTHORISED TRANSACTION";
            // 
            // rbPreAuth1
            // 
            this.rbPreAuth1.Location = new System.Drawing.Point(8, 30);
            this.rbPreAuth1.Name = "rbPreAuth1";
            this.rbPreAuth1.Properties.Caption = "NONE AVAIALBLE FOR THIS CUSTOMER (USING THIS TERMINAL)";
            this.rbPreAuth1.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbPreAuth1.Properties.RadioGroupIndex = 2;
            this.rbPreAuth1.Size = new System.Drawing.Size(580, 20);
            this.rbPreAuth1.TabStop = false;
            this.rbPreAuth1.CheckedChanged += new System.EventHandler(this.cePreAuthTrans_CheckedChanged);
            // 
            // rbPreAuth2
            // 
            this.rbPreAuth2.Location = new System.Drawing.Point(8, 54);
            this.rbPreAuth2.Name = "rbPreAuth2";
            this.rbPreAuth2.Properties.Caption = "New pre-authorisation";
            this.rbPreAuth2.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbPreAuth2.Properties.RadioGroupIndex = 2;
            this.rbPreAuth2.Size = new System.Drawing.Size(300, 20);
            this.rbPreAuth2.TabStop = false;
            this.rbPreAuth2.CheckedChanged += new System.EventHandler(this.cePreAuthTrans_CheckedChanged);
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(8, 84);
            this.label22.Name = "label22";
            this.label22.Text = "Pre-authorised amount";
            // 
            // edPreAuthAmount
            // 
            this.edPreAuthAmount.EditValue = 0.00M;
            this.edPreAuthAmount.Location = new System.Drawing.Point(140, 81);
            this.edPreAuthAmount.Name = "edPreAuthAmount";
            this.edPreAuthAmount.Size = new System.Drawing.Size(120, 22);
            // 
            // btCollectPreAuth
            // 
            this.btCollectPreAuth.Location = new System.Drawing.Point(280, 80);
            this.btCollectPreAuth.Name = "btCollectPreAuth";
            this.btCollectPreAuth.Size = new System.Drawing.Size(120, 24);
            this.btCollectPreAuth.Text = "Collect";
            this.btCollectPreAuth.Click += new System.EventHandler(this.btCollectPreAuth_Click);
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(420, 85);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Text = "Remove pre-authorisation";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbRemovePreAuth_LinkClicked);
            // 
            // pnlPreAuth
            // 
            this.pnlPreAuth.Controls.Add(this.label23);
            this.pnlPreAuth.Controls.Add(this.rbPreAuth1);
            this.pnlPreAuth.Controls.Add(this.rbPreAuth2);
            this.pnlPreAuth.Controls.Add(this.label22);
            this.pnlPreAuth.Controls.Add(this.edPreAuthAmount);
            this.pnlPreAuth.Controls.Add(this.btCollectPreAuth);
            this.pnlPreAuth.Controls.Add(this.linkLabel1);
            this.pnlPreAuth.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlPreAuth.Name = "pnlPreAuth";
            this.pnlPreAuth.Size = new System.Drawing.Size(600, 112);
            this.pnlPreAuth.Visible = false;
            // 
            // imgInfo
            // 
            this.imgInfo.Location = new System.Drawing.Point(8, 8);
            this.imgInfo.Name = "imgInfo";
            this.imgInfo.Size = new System.Drawing.Size(32, 32);
            this.imgInfo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.imgInfo.TabStop = false;
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(48, 8);
            this.label16.Name = "label16";
            this.label16.Text = "No Worldpay account has been set up for this clinic.";
            // 
            // lbSetupAccount
            // 
            this.lbSetupAccount.Location = new System.Drawing.Point(48, 26);
            this.lbSetupAccount.Name = "lbSetupAccount";
            this.lbSetupAccount.Text = "Set up a Worldpay account";
            this.lbSetupAccount.Click += new System.EventHandler(this.lbSetupAccount_Click);
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(8, 4);
            this.label20.Name = "label20";
            this.label20.Text = "Merchant services:";
            // 
            // lbMMS
            // 
            this.lbMMS.Location = new System.Drawing.Point(140, 4);
            this.lbMMS.Name = "lbMMS";
            this.lbMMS.Text = "Open merchant services";
            this.lbMMS.Click += new System.EventHandler(this.lbMMS_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label20);
            this.panel1.Controls.Add(this.lbMMS);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(600, 24);
            // 
            // label21
            // 
            this.label21.Location = new System.Drawing.Point(8, 4);
            this.label21.Name = "label21";
            this.label21.Text = "Transactions:";
            // 
            // lbTransactionLog
            // 
            this.lbTransactionLog.Location = new System.Drawing.Point(140, 4);
            this.lbTransactionLog.Name = "lbTransactionLog";
            this.lbTransactionLog.Text = "Transaction log";
            this.lbTransactionLog.Click += new System.EventHandler(this.lbTransactionLog_Click);
            // 
            // lbSetupAccount2
            // 
            this.lbSetupAccount2.Location = new System.Drawing.Point(300, 4);
            this.lbSetupAccount2.Name = "lbSetupAccount2";
            this.lbSetupAccount2.Text = "Account setup";
            this.lbSetupAccount2.Click += new System.EventHandler(this.lbSetupAccount_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label21);
            this.panel2.Controls.Add(this.lbTransactionLog);
            this.panel2.Controls.Add(this.lbSetupAccount2);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(600, 24);
            // 
            // pnlSetup
            // 
            this.pnlSetup.Controls.Add(this.imgInfo);
            this.pnlSetup.Controls.Add(this.label16);
            this.pnlSetup.Controls.Add(this.lbSetupAccount);
            this.pnlSetup.Controls.Add(this.panel1);
            this.pnlSetup.Controls.Add(this.panel2);
            this.pnlSetup.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSetup.Name = "pnlSetup";
            this.pnlSetup.Size = new System.Drawing.Size(600, 96);
            // 
            // memo1
            // 
            this.memo1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.memo1.Name = "memo1";
            this.memo1.Properties.ReadOnly = true;
            // 
            // pnlLog
            // 
            this.pnlLog.Controls.Add(this.memo1);
            this.pnlLog.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlLog.Name = "pnlLog";
            this.pnlLog.Size = new System.Drawing.Size(600, 120);
            this.pnlLog.Visible = false;
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.pnlLog);
            this.pnlMain.Controls.Add(this.pnlSetup);
            this.pnlMain.Controls.Add(this.pnlPreAuth);
            this.pnlMain.Controls.Add(this.pnlCard);
            this.pnlMain.Controls.Add(this.pnlCustomer);
            this.pnlMain.Controls.Add(this.panel3);
            this.pnlMain.Controls.Add(this.pnlDigitalDisplay);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Name = "pnlMain";
            // 
            // btProcess
            // 
            this.btProcess.Location = new System.Drawing.Point(8, 8);
            this.btProcess.Name = "btProcess";
            this.btProcess.Size = new System.Drawing.Size(140, 30);
            this.btProcess.Text = "Process";
            this.btProcess.Click += new System.EventHandler(this.btProcess_Click);
            // 
            // btPreAuth
            // 
            this.btPreAuth.Location = new System.Drawing.Point(156, 8);
            this.btPreAuth.Name = "btPreAuth";
            this.btPreAuth.Size = new System.Drawing.Size(140, 30);
            this.btPreAuth.Text = "Pre-Authorise";
            this.btPreAuth.Click += new System.EventHandler(this.btPreAuth_Click);
            // 
            // btCancel
            // 
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(452, 8);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(140, 30);
            this.btCancel.Text = "Close";
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btProcess);
            this.pnlButtons.Controls.Add(this.btPreAuth);
            this.pnlButtons.Controls.Add(this.btCancel);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(600, 46);
            // 
            // cmsPrevTrans
            // 
            this.cmsPrevTrans.Name = "cmsPrevTrans";
            // 
            // frmWorldpayTerminal
            // 
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(600, 720);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlButtons);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmWorldpayTerminal";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Worldpay Terminal";
            this.Load += new System.EventHandler(this.frmWorldpayTerminal_Load);
            this.Shown += new System.EventHandler(this.frmWorldpayTerminal_Shown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmWorldpayTerminal_FormClosed);
            this.pnlMain.ResumeLayout(false);
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

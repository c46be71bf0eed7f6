/*
 * Runs one card-terminal dialog over the shared terminal instance that BPDQGlobal hands out. When
 * the form is first shown it checks the terminal's setup, shapes the PreAuth, Sale and Refund
 * buttons from PerTransType, and lists the terminal's serial. A button or card-not-present menu
 * item validates the terminal and amount, subscribes this form's four handlers to the terminal's
 * events, sends the request and keeps the returned request id in m_requestID. From then on the
 * terminal's events drive the form: signature questions, display refreshes, and on finish or
 * exception FinalizePDQTransaction unsubscribes, re-enables the panels and hands the result to
 * LogToDB. m_currentTransType is shared across these steps and decides how, or whether, the result
 * is written to the database.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGauges.Base;
using DevExpress.XtraGauges.Win;
using DevExpress.XtraGauges.Win.Gauges.Digital;
using DevExpress.XtraGauges.Core.Drawing;
using FenleRel;
using System.Windows.Forms;
using System;
using System.Drawing;

namespace ClinicOffice
{
    /// <summary>
    /// Implements IPayTerminal; the Shown handler reads ClinicID and PerTransType, so they take
    /// effect only if set before the form is shown, and LogToDB reads PerID and PayID when it
    /// writes each result.
    /// </summary>
    public class frmDOJOCardTerminal : DevExpress.XtraEditors.XtraForm, IPayTerminal
    {
        private bool m_fixedPerID;

        public long? PerID { get; set; }

        /// <summary>
        /// Reads as true whatever is assigned; the setter stores nothing.
        /// </summary>
        public bool FixedPerID
        {
            get { return true; }
            set
            {
            }
        }

        public long? ClinicID { get; set; }

        public long? PayID { get; set; }

        public long? PayMethodID { get; private set; }

        public bool TriedTransaction { get; private set; }

        public decimal AmountTaken { get; private set; }

        public decimal? MaxAmount { get; set; }

        private decimal? m_fixedAmount;

        public decimal? FixedAmount { get; set; }

        public bool DisablePreAuth { get; set; }

        private bool m_disableRefund;
        /// <summary>
        /// Refund-only mode also reports as refund-disabled: with RefundOnly true and nothing
        /// assigned here, the getter returns true, while m_disableRefund keeps only the value last
        /// assigned.
        /// </summary>
        public bool DisableRefund
        {
            get
            {    
                return m_refundOnly || m_disableRefund;
            }
            set
            {
                m_disableRefund = value;
            }
        }

        private bool m_refundOnly;
        public bool RefundOnly
        {
            get
            {    
                return m_refundOnly;
            }
            set
            {
                m_refundOnly = value;                
            }
        }

        /// <summary>
        /// Set by LogToDB from the id that TerminalLogger.LogCardTransaction returns; a null return
        /// leaves the earlier value in place.
        /// </summary>
        public long? PaylogID { get; private set; }

        /// <summary>
        /// Set to GBP in the Shown handler and passed with every sale, refund and preauth request.
        /// </summary>
        private FenleRel.ePSCurrency m_currency;

        public eTerminalTransactionType PerTransType { get; set; }
        
        /// <summary>
        /// Maps the form's mode to the terminal flags CheckAccountConfig tests: ModePayIn allows
        /// sale, refund and preauth, ModePayOut only refund. Any other mode yields txnUNDEFINED,
        /// for which all three tests come out false, so refund and preauth are hidden and only the
        /// Sale button stays, still as a drop-down.
        /// </summary>
        private FenleRel.ePDQTransactionType AllowedTransactionTypes()
        {
            switch(PerTransType)
            {
                case eTerminalTransactionType.ModePayIn:
                    return ePDQTransactionType.txnSALE | ePDQTransactionType.txnREFUND | ePDQTransactionType.txnPREAUTH;

                case eTerminalTransactionType.ModePayOut:
                    return ePDQTransactionType.txnREFUND;
            }

            return ePDQTransactionType.txnUNDEFINED;
        }

        /// <summary>
        /// Built in the Load handler; each drop-down button shows its menu only while its
        /// ActAsDropDown is still true.
        /// </summary>
        private DevExpress.XtraBars.PopupMenu m_popupPreAuth;
        private DevExpress.XtraBars.PopupMenu m_popupSale;
        private DevExpress.XtraBars.PopupMenu m_popupRefund;

        /// <summary>
        /// Receives the paylog id of an approved sale that LogToDB copies to the action log.
        /// </summary>
        private long m_collectionPaylogID;

        /// <summary>
        /// Created in the Load handler; SetDigitialDisplay picks silver, green or red by its
        /// Success argument.
        /// </summary>
        private SolidBrushObject m_silverBrush;
        private SolidBrushObject m_greenBrush;
        private SolidBrushObject m_redBrush;

        private bool m_ignoreControls;

        private System.ComponentModel.IContainer components;
        private GaugeControl gaugeControl1;
        private DigitalBackgroundLayerComponent digitalBackgroundLayerComponent1;
        private LabelControl labelControl1;
        private DigitalGauge digitalGauge1;
        private DXValidationProvider dxValidationProvider1;
        private MemoEdit memo1;
        private DraraTix.HyperlinkLabel lbTerminalLog;
        private LabelControl label15;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.Panel pnlSetup;
        private System.Windows.Forms.Panel panel3;
        protected System.Windows.Forms.PictureBox imgInfo;
        private LabelControl lbNotConfigured;
        private DraraTix.HyperlinkLabel lbSetupAccount;
        private MyPerLookupEdit edPer;
        private CheckEdit rbOneOff;
        private CheckEdit rbPer;
        private System.Windows.Forms.Panel pnlLog;
        private System.Windows.Forms.Panel pnlCustomer;
        private System.Windows.Forms.Panel pnlDigitalDisplay;
        private System.Windows.Forms.Panel pnlBottom;
        private DraraTix.HyperlinkLabel lbMMS;
        private LabelControl label20;
        private DraraTix.HyperlinkLabel lbTransactionLog;
        private LabelControl label21;
        private DraraTix.HyperlinkLabel lbSetupAccount2;
        private LabelControl label2;
        private LabelControl label17;
        private LabelControl lbClinic;
        private LabelControl labelControl2;
        private LabelControl labelControl4;
        private ComboBoxEdit edPDQTerminals;
        private CalcEdit edPDQAmount;
        private LabelControl lbTransAmount;
        private System.Windows.Forms.Panel panel4;
        private DropDownButton btPDQSale;
        private DropDownButton btPDQRefund;
        private SimpleButton btPDQCancel;
        private System.Windows.Forms.Panel pnlSignature;
        private LabelControl lbSigRequired;
        private SimpleButton btSigNo;
        private SimpleButton btSigYes;
        private LabelControl labelControl6;
        private MarqueeProgressBarControl marqueeBarControl1;
        private LabelControl lbInProgress;
        private System.Windows.Forms.Panel pnlPDQ;
        private SimpleButton btEndOfDay;
        private System.Windows.Forms.Panel panel1;
        private DropDownButton btPDQPreAuth;

        public frmDOJOCardTerminal()
        {
            InitializeComponent();            

            TriedTransaction = false;
            // Stays false until the Shown handler asks the terminal whether it is configured.
            m_PDQConfigured = false;
        }

        private void bbiManagePreAuths_ItemClick(object sender, ItemClickEventArgs e)
        {
            frmPreAuthManagement.ShowManagePreAuths();
        }

        private void frmDOJOCardTerminal_Load(object sender, EventArgs e)
        {                        
            // The size comes from mikron.me() passed through ICLAMP with bounds 550 to 1920 wide
            // and 480 to 1080 high.
            this.Width = mikron.me().Width.ICLAMP(550, 1920);
            this.Height = mikron.me().Height.ICLAMP(480, 1080);                                    

            m_silverBrush = new SolidBrushObject(Color.Silver);
            m_greenBrush = new SolidBrushObject(Color.LimeGreen);
            m_redBrush = new SolidBrushObject(Color.Red);

            // Created with the form's components container so Dispose releases it; its Form is
            // also used by the click handlers, which place each popup using Manager.Form.Height.
            BarManager barManager1 = new BarManager(components) { Form = this };

            m_popupPreAuth = new PopupMenu(barManager1);

            // The PreAuth menu offers a card-not-present request and the preauth manager; the sale
            // and refund menus below each hold only their card-not-present item.
            m_popupPreAuth.AddItems(new BarItem[]
            {
                        new BarButtonItem(barManager1,"CNP PreAuth",100).SetHandler(bbiCNPPreAuth_ItemClick),
                        new BarButtonItem(barManager1, "Manage PreAuths",102).SetHandler(bbiManagePreAuths_ItemClick)
            });

            m_popupPreAuth.ShowCaption = true;
            m_popupPreAuth.MenuCaption = "Credit cards";
           
            m_popupSale = new PopupMenu(barManager1);

            m_popupSale.AddItems(new BarItem[]
            {
                        new BarButtonItem(barManager1,"CNP Payment",200).SetHandler(bbiCNPSale_ItemClick),
            });

            m_popupSale.ShowCaption = true;
            m_popupSale.MenuCaption = "Credit cards";

            m_popupRefund = new PopupMenu(barManager1);

            m_popupRefund.AddItems(new BarItem[]
            {
                        new BarButtonItem(barManager1,"CNP Refund",300).SetHandler(bbiCNPRefund_ItemClick),
            });

            m_popupRefund.ShowCaption = true;
            m_popupRefund.MenuCaption = "Credit cards";
        }

        private void frmDOJOCardTerminal_Shown(object sender, EventArgs e)
        {
            //DOJO looks at the clinic ID when determining which account to use
            if (ClinicID.HasValue)
                BPopulateLookups.SetClinicLookup(lbClinic, this.ClinicID, "0");            

            // The terminal from its setup: the buttons its transaction types allow, its id to pick and
            // the currency; with no setup the setup link shows.
            m_currency = ePSCurrency.GBP;
            // CheckAccountConfig creates the terminal instance before anything asks for it, so it
            // has to run ahead of the GetPDQ call that follows.
            CheckAccountConfig();
            IPaySense_PDQ pdq = GetPDQ();
            m_PDQConfigured = pdq.Configured();
            if (m_PDQConfigured)
            {
                // Only this one serial is listed, so index 0 selects it and ValidatePDQControls
                // finds a terminal; an unconfigured terminal leaves the list empty and every
                // request is refused.
                edPDQTerminals.Properties.Items.Add(pdq.Serial);
                edPDQTerminals.SelectedIndex = 0;
            }
            ResetTerminalLog();
            UpdateControls();
        }

        private void frmDOJOCardTerminal_FormClosing(object sender, FormClosingEventArgs e)
        {            
        }

        private void frmDOJOCardTerminal_FormClosed(object sender, FormClosedEventArgs e)
        {            
        }

        private void UpdateFormHeight()
        {

        }
        
        /// <summary>
        /// Shapes the buttons and setup panel from the terminal's setup and resets the display
        /// text; it runs when the form is shown and again after a successful cancel.
        /// </summary>
        private void CheckAccountConfig()
        {                        
            BPDQGlobal.PSPaySense_Instance_Create();

            IPaySense_PDQ pdq = GetPDQ();

            if (pdq.Configured())
            {
                FenleRel.ePDQTransactionType transTypes = AllowedTransactionTypes();

                // Each flag is tested by masking, so a combined value such as sale|refund|preauth
                // sets all three booleans.
                bool sale = (transTypes & ePDQTransactionType.txnSALE) == ePDQTransactionType.txnSALE;
                bool refund = (transTypes & ePDQTransactionType.txnREFUND) == ePDQTransactionType.txnREFUND;
                bool preauth = (transTypes & ePDQTransactionType.txnPREAUTH) == ePDQTransactionType.txnPREAUTH;

                //if we've only got sale we don't need to popup the menu when we click, we can call the function directly
                if (sale && !refund && !preauth)
                {
                    // With ActAsDropDown off, the click handler calls ProcessPDQSale directly with
                    // card-present, so no card-not-present menu is offered.
                    btPDQSale.ActAsDropDown = false;
                    btPDQSale.Text = "Pay";
                    btPDQRefund.Visible = false;
                    btPDQPreAuth.Visible = false;
                    // The two single-type branches return before the setup-panel and display lines
                    // at the end of this method, leaving those as they were.
                    return;
                }
                
                //if we've only got refund we don't need to popup the menu when we click, we can call the function directly
                if (!sale && refund && !preauth)
                {
                    btPDQRefund.ActAsDropDown = false;
                    btPDQRefund.Text = "Refund";
                    btPDQSale.Visible = false;
                    btPDQPreAuth.Visible = false;
                    return;
                }

                //if we haven't got refund we don't need that menu option so hide it
                if(!refund)
                {
                    btPDQRefund.Visible = false;
                }

                //if we haven't got preaut we don't need that menu option so hide it
                if (!preauth)
                {                    
                    btPDQPreAuth.Visible = false;
                }
            }
            else
            {
                // Without a configured terminal the whole transaction area and every transaction
                // button are hidden, leaving the setup link as the way forward.
                pnlPDQ.Visible = false;                
                btPDQSale.Visible = false;
                btPDQRefund.Visible = false;
                btPDQPreAuth.Visible = false;
            }
            lbNotConfigured.Visible = !pdq.Configured();
            pnlSetup.Visible = !pdq.Configured();

            // Text wider than the gauge's digit count is shown uncentred, as SetDigitialDisplay
            // only pads shorter text.
            SetDigitialDisplay(pdq.Configured() ? "BRING TOUCH SCREEN TO FOREGROUND" : "WAITING FOR TERMINAL CONFIG", Centred: true);            
        }

        /// <summary>
        /// m_requestID holds the id returned by the terminal's last request call;
        /// m_currentTransType picks the log entry type and is reset to UNDEFINED by a successful
        /// cancel.
        /// </summary>
        private bool m_PDQConfigured;
        private bool m_inPDQTransaction;
        private string m_requestID;
        private eCardTransactionType m_currentTransType;

        /// <summary>
        /// Only changes the display; when the terminal is configured and the in-transaction flag is
        /// false, the display is left as it was.
        /// </summary>
        private void UpdateControls()
        {
            if (!m_PDQConfigured)
            {
                SetDigitialDisplay("WAITING FOR PDQ MODULE", Centred: true);                
            }
            else if (m_inPDQTransaction)
            {
                SetDigitialDisplay($"{m_requestID}", Centred: true);                
            }
        }

        /// <summary>
        /// Parses through double and converts to decimal, so "12.50" reads as 12.5 and text that
        /// fails to parse reads as 0, which ValidatePDQControls then rejects.
        /// </summary>
        public decimal ctrl_PDQAmount
        {
            get
            {
                double ret = 0;
                
                double.TryParse(edPDQAmount.Text, out ret);

                return Convert.ToDecimal(ret);
            }
            set
            {
                edPDQAmount.Text = string.Format("{0}", value);
            }
        }

        /// <summary>
        /// Text of the terminal list; empty when no serial was added in the Shown handler.
        /// </summary>
        public string ctrl_Terminal
        {
            get
            {
                return edPDQTerminals.Text;
            }
        }

        private enum ePDQStatus
        {
            None,
            Transacting,
            AwaitingSignature
        }

        /// <summary>
        /// Transacting keeps pnlPDQ enabled so the Cancel button still works while the customer and
        /// display panels are locked. AwaitingSignature disables pnlMain, but pnlSignature sits on
        /// the form itself, so its Yes and No buttons stay usable. ConfirmSignature returns to
        /// Transacting, which re-enables pnlMain.
        /// </summary>
        private void SetupUIForPDQ(ePDQStatus PDQStatus)
        {
            switch (PDQStatus)
            {
                case ePDQStatus.None:
                    pnlCustomer.Enabled = true;
                    pnlDigitalDisplay.Enabled = true;                    
                    pnlPDQ.Enabled = true;

                    pnlMain.Enabled = true;

                    marqueeBarControl1.Visible = false;
                    lbInProgress.Visible = false;                    

                    break;

                case ePDQStatus.Transacting:                    
                    pnlCustomer.Enabled = false;
                    pnlDigitalDisplay.Enabled = false;                    
                    pnlPDQ.Enabled = true;

                    pnlMain.Enabled = true;

                    marqueeBarControl1.Visible = true;
                    lbInProgress.Visible = true;                    
                    break;

                case ePDQStatus.AwaitingSignature:
                    pnlMain.Enabled = false;
                    
                    marqueeBarControl1.Visible = false;
                    lbInProgress.Visible = false;
                    break;
            }
        }

        /// <summary>
        /// The caption is rebuilt from the label's Tag ("Amount") each time, so repeated failures
        /// replace the message rather than pile up. Only an exactly zero amount is refused; a
        /// negative amount passes this check.
        /// </summary>
        private bool ValidatePDQControls()
        {
            if(BConversions.ICompare(ctrl_Terminal, string.Empty))
            {
                lbTransAmount.Text = Lib.SingleSpaceOutString($"{lbTransAmount.Tag} Please select terminal");
                return false;
            }

            if(ctrl_PDQAmount == 0)
            {
                lbTransAmount.Text = Lib.SingleSpaceOutString($"{lbTransAmount.Tag} Please enter amount");
                return false;
            }
           
            return true;
        }
                
        /// <summary>
        /// Every method fetches the shared instance through here rather than holding a reference of
        /// its own.
        /// </summary>
        private IPaySense_PDQ GetPDQ()
        {
            return BPDQGlobal.PDQInstance();
        }

        /// <summary>
        /// The message text is not used; the display is refreshed from the amount or request id.
        /// </summary>
        private void Pdq_OnGotNotificationMsg(IPaySense_PDQ Sender, string Msg)
        {
            UpdateDigitalDisplayFromCtrl(this);
        }

        private void Pdq_OnConfirmSignature(IPaySense_PDQ Sender)
        {
            SetupUIForPDQ(ePDQStatus.AwaitingSignature);

            pnlSignature.Visible = true;
        }

        /// <summary>
        /// A preauth's result text is also shown in a popup. The display ends on "&lt;request
        /// id&gt;: COMPLETE" in silver, since no Success value is passed.
        /// </summary>
        private void Pdq_OnTransactionFinished(IPaySense_PDQ Sender, TransactionDetails TransDetails)
        {
            if(m_currentTransType == eCardTransactionType.PreAuth)
                InfoPopup.Show(lbInProgress.Parent, Lib.SingleSpaceOutString(TransDetails.result));
            
            FinalizePDQTransaction(Sender, TransDetails);

            string result = $"{m_requestID}: COMPLETE";

            SetDigitialDisplay(result, Centred: true);            
        }

        private void Pdq_OnException(IPaySense_PDQ Sender, Exception E)
        {
            Lib.ShowError($"Exception");

            FinalizePDQTransaction(Sender, null);
        }

        /// <summary>
        /// The four handlers are added on every request and removed again in FinalizePDQTransaction
        /// or after a successful cancel; adding them twice without a removal in between would
        /// deliver each event twice. The amount sent is parsed again from the editor's text with
        /// BConversions.ToDecimal.
        /// </summary>
        private void ProcessPDQPreAuth(bool CNP = false)
        {
            if (ValidatePDQControls())
            {
                SetupUIForPDQ(ePDQStatus.Transacting);

                m_currentTransType = eCardTransactionType.PreAuth;

                IPaySense_PDQ PDQ = GetPDQ();

                PDQ.OnTransactionFinished += Pdq_OnTransactionFinished;
                PDQ.OnGotNotificationMsg += Pdq_OnGotNotificationMsg;
                PDQ.OnConfirmSignature += Pdq_OnConfirmSignature;
                PDQ.OnException += Pdq_OnException;

                m_requestID = PDQ.RequestPreAuth(BConversions.ToDecimal(edPDQAmount.Text), m_currency, CNP);

                if (TerminalLogger.UsePDQSimulator)
                {
                    LogToDB(m_currentTransType, PDQ, BPDQGlobal.fakePreauthResult, "Post answer to Simulator");
                }
            }
        }

        /// <summary>
        /// Same flow as ProcessPDQPreAuth with a sale request; the Sale type is what lets LogToDB
        /// set the payment method on an approved result.
        /// </summary>
        private void ProcessPDQSale(bool CNP = false)
        {
            if (ValidatePDQControls())
            {
                SetupUIForPDQ(ePDQStatus.Transacting);

                m_currentTransType = eCardTransactionType.Sale;

                IPaySense_PDQ PDQ = GetPDQ();

                PDQ.OnTransactionFinished += Pdq_OnTransactionFinished;
                PDQ.OnGotNotificationMsg += Pdq_OnGotNotificationMsg;
                PDQ.OnConfirmSignature += Pdq_OnConfirmSignature;
                PDQ.OnException += Pdq_OnException;

                m_requestID = PDQ.RequestSale(BConversions.ToDecimal(edPDQAmount.Text), m_currency, CNP);

                if (TerminalLogger.UsePDQSimulator)
                {
                    LogToDB(m_currentTransType, PDQ, BPDQGlobal.fakePreauthResult, "Post answer to Simulator");
                }
            }
        }

        /// <summary>
        /// Same flow as ProcessPDQPreAuth with a refund request and the Refund type.
        /// </summary>
        private void ProcessPDQRefund(bool CNP = false)
        {            
            if (ValidatePDQControls())
            {
                SetupUIForPDQ(ePDQStatus.Transacting);

                m_currentTransType = eCardTransactionType.Refund;

                IPaySense_PDQ PDQ = GetPDQ();

                PDQ.OnTransactionFinished += Pdq_OnTransactionFinished;
                PDQ.OnGotNotificationMsg += Pdq_OnGotNotificationMsg;
                PDQ.OnConfirmSignature += Pdq_OnConfirmSignature;
                PDQ.OnException += Pdq_OnException;

                m_requestID = PDQ.RequestRefund(BConversions.ToDecimal(edPDQAmount.Text), m_currency, CNP);

                if (TerminalLogger.UsePDQSimulator)
                {
                    LogToDB(m_currentTransType, PDQ, BPDQGlobal.fakePreauthResult, "Post answer to Simulator");
                }
            }
        }

        private void FinalizePDQTransaction(IPaySense_PDQ PDQ, TransactionDetails Transaction)
        {            
            PDQ.OnTransactionFinished -= Pdq_OnTransactionFinished;
            PDQ.OnGotNotificationMsg -= Pdq_OnGotNotificationMsg;
            PDQ.OnConfirmSignature -= Pdq_OnConfirmSignature;
            PDQ.OnException -= Pdq_OnException;

            SetupUIForPDQ(ePDQStatus.None);

            if (!TerminalLogger.UsePDQSimulator)
            {
                if(Transaction != null)
                {
                    LogToDB(m_currentTransType, PDQ, Transaction);
                }
                else
                {
                    if (m_currentTransType != eCardTransactionType.UNDEFINED)
                        LogToDB(m_currentTransType, PDQ, BPDQGlobal.fakePreauthResult, "Exception");
                }
            }            
            
            if (Transaction != null)
            {
                Logger.Info(string.Format(@"{0} {1} Auth:{2} Resp:{3}", Transaction.requestType, Transaction.result, Transaction.authCode, Transaction.responseCode));
            }            
        }

        /// <summary>
        /// If the terminal refuses to cancel, nothing changes: the handlers stay subscribed and the
        /// panels stay in the Transacting state. On success, CheckAccountConfig resets the buttons
        /// and display text before the form finalizes with no result.
        /// </summary>
        private void ProcessPDQCancelRequest()
        {
            IPaySense_PDQ PDQ = GetPDQ();

            if (!PDQ.CancelCurrentRequest())
            {
                Lib.ShowProblem("Unable to cancel transaction");
                return;
            }
            else
            {
                PDQ.OnTransactionFinished -= Pdq_OnTransactionFinished;
                PDQ.OnGotNotificationMsg -= Pdq_OnGotNotificationMsg;
                PDQ.OnConfirmSignature -= Pdq_OnConfirmSignature;
                PDQ.OnException -= Pdq_OnException;
                
                InfoPopup.Show(btPDQCancel.Parent, "CANCELLED");
                CheckAccountConfig();

                LogToTerminal("Transaction cancelled");

                // The type is cleared once the cancel succeeds so that FinalizePDQTransaction,
                // called below, skips the database write for a cancelled request.
                m_currentTransType = eCardTransactionType.UNDEFINED;

                FinalizePDQTransaction(PDQ, null);
            }
        }

        private void btSigYes_Click(object sender, EventArgs e)
        {
            ConfirmSignature(true);            
        }

        private void btSigNo_Click(object sender, EventArgs e)
        {
            ConfirmSignature(false);
        }

        /// <summary>
        /// Moves the form back to Transacting first, which re-enables pnlMain, then hides the
        /// question and passes the answer to the terminal.
        /// </summary>
        private void ConfirmSignature(bool Accept)
        {
            SetupUIForPDQ(ePDQStatus.Transacting);

            pnlSignature.Visible = false;

            IPaySense_PDQ PDQ = GetPDQ();

            PDQ.ConfirmSignature(Accept);
        }

        /// <summary>
        /// Writes one card transaction through a read-only connection and a read-write log
        /// connection; if either fails to connect, nothing is written and no message is shown. Any
        /// exception is shown to the user and the progress bar is hidden.
        /// </summary>
        private void LogToDB(eCardTransactionType TransType, IPaySense_PDQ PDQ, FenleRel.TransactionDetails Result, string OverrideErrorMsg = "")
        {
            try
            {
                // Result texts matching "ERROR", "timed out" or "Exception" end the progress
                // display at once, before any database work.
                if (Result.result.IIContains("ERROR") || Result.result.IIContains("timed out") || Result.result.IIContains("Exception"))
                {
                    marqueeBarControl1.Visible = false;
                    lbInProgress.Visible = false;                    
                }

                // Cleared on every call, so the simulator path applies to at most one request
                // after the flag is set.
                TerminalLogger.UsePDQSimulator = false;

                using (MSSQLConnection DBConn = new MSSQLConnection(BGlobal.ReadOnly_ConnStr))
                {
                    using (MSSQLRWConnection DBConnLog = new MSSQLRWConnection())
                    {
                        if (DBConn.Connect() && DBConnLog.Connect())
                        {
                            cPaylog Log;

                            // Returns the new paylog id and, through Log, the stored record that
                            // is copied to the action log below.
                            long? paylogID = TerminalLogger.LogCardTransaction(DBConn, DBConnLog, 

                                TransType, PDQ.Serial, Result.amount, 
                                PerID, 
                                ClinicID, 
                                PayID, 
                                Result.responseTime, 
                                Result.authCode, 
                                Result.responseCode, 
                                null, 
                                Result.txnNumber, 
                                Result.merchantNumber, 
                                (ePSCurrency)Result.currency, 
                                Result.cardType, 
                                Result.cardEntry, 
                                Result.maskedPAN, 
                                Result.timeSent, 
                                Result.methodOfPayment, 
                                Result.RRN, 
                                Result.terminalID, 
                                Result.merchant, 
                                Result.PSREF, 
                                Result.purchaseAmount, 
                                Result.cashbackAmount, 
                                Result.tip, 
                                Result.STAN, 
                                Result.touchScreenAppVersion, 
                                Result.signatureStatus, 
                                Result.result, 
                                Result.review, 
                                OverrideErrorMsg, out Log);

                            if (paylogID.HasValue)
                            {
			                    this.PaylogID = paylogID;
                            }

                            //if we have a card transaction and a payment, that's what got us here. Copy the log to the ACT LOG                          
                            if (PayID.HasValue)                            
                            {
                                switch(TransType)
                                {                                    
                                    case eCardTransactionType.Sale:                                                                                
                                    // Only an approved sale gets a payment method, taken from the
                                    // card type (null for unknown cards), and becomes the
                                    // collection paylog.
                                    if(Result.result.IIContains("approved"))
                                    {
                                     
                                            Log.paylogPMLID = GetPayMethodFromCardType(Result.cardType);
                                            m_collectionPaylogID = Log.paylogID;                                            
                                        }
                                        
                                        break;
                                }

                                if (Log != null)
                                {
                                    CopyLogToActLog(Log, "");
                                }
                            }                            
                        }
                    }
                }
            }
            catch(Exception E)
            {
                Lib.ShowError(E);

                marqueeBarControl1.Visible = false;
                lbInProgress.Visible = false;
            }
        }

        /// <summary>
        /// Stamps the record with the "CARDTERM" source, the form's PayID and the notes, saves it
        /// by id on its own read-write connection, and passes the saved record to the action log
        /// for PerID.
        /// </summary>
        private void CopyLogToActLog(cPaylog Log, string Notes)
        {
            try
            {
                using (MSSQLRWConnection DBConnLog = new MSSQLRWConnection())
                {
                    if (DBConnLog.Connect())
                    {
                        Log.paylogButtonClick = "CARDTERM";

                        Log.paylogPayID = PayID;

                        Log.paylogPayMethodNotes = Notes;

                        Log = CPaylogAccessor.SaveByID(DBConnLog, Log);

                        ebActionLog.LogPaySenseTransaction(DBConnLog, PerID, Log, true);
                    }
                }
            }
            catch (Exception E)
            {
                Lib.ShowError(E);
            }
        }

        /// <summary>
        /// Centres by padding both sides: with a 20-digit gauge, "ABC" gets PadLeft((20+3)/2 = 11),
        /// giving 8 leading spaces, then PadRight(20) adds 9 trailing ones. A null Value shows as
        /// blank.
        /// </summary>
        private void SetDigitialDisplay(string Value, bool Centred = false, bool? Success = null)
        {
            string text = Value ?? string.Empty;

            if (Centred && text.Length < digitalGauge1.DigitCount)
                text = text.PadLeft((digitalGauge1.DigitCount + text.Length) / 2).PadRight(digitalGauge1.DigitCount);

            digitalGauge1.Text = text;
            digitalGauge1.AppearanceOn.ContentBrush = !Success.HasValue ? m_silverBrush : (Success.Value ? m_greenBrush : m_redBrush);
        }

        /// <summary>The display shows the amount typed (the request's id while one runs).</summary>
        private void UpdateDigitalDisplayFromCtrl(object sender)
        {
            // The amount is shown with two decimals, so 12.5 appears as "12.50".
            SetDigitialDisplay(m_inPDQTransaction ? m_requestID : ctrl_PDQAmount.ToString("0.00"), Centred: true);
        }
        
        /// <summary>
        /// The memo starts with the log file's path on its own line, and the terminal logger's
        /// contents are cleared; LogToTerminal appends after it.
        /// </summary>
        private void ResetTerminalLog()
        {
            memo1.Text = $"{BPDQGlobal.PathToLogFile()}{Environment.NewLine}";

            ZenleVo.Terminal_Logger.Clear();
        }
        
        private void LogToTerminal(string Msg)
        {
            memo1.Text += $"{Msg}{Environment.NewLine}";
        }
        
        /// <summary>
        /// Both radios share radio group 1, so checking one unchecks the other and both handlers
        /// run. One-off clears the person lookup and hides the log panel.
        /// </summary>
        private void rbOneOff_CheckedChanged(object sender, EventArgs e)
        {
            if(rbOneOff.Checked)
            {
                edPer.Text = "";
                pnlLog.Visible = false;                
            }

            UpdateControls();
        }

        private void rbPer_CheckedChanged(object sender, EventArgs e)
        {
            if (rbPer.Checked)
            {
                pnlLog.Visible = true;

                edPer.Focus();                
            }

            UpdateControls();            
        }

        /// <summary>
        /// A chosen person selects the person radio; clearing the lookup falls back to one-off.
        /// </summary>
        private void edPer_OnPerChanged(object sender, long? per_id)
        {
            if (per_id != null)
            {                                     
                rbPer.Checked = true;                                
            }
            else
            {                
                rbOneOff.Checked = true;                
            }
        }

        private void OnControlEnter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Wired to both the terminal list and the amount editor, so either change refreshes the
        /// display.
        /// </summary>
        private void ed_EditValueChanged(object sender, EventArgs e)
        {
            UpdateDigitalDisplayFromCtrl(sender);
        }


        /// <summary>
        /// A null or empty value is Undefined. The "master" test already matches any text
        /// containing "mastercard"; for example "visa debit" maps to Visa.
        /// </summary>
        private FenleRel.ePSCardType GetPSCardTypeFromDOJOCardValue(string Value)
        {            
            if(!string.IsNullOrEmpty(Value))
            {
                if(Value.IIContains("maestro"))
                {
                    return ePSCardType.Maestro;
                }

                if(Value.IIContains("visa"))
                {
                    return ePSCardType.Visa;
                }
                
                if(Value.IIContains("master") || Value.IIContains("mastercard"))
                {
                    return ePSCardType.Master_Card;
                }
            }

            return ePSCardType.Undefined;
        }

        /// <summary>
        /// Visa, Mastercard and Maestro all map to the "Card" payment method id, American Express
        /// to "Amex", and any other type to null.
        /// </summary>
        private long? GetPayMethodFromCardType(string Value)
        {
            FenleRel.ePSCardType val = GetPSCardTypeFromDOJOCardValue(Value);

            switch(val)
            {
                case ePSCardType.Visa:
                case ePSCardType.Master_Card:
                case ePSCardType.Maestro:                
                    return BGlobal.PayMethodName2ID("Card");                    

                case ePSCardType.American_Express:
                    return BGlobal.PayMethodName2ID("Amex");                    
            }

            return null;
        }

        /// <summary>
        /// In drop-down mode the menu is placed at the button's left edge, raised above its top by
        /// the form's height, converted to screen coordinates; otherwise a card-present preauth
        /// starts at once.
        /// </summary>
        private void btPDQPreAuth_Click(object sender, EventArgs e)
        {
            if (btPDQPreAuth.ActAsDropDown)
            {
                m_popupPreAuth.ShowPopup(btPDQPreAuth.Parent.PointToScreen(new System.Drawing.Point(btPDQPreAuth.Left, btPDQPreAuth.Top - m_popupPreAuth.Manager.Form.Height)));
            }
            else
            {
                ProcessPDQPreAuth(false);
            }
        }

        /// <summary>
        /// Menu items start the same request with the card-not-present flag set.
        /// </summary>
        private void bbiCNPPreAuth_ItemClick(object sender, ItemClickEventArgs e)
        {
            ProcessPDQPreAuth(true);
        }

        private void btPDQSale_Click(object sender, EventArgs e)
        {
            if (btPDQSale.ActAsDropDown)
            {
                m_popupSale.ShowPopup(btPDQSale.Parent.PointToScreen(new System.Drawing.Point(btPDQSale.Left, btPDQSale.Top - m_popupSale.Manager.Form.Height)));
            }
            else
            {
                ProcessPDQSale(false);
            }
        }

        private void bbiCNPSale_ItemClick(object sender, ItemClickEventArgs e)
        {
            ProcessPDQSale(true);
        }
                
        private void btPDQRefund_Click(object sender, EventArgs e)
        {
            if (btPDQRefund.ActAsDropDown)
            {
                m_popupRefund.ShowPopup(btPDQRefund.Parent.PointToScreen(new System.Drawing.Point(btPDQRefund.Left, btPDQRefund.Top - m_popupRefund.Manager.Form.Height)));
            }
            else
            {
                ProcessPDQRefund(false);
            }
        }

        private void bbiCNPRefund_ItemClick(object sender, ItemClickEventArgs e)
        {
            ProcessPDQRefund(true);
        }

        private void btPDQCancel_Click(object sender, EventArgs e)
        {
            ProcessPDQCancelRequest();
        }

        /// <summary>
        /// Shows or hides the terminal's touch screen through the shared instance.
        /// </summary>
        private void ShowTerminal(bool MakeVisible)
        {
            IPaySense_PDQ pdq = GetPDQ();

            pdq.ShowTouchScreen = MakeVisible;
        }

        /// <summary>
        /// When the terminal log file does not exist yet, the user is told why instead of the
        /// viewer being opened.
        /// </summary>
        private void lbTerminalLog_Click(object sender, EventArgs e)
        {            
            string LogPath = ZenleVo.Terminal_Logger.Path();

            if (!PSUtils.Lib.FileExists(LogPath))
            {                
                Lib.ShowProblem(Lib.SingleSpaceOutString(@"No log file found.", @"The log file will only be created once the first card payment has been attempted after starting Clinic Office."));
            }
            else
            {
                BeyeOS.OpenFileInDefaultViewer(LogPath);
            }
        }

        /// <summary>
        /// The setup dialog is modal and disposed when it closes.
        /// </summary>
        private void lbSetupAccount_Click(object sender, EventArgs e)
        {
            using (frmPayTerminalSetup Form = new frmPayTerminalSetup())
            {
                Lib.ShowDialog(Form);
            }
        }

        private void lbMMS_Click(object sender, EventArgs e)
        {
            BPDQGlobal.ShowMMS();
        }

        private void lbTransactionLog_Click(object sender, EventArgs e)
        {
            string LogPath = TransactionLogger.Path();

            if (!PSUtils.Lib.FileExists(LogPath))
            {
                Lib.ShowProblem(Lib.SingleSpaceOutString(@"No log file found.", @"The log file will only be created once the first card payment has been attempted after starting Clinic Office"));
            }
            else
            {
                BeyeOS.OpenFileInDefaultViewer(LogPath);
            }
        }

        private void btEndOfDay_Click(object sender, EventArgs e)
        {
            BDOJOPayTerminal.ShowEODReport();
        }

        /// <summary>
        /// components holds the validation provider and the BarManager made in the Load handler, so
        /// both are released here.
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
        /// Builds the layout by docking. WinForms docks the last-added control first, so in pnlMain
        /// pnlSetup ends up uppermost, then customer, display, request controls and buttons, with
        /// the log filling the rest. The 550x480 client size matches the lower bounds used in the
        /// Load handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gaugeControl1 = new GaugeControl();
            this.digitalGauge1 = new DigitalGauge();
            this.digitalBackgroundLayerComponent1 = new DigitalBackgroundLayerComponent();
            this.labelControl1 = new LabelControl();
            this.dxValidationProvider1 = new DXValidationProvider(this.components);
            this.memo1 = new MemoEdit();
            this.lbTerminalLog = new DraraTix.HyperlinkLabel();
            this.label15 = new LabelControl();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.pnlSetup = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.imgInfo = new System.Windows.Forms.PictureBox();
            this.lbNotConfigured = new LabelControl();
            this.lbSetupAccount = new DraraTix.HyperlinkLabel();
            this.edPer = new MyPerLookupEdit();
            this.rbOneOff = new CheckEdit();
            this.rbPer = new CheckEdit();
            this.pnlLog = new System.Windows.Forms.Panel();
            this.pnlCustomer = new System.Windows.Forms.Panel();
            this.pnlDigitalDisplay = new System.Windows.Forms.Panel();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.lbMMS = new DraraTix.HyperlinkLabel();
            this.label20 = new LabelControl();
            this.lbTransactionLog = new DraraTix.HyperlinkLabel();
            this.label21 = new LabelControl();
            this.lbSetupAccount2 = new DraraTix.HyperlinkLabel();
            this.label2 = new LabelControl();
            this.label17 = new LabelControl();
            this.lbClinic = new LabelControl();
            this.labelControl2 = new LabelControl();
            this.labelControl4 = new LabelControl();
            this.edPDQTerminals = new ComboBoxEdit();
            this.edPDQAmount = new CalcEdit();
            this.lbTransAmount = new LabelControl();
            this.panel4 = new System.Windows.Forms.Panel();
            this.btPDQSale = new DropDownButton();
            this.btPDQRefund = new DropDownButton();
            this.btPDQCancel = new SimpleButton();
            this.pnlSignature = new System.Windows.Forms.Panel();
            this.lbSigRequired = new LabelControl();
            this.btSigNo = new SimpleButton();
            this.btSigYes = new SimpleButton();
            this.labelControl6 = new LabelControl();
            this.marqueeBarControl1 = new MarqueeProgressBarControl();
            this.lbInProgress = new LabelControl();
            this.pnlPDQ = new System.Windows.Forms.Panel();
            this.btEndOfDay = new SimpleButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btPDQPreAuth = new DropDownButton();

            // digital display
            this.gaugeControl1.Dock = DockStyle.Fill;
            this.gaugeControl1.Gauges.AddRange(new IGauge[] { this.digitalGauge1 });
            this.digitalGauge1.BackgroundLayers.AddRange(new DigitalBackgroundLayerComponent[] { this.digitalBackgroundLayerComponent1 });
            this.pnlDigitalDisplay.Dock = DockStyle.Top;
            this.pnlDigitalDisplay.Height = 80;
            this.pnlDigitalDisplay.Controls.Add(this.gaugeControl1);

            // customer
            this.rbOneOff.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbOneOff.Properties.RadioGroupIndex = 1;
            this.rbOneOff.Text = "One-off";
            this.rbOneOff.Dock = DockStyle.Top;
            this.rbOneOff.CheckedChanged += new EventHandler(this.rbOneOff_CheckedChanged);
            this.rbPer.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbPer.Properties.RadioGroupIndex = 1;
            this.rbPer.Dock = DockStyle.Top;
            this.rbPer.CheckedChanged += new EventHandler(this.rbPer_CheckedChanged);
            this.edPer.Dock = DockStyle.Top;
            this.edPer.OnPerChanged += this.edPer_OnPerChanged;
            this.lbClinic.Dock = DockStyle.Top;
            this.labelControl2.Dock = DockStyle.Top;
            this.label17.Dock = DockStyle.Top;
            this.labelControl1.Dock = DockStyle.Top;
            this.pnlCustomer.Dock = DockStyle.Top;
            this.pnlCustomer.AutoSize = true;
            this.pnlCustomer.Controls.Add(this.edPer);
            this.pnlCustomer.Controls.Add(this.rbPer);
            this.pnlCustomer.Controls.Add(this.rbOneOff);
            this.pnlCustomer.Controls.Add(this.label17);
            this.pnlCustomer.Controls.Add(this.lbClinic);
            this.pnlCustomer.Controls.Add(this.labelControl2);
            this.pnlCustomer.Controls.Add(this.labelControl1);

            // log
            this.memo1.Dock = DockStyle.Fill;
            this.memo1.Properties.ReadOnly = true;
            this.pnlLog.Dock = DockStyle.Fill;
            this.pnlLog.Controls.Add(this.memo1);

            // setup
            this.imgInfo.Dock = DockStyle.Left;
            this.imgInfo.Width = 32;
            this.lbNotConfigured.Dock = DockStyle.Top;
            this.lbNotConfigured.Text = "Card terminal not configured";
            this.lbSetupAccount.Dock = DockStyle.Top;
            this.lbSetupAccount.Text = "Setup account";
            this.lbSetupAccount.Click += new EventHandler(this.lbSetupAccount_Click);
            this.panel3.Dock = DockStyle.Fill;
            this.panel3.Controls.Add(this.lbSetupAccount);
            this.panel3.Controls.Add(this.lbNotConfigured);
            this.panel3.Controls.Add(this.imgInfo);
            this.pnlSetup.Dock = DockStyle.Top;
            this.pnlSetup.Height = 48;
            this.pnlSetup.Controls.Add(this.panel3);

            // signature
            this.lbSigRequired.Dock = DockStyle.Top;
            this.lbSigRequired.Text = "Signature required";
            this.btSigYes.Dock = DockStyle.Left;
            this.btSigYes.Text = "Yes";
            this.btSigYes.Click += new EventHandler(this.btSigYes_Click);
            this.btSigNo.Dock = DockStyle.Right;
            this.btSigNo.Text = "No";
            this.btSigNo.Click += new EventHandler(this.btSigNo_Click);
            this.pnlSignature.Dock = DockStyle.Top;
            this.pnlSignature.Height = 60;
            this.pnlSignature.Visible = false;
            this.pnlSignature.Controls.Add(this.btSigYes);
            this.pnlSignature.Controls.Add(this.btSigNo);
            this.pnlSignature.Controls.Add(this.lbSigRequired);

            // terminal transaction
            this.labelControl4.Dock = DockStyle.Top;
            this.edPDQTerminals.Dock = DockStyle.Top;
            this.edPDQTerminals.EditValueChanged += new EventHandler(this.ed_EditValueChanged);
            this.edPDQTerminals.Enter += new EventHandler(this.OnControlEnter);
            this.lbTransAmount.Dock = DockStyle.Top;
            this.lbTransAmount.Text = "Amount";
            this.lbTransAmount.Tag = "Amount";
            this.edPDQAmount.Dock = DockStyle.Top;
            this.edPDQAmount.EditValueChanged += new EventHandler(this.ed_EditValueChanged);
            this.edPDQAmount.Enter += new EventHandler(this.OnControlEnter);
            this.btPDQCancel.Dock = DockStyle.Right;
            this.btPDQCancel.Text = "Cancel";
            this.btPDQCancel.Click += new EventHandler(this.btPDQCancel_Click);
            this.labelControl6.Dock = DockStyle.Left;
            this.panel4.Dock = DockStyle.Top;
            this.panel4.Height = 30;
            this.panel4.Controls.Add(this.labelControl6);
            this.panel4.Controls.Add(this.btPDQCancel);
            this.marqueeBarControl1.Dock = DockStyle.Top;
            this.marqueeBarControl1.Visible = false;
            this.lbInProgress.Dock = DockStyle.Top;
            this.lbInProgress.Text = "In progress";
            this.lbInProgress.Visible = false;
            this.pnlPDQ.Dock = DockStyle.Top;
            this.pnlPDQ.AutoSize = true;
            this.pnlPDQ.Controls.Add(this.lbInProgress);
            this.pnlPDQ.Controls.Add(this.marqueeBarControl1);
            this.pnlPDQ.Controls.Add(this.panel4);
            this.pnlPDQ.Controls.Add(this.edPDQAmount);
            this.pnlPDQ.Controls.Add(this.lbTransAmount);
            this.pnlPDQ.Controls.Add(this.edPDQTerminals);
            this.pnlPDQ.Controls.Add(this.labelControl4);

            // transaction buttons
            this.btPDQPreAuth.Dock = DockStyle.Left;
            this.btPDQPreAuth.Text = "PreAuth";
            this.btPDQPreAuth.ActAsDropDown = true;
            this.btPDQPreAuth.Click += new EventHandler(this.btPDQPreAuth_Click);
            this.btPDQSale.Dock = DockStyle.Left;
            this.btPDQSale.Text = "Sale";
            this.btPDQSale.ActAsDropDown = true;
            this.btPDQSale.Click += new EventHandler(this.btPDQSale_Click);
            this.btPDQRefund.Dock = DockStyle.Left;
            this.btPDQRefund.Text = "Refund";
            this.btPDQRefund.ActAsDropDown = true;
            this.btPDQRefund.Click += new EventHandler(this.btPDQRefund_Click);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Height = 36;
            this.panel1.Controls.Add(this.btPDQRefund);
            this.panel1.Controls.Add(this.btPDQSale);
            this.panel1.Controls.Add(this.btPDQPreAuth);

            // main
            this.pnlMain.Dock = DockStyle.Fill;
            this.pnlMain.Controls.Add(this.pnlLog);
            this.pnlMain.Controls.Add(this.panel1);
            this.pnlMain.Controls.Add(this.pnlPDQ);
            this.pnlMain.Controls.Add(this.pnlDigitalDisplay);
            this.pnlMain.Controls.Add(this.pnlCustomer);
            this.pnlMain.Controls.Add(this.pnlSetup);

            // bottom links
            this.lbTerminalLog.Dock = DockStyle.Left;
            this.lbTerminalLog.Text = "Terminal log";
            this.lbTerminalLog.Click += new EventHandler(this.lbTerminalLog_Click);
            this.label15.Dock = DockStyle.Left;
            this.lbMMS.Dock = DockStyle.Left;
            this.lbMMS.Text = "MMS";
            this.lbMMS.Click += new EventHandler(this.lbMMS_Click);
            this.label20.Dock = DockStyle.Left;
            this.lbTransactionLog.Dock = DockStyle.Left;
            this.lbTransactionLog.Text = "Transaction log";
            this.lbTransactionLog.Click += new EventHandler(this.lbTransactionLog_Click);
            this.label21.Dock = DockStyle.Left;
            this.lbSetupAccount2.Dock = DockStyle.Left;
            this.lbSetupAccount2.Text = "Setup account";
            this.lbSetupAccount2.Click += new EventHandler(this.lbSetupAccount_Click);
            this.label2.Dock = DockStyle.Left;
            this.btEndOfDay.Dock = DockStyle.Right;
            this.btEndOfDay.Text = "End of Day";
            this.btEndOfDay.Click += new EventHandler(this.btEndOfDay_Click);
            this.pnlBottom.Dock = DockStyle.Bottom;
            this.pnlBottom.Height = 30;
            this.pnlBottom.Controls.Add(this.btEndOfDay);
            this.pnlBottom.Controls.Add(this.label2);
            this.pnlBottom.Controls.Add(this.lbSetupAccount2);
            this.pnlBottom.Controls.Add(this.label21);
            this.pnlBottom.Controls.Add(this.lbTransactionLog);
            this.pnlBottom.Controls.Add(this.label20);
            this.pnlBottom.Controls.Add(this.lbMMS);
            this.pnlBottom.Controls.Add(this.label15);
            this.pnlBottom.Controls.Add(this.lbTerminalLog);

            // form
            this.ClientSize = new System.Drawing.Size(550, 480);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlBottom);
            // The signature question sits above the main panel, which is disabled while it is asked.
            this.Controls.Add(this.pnlSignature);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Card Terminal";
            this.Load += new EventHandler(this.frmDOJOCardTerminal_Load);
            this.Shown += new EventHandler(this.frmDOJOCardTerminal_Shown);
            this.FormClosing += new FormClosingEventHandler(this.frmDOJOCardTerminal_FormClosing);
            this.FormClosed += new FormClosedEventHandler(this.frmDOJOCardTerminal_FormClosed);
        }
    }
}

using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CO_DB;
using DevExpress.XtraBars;
using FenleRel;

namespace ClinicOffice
{
    // What the DOJO card terminal screen (frmDOJOCardTerminal) calls besides the terminal's driver
    // (FenleRel.cDOJOPDQ): the terminal made from the options, the log of its transactions in paylog,
    // the activity log, its setup and pre-auth windows and small helpers.

    /// <summary>The program's one DOJO terminal, made from the options DOJOTerminalAddress and DOJOTerminalID.</summary>
    public static class BPDQGlobal
    {
        /// <summary>
        /// Names of rows in the table options.
        /// </summary>
        public const string ADDRESS_OPTION = "DOJOTerminalAddress", TERMINAL_OPTION = "DOJOTerminalID";
        /// <summary>
        /// The one instance, made again when the address or terminal id changes.
        /// </summary>
        private static cDOJOPDQ s_pdq;

        /// <summary>What is logged when the terminal gave no answer.</summary>
        public static TransactionDetails fakePreauthResult { get { return new TransactionDetails { result = "No answer from the terminal", timeSent = DateTime.Now }; } }

        /// <summary>Makes the terminal from the options (again, so a changed setup is used).</summary>
        public static void PSPaySense_Instance_Create()
        {
            string address = Option(ADDRESS_OPTION), terminal = Option(TERMINAL_OPTION);
            // Made again only when the options differ from the instance's, so an unchanged setup
            // keeps the same instance.
            if (s_pdq == null || s_pdq.BaseAddress != address || s_pdq.TerminalID != terminal)
                s_pdq = new cDOJOPDQ(address, terminal);
        }

        public static IPaySense_PDQ PDQInstance()
        {
            // Made from the options on first use.
            if (s_pdq == null) PSPaySense_Instance_Create();
            return s_pdq;
        }

        /// <summary>
        /// A missing option reads as empty.
        /// </summary>
        public static string Option(string Name) { return SQL.Str("SELECT value FROM options WHERE name = {0}", CommandFlags.Parameters, Name) ?? ""; }

        public static void SetOption(string Name, string Value)
        {
            // Deleting first keeps one row per name. A null value is stored as empty.
            SQL.Execute("DELETE FROM options WHERE name = {0}", CommandFlags.Parameters, Name);
            SQL.Execute("INSERT INTO options (name, value) VALUES ({0}, {1})", CommandFlags.Parameters, Name, Value ?? "");
        }

        public static string PathToLogFile() { return TransactionLogger.Path(); }

        /// <summary>The terminal's own management pages, at its address.</summary>
        public static void ShowMMS()
        {
            string address = Option(ADDRESS_OPTION);
            // An empty address means the terminal is not set up. Otherwise the shell opens the
            // address.
            if (address == "") Lib.ShowProblem("The card terminal is not set up.");
            else BeyeOS.OpenFileInDefaultViewer(address);
        }
    }

    /// <summary>The file the terminal's transactions are written to (one line each).</summary>
    public static class TransactionLogger
    {
        /// <summary>
        /// In the user's temp folder and shared by every run. Terminal_Logger.Clear deletes this
        /// same file.
        /// </summary>
        public static string Path() { return System.IO.Path.Combine(System.IO.Path.GetTempPath(), "ClinicOffice_CardTerminal.log"); }
    }

    public static class Logger
    {
        /// <summary>
        /// A sortable timestamp ("s" format), then the text, one line per call. The file is made if
        /// it is missing.
        /// </summary>
        public static void Info(string Text) { File.AppendAllText(TransactionLogger.Path(), DateTime.Now.ToString("s") + " " + Text + Environment.NewLine); }
    }

    /// <summary>A payment-log row (table paylog) as the terminal screens keep it.</summary>
    public class cPaylog
    {
        /// <summary>
        /// The id of the paylog row. null ids are written as NULL.
        /// </summary>
        public long paylogID;
        public long? paylogPMLID;
        public long? paylogPayID;
        public string paylogButtonClick = "";
        public string paylogPayMethodNotes = "";
        public long? per_id;
        public decimal amount;
        public string result = "";
    }

    public static class CPaylogAccessor
    {
        public static cPaylog SaveByID(MSSQLRWConnection Conn, cPaylog Log)
        {
            // Only these four columns of row paylogID are written.
            SQL.Execute("UPDATE paylog SET pay_id = {0}, button_click = {1}, pay_method_id = {2}, pay_method_notes = {3} WHERE id = {4}", CommandFlags.Parameters,
                        (object)Log.paylogPayID ?? DBNull.Value, Log.paylogButtonClick ?? "", (object)Log.paylogPMLID ?? DBNull.Value, Log.paylogPayMethodNotes ?? "", (int)Log.paylogID);
            // Returns the same object it was given.
            return Log;
        }
    }

    /// <summary>The activity log (table translog) of card-terminal payments.</summary>
    public static class ebActionLog
    {
        public static void LogPaySenseTransaction(MSSQLRWConnection Conn, long? PerID, cPaylog Log, bool CardTerminal)
        {
            // With no staff logged on, staff_id is NULL. The amount is written with two decimals:
            // 12.5 becomes "12.50".
            SQL.Execute("INSERT INTO translog (staff_id, text, record_id, kind) VALUES ({0}, {1}, {2}, {3})", CommandFlags.Parameters,
                        COLib.Staff.Current == null ? (object)DBNull.Value : COLib.Staff.Current.ID,
                        "Card terminal " + Log.result + " " + Log.amount.ToString("0.00"), (object)PerID ?? DBNull.Value, (int)eRecordType.Payment);
        }
    }

    /// <summary>Writes each answer of the terminal to paylog (provider DOJO).</summary>
    public static class TerminalLogger
    {
        /// <summary>Set by hand to log the next request's placeholder answer as soon as it is sent.</summary>
        public static bool UsePDQSimulator;

        public static long? LogCardTransaction(MSSQLConnection DBConn, MSSQLRWConnection DBConnLog, eCardTransactionType TransType, string Serial, decimal Amount,
            long? PerID, long? ClinicID, long? PayID, DateTime? ResponseTime, string AuthCode, string ResponseCode, string Extra, string TxnNumber,
            string MerchantNumber, ePSCurrency Currency, string CardType, string CardEntry, string MaskedPAN, DateTime? TimeSent, string MethodOfPayment,
            string RRN, string TerminalID, string Merchant, string PSREF, decimal PurchaseAmount, decimal CashbackAmount, decimal Tip, string STAN,
            string AppVersion, string SignatureStatus, string Result, string Review, string OverrideErrorMsg, out cPaylog Log)
        {
            // The last four digits of the masked card number: "**** **** **** 1234" gives "1234".
            // Fewer digits give a shorter string, and none gives an empty one.
            string last4 = new string((MaskedPAN ?? "").Where(char.IsDigit).Reverse().Take(4).Reverse().ToArray());
            // A non-empty override message replaces the result, both in paylog and in the log
            // file.
            string message = string.IsNullOrEmpty(OverrideErrorMsg) ? Result : OverrideErrorMsg;
            // success is true when the result contains "approved" in any case, so "APPROVED"
            // counts.
            long id = Convert.ToInt64(SQL.Scalar("INSERT INTO paylog (provider, trans_type, amount, clinic_id, per_id, pay_id, success, status_msg, auth_code, card_type, card_last4, transaction_id) " +
                "VALUES ('DOJO', {0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}) RETURNING id", CommandFlags.Parameters,
                TransType.ToString(), Amount, (object)ClinicID ?? DBNull.Value, (object)PerID ?? DBNull.Value, (object)PayID ?? DBNull.Value,
                (Result ?? "").IIContains("approved"), message ?? "", AuthCode ?? "", CardType ?? "", last4, TxnNumber ?? ""));
            // The caller gets the new row's id back in Log, with the message as its result.
            Log = new cPaylog { paylogID = id, per_id = PerID, amount = Amount, result = message ?? "" };
            Logger.Info(Serial + " " + TransType + " " + Amount.ToString("0.00") + " " + message);
            return id;
        }
    }

    /// <summary>The other data layer's read-only connection: the program's one database.</summary>
    public class MSSQLConnection : IDisposable
    {
        public MSSQLConnection(string ConnStr) { }
        /// <summary>
        /// True when a one-row query comes back.
        /// </summary>
        public bool Connect() { return SQL.Scalar("SELECT 1") != null; }
        public void Dispose() { }
    }

    public class MSSQLRWConnection : MSSQLConnection
    {
        public MSSQLRWConnection() : base("") { }
    }

    public static class BGlobal
    {
        public static string ReadOnly_ConnStr { get { return ""; } }

        /// <summary>The clinic's payment method of that name (table clinicmethod), null when there is none.</summary>
        public static long? PayMethodName2ID(string Name)
        {
            // When several methods share the name, the lowest id is taken.
            object id = SQL.Scalar("SELECT id FROM clinicmethod WHERE name = {0} ORDER BY id LIMIT 1", CommandFlags.Parameters, Name);
            return id == null || id is DBNull ? (long?)null : Convert.ToInt64(id);
        }
    }

    /// <summary>The size the terminal screen opens at: the screen's working area.</summary>
    public static class mikron
    {
        /// <summary>
        /// The primary screen's working area, which leaves out the taskbar.
        /// </summary>
        public static Size me() { return Screen.PrimaryScreen.WorkingArea.Size; }
    }

    public static class DOJOExtensions
    {
        /// <summary>
        /// Clamps into Min..Max: 15 with 0..10 gives 10. When Min is above Max, Min is returned.
        /// </summary>
        public static int ICLAMP(this int Value, int Min, int Max) { return Math.Max(Min, Math.Min(Max, Value)); }
        /// <summary>
        /// Null text reads as empty. The comparison is ordinal and ignores case.
        /// </summary>
        public static bool IIContains(this string Text, string Part) { return (Text ?? "").IndexOf(Part, StringComparison.OrdinalIgnoreCase) >= 0; }
        /// <summary>
        /// Returns the item so calls can be chained.
        /// </summary>
        public static BarItem SetHandler(this BarItem Item, ItemClickEventHandler Handler) { Item.ItemClick += Handler; return Item; }
    }

    public static class BPopulateLookups
    {
        /// <summary>Shows the clinic's name in the label.</summary>
        public static void SetClinicLookup(Control Label, long? ClinicID, string Default)
        {
            // A null clinic looks up id 0. When no clinic is found, the label is left empty.
            Label.Text = SQL.Str("SELECT name FROM clinic WHERE id = {0}", CommandFlags.Parameters, ClinicID ?? 0) ?? "";
        }
    }

    public static class BConversions
    {
        /// <summary>
        /// Null counts as empty, and case is ignored.
        /// </summary>
        public static bool ICompare(string A, string B) { return string.Equals(A ?? "", B ?? "", StringComparison.OrdinalIgnoreCase); }
        /// <summary>
        /// Parsed with the current culture. Text that does not parse gives 0.
        /// </summary>
        public static decimal ToDecimal(string Text) { decimal d; return decimal.TryParse(Text, out d) ? d : 0; }
    }

    /// <summary>Messages and dialogs of the terminal screens.</summary>
    public static class Lib
    {
        public static string SingleSpaceOutString(params string[] Parts)
        {
            // Collapses runs of spaces: ("a ", " b") gives "a b". Only spaces are collapsed, not
            // tabs.
            return string.Join(" ", string.Join(" ", Parts).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
        }
        public static void ShowError(string Text) { MessageBox.Show(Text, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error); }
        public static void ShowError(Exception E) { ShowError(E.Message); }
        public static void ShowProblem(string Text) { MessageBox.Show(Text, "Problem", MessageBoxButtons.OK, MessageBoxIcon.Warning); }
        public static DialogResult ShowDialog(Form Form) { return Form.ShowDialog(); }
    }

    /// <summary>A short note shown over a control for a few seconds.</summary>
    public static class InfoPopup
    {
        /// <summary>
        /// Shown for 4000 ms, with a new ToolTip on each call.
        /// </summary>
        public static void Show(Control Parent, string Text) { new ToolTip().Show(Text, Parent, 4000); }
    }

    public static class BeyeOS
    {
        /// <summary>
        /// The path is opened through the shell, so a web address opens in the default browser.
        /// </summary>
        public static void OpenFileInDefaultViewer(string Path) { System.Diagnostics.Process.Start(Path); }
    }

    public static partial class PSUtils
    {
        public static class Lib
        {
            public static bool FileExists(string Path) { return File.Exists(Path); }
        }
    }

    /// <summary>The terminal's end-of-day report: today's DOJO transactions from paylog.</summary>
    public static class BDOJOPayTerminal
    {
        public static void ShowEODReport()
        {
            // Counts every transaction since midnight of the database's date, failed ones
            // included. The total holds only successful amounts and is 0 when there are none.
            DataRow row = SQL.Table("SELECT count(*) AS n, coalesce(sum(amount) FILTER (WHERE success), 0) AS total FROM paylog WHERE provider = 'DOJO' AND created >= current_date").Rows[0];
            MessageBox.Show("Transactions today: " + row["n"] + Environment.NewLine + "Approved: " + Convert.ToDecimal(row["total"]).ToString("0.00"), "End of day");
        }
    }

    /// <summary>The DOJO terminal's setup: its address and terminal id (options).</summary>
    public class frmPayTerminalSetup : Form
    {
        private readonly TextBox edAddress = new TextBox { Name = "edAddress", Location = new Point(110, 12), Width = 260 };
        private readonly TextBox edTerminal = new TextBox { Name = "edTerminal", Location = new Point(110, 42), Width = 260 };

        public frmPayTerminalSetup()
        {
            Text = "Card terminal setup";
            ClientSize = new Size(384, 110);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            var ok = new Button { Text = "OK", Location = new Point(214, 76), DialogResult = DialogResult.OK };
            var cancel = new Button { Text = "Cancel", Location = new Point(296, 76), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { new Label { Text = "Address", Location = new Point(12, 15), AutoSize = true }, edAddress,
                new Label { Text = "Terminal ID", Location = new Point(12, 45), AutoSize = true }, edTerminal, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
            edAddress.Text = BPDQGlobal.Option(BPDQGlobal.ADDRESS_OPTION);
            edTerminal.Text = BPDQGlobal.Option(BPDQGlobal.TERMINAL_OPTION);
            FormClosing += (s, e) =>
            {
                // Options are written only when the dialog closes with OK, with the text trimmed.
                if (DialogResult != DialogResult.OK) return;
                BPDQGlobal.SetOption(BPDQGlobal.ADDRESS_OPTION, edAddress.Text.Trim());
                BPDQGlobal.SetOption(BPDQGlobal.TERMINAL_OPTION, edTerminal.Text.Trim());
            };
        }
    }

    /// <summary>The DOJO pre-auths taken (paylog), newest first.</summary>
    public class frmPreAuthManagement : Form
    {
        public static void ShowManagePreAuths()
        {
            using (var frm = new frmPreAuthManagement())
                frm.ShowDialog();
        }

        public frmPreAuthManagement()
        {
            Text = "Pre-auths";
            Size = new Size(560, 320);
            StartPosition = FormStartPosition.CenterParent;
            // The rows are read once when the form opens and are not refreshed.
            Controls.Add(new DataGridView
            {
                Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false,
                DataSource = SQL.Table("SELECT created, amount, per_id, status_msg, auth_code, card_type, card_last4 FROM paylog WHERE provider = 'DOJO' AND trans_type = 'PreAuth' ORDER BY created DESC")
            });
        }
    }
}

namespace ZenleVo
{
    /// <summary>The card terminal's log file, which the terminal screen shows and empties.</summary>
    public static class Terminal_Logger
    {
        public static string Path() { return ClinicOffice.TransactionLogger.Path(); }
        /// <summary>
        /// Deletes the file only when it exists. The next Logger.Info makes it again.
        /// </summary>
        public static void Clear() { if (File.Exists(Path())) File.Delete(Path()); }
    }
}

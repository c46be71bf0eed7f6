using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CO_DB;
using FenleRel;

namespace ClinicOffice
{
    // What the refund editor (frmEditorRefund) calls besides the record editor base: the helpers of the
    // data layer it was written for (ww*), over this program's tables and options; the refund, its
    // allocation and the credit note; and the card terminals' refund calls, handed on to the built
    // terminal drivers and screens.

    /// <summary>The names the refund editor uses: options, data sets, columns and edit modes.</summary>
    public static class wwConsts
    {
        // A terminal counts as enabled when the option CardTerminal names it (cController.GetPaymentTerminalForm).
        public const string CFKEY_DOJO_ENABLED = "CardTerminal=DOJO", CFKEY_CARDSAVE_ENABLED = "CardTerminal=CardSave",
            CFKEY_WORLDPAY_ENABLED = "CardTerminal=Worldpay", CFKEY_PAYDOO_ENABLED = "CardTerminal=Paydoo";
        public const string CFKEY_DOJOMOTO_KEY = "DOJOMOTOEnabled", CFKEY_DOJOMOTO_MERCHANT = "DOJOMOTOMerchant";

        public const string SKEY_PATIENTS_LK = "PatientsLookup", SKEY_CLINICS_LK = "ClinicsLookup", SKEY_PAY_METHODS_LK = "PayMethodsLookup",
            SKEY_PAY_METHODS = "PayMethods", SKEY_RECEIPT_DATASET = "RefundReceipt";

        public const string FIELD_PAYMETHOD_METHOD = "method", FIELD_PAYMETHOD_TYPE = "type";
        public const string FIELD_PAY_PATIENTID = "per_id", FIELD_CLINIC_ID = "clinic_id", FIELD_ALLOC_CREDIT_ID = "creditnote_id",
            FIELD_PAY_EXTPAYNUM = "refund_num", FIELD_ALLOC_ALLOCVALUE = "alloc_value";

        public const int EDIT_MODE_UPDATE = 0, EDIT_MODE_NEW = 1;
    }

    /// <summary>The options (table options), by name.</summary>
    public static class wwConfig
    {
        /// <summary>The option's value; a key "Name=Value" is true when option Name has that value.</summary>
        public static bool GetConfigBoolean(string Key)
        {
            int eq = Key.IndexOf('=');
            if (eq > 0)
                return string.Equals(GetConfigString(Key.Substring(0, eq)), Key.Substring(eq + 1), StringComparison.OrdinalIgnoreCase);
            string value = GetConfigString(Key).Trim().ToLowerInvariant();
            return value == "1" || value == "true" || value == "yes";
        }

        public static string GetConfigString(string Key)
        {
            return SQL.Str("SELECT value FROM options WHERE name = {0}", CommandFlags.Parameters, Key) ?? "";
        }
    }

    /// <summary>Conversions that never throw: an empty or unreadable value gives the type's empty value.</summary>
    public static class wwStringUtils
    {
        public static bool IsStringEmpty(string Value) { return string.IsNullOrWhiteSpace(Value); }
        public static string SafeString(object Value) { return Value == null || Value is DBNull ? "" : Convert.ToString(Value); }
        public static string SafeNullableString(object Value) { return Value == null || Value is DBNull ? null : Convert.ToString(Value); }
        public static decimal SafeCDEC(object Value) { return decimal.TryParse(SafeString(Value), out decimal d) ? d : 0m; }
        public static int SafeInt(object Value) { return SafeNullableInt(Value) ?? 0; }
        public static int? SafeNullableInt(object Value) { return int.TryParse(SafeString(Value), out int i) ? i : (int?)null; }
    }

    public static class wwDataUtilities
    {
        public static string DBValueToString(object Value) { return wwStringUtils.SafeString(Value); }

        /// <summary>The row of the data set's first table whose first column (its key) is Key; null when none.</summary>
        public static object GetDataRowFromDataSet(DataSet Data, string Key)
        {
            return Data.Tables[0].Rows.Cast<DataRow>().FirstOrDefault(r => wwStringUtils.SafeString(r[0]) == Key);
        }
    }

    /// <summary>The data sets the refund editor reads, by name.</summary>
    public static class wwWork
    {
        public static DataSet GetDataSet(string Key)
        {
            string sql;
            switch (Key)
            {
                case wwConsts.SKEY_PATIENTS_LK:
                    sql = "SELECT id::text AS \"ID\", trim(firstname || ' ' || lastname) AS \"Label\" FROM per WHERE NOT deleted ORDER BY lastname, firstname";
                    break;
                case wwConsts.SKEY_CLINICS_LK:
                    sql = "SELECT id::int AS \"ID\", name AS \"ClinicCode\" FROM clinic ORDER BY name";
                    break;
                case wwConsts.SKEY_PAY_METHODS:
                case wwConsts.SKEY_PAY_METHODS_LK:
                    // A payment stores the method's method_id; its name tells its kind (cash, card...).
                    sql = "SELECT DISTINCT ON (method_id) method_id::text AS \"ID\", name AS \"DispName\", name AS method, name AS type FROM clinicmethod ORDER BY method_id, id";
                    break;
                case wwConsts.SKEY_RECEIPT_DATASET:
                    sql = "SELECT r.id, r.pay_date, trim(p.firstname || ' ' || p.lastname) AS refund_to, r.amount, r.refund_num, r.print_num FROM refund r LEFT JOIN per p ON p.id = r.per_id ORDER BY r.id";
                    break;
                default:
                    throw new ArgumentException("No data set " + Key);
            }
            DataSet ds = new DataSet(Key);
            ds.Tables.Add(SQL.Table(sql));
            return ds;
        }

        public static object GetDataRowFromDataSet(DataSet Data, string Key) { return wwDataUtilities.GetDataRowFromDataSet(Data, Key); }

        /// <summary>The database's date and time.</summary>
        public static DateTime GetWWSysDate() { return Convert.ToDateTime(SQL.Scalar("SELECT localtimestamp")); }
    }

    public static class wwData
    {
        /// <summary>RefundAllocList: each refund of a credit note with its allocation, keyed by the refund's id.</summary>
        public static DataSet GetDataSet(string Name)
        {
            if (Name != "RefundAllocList") throw new ArgumentException("No data set " + Name);
            DataTable tbl = SQL.Table("SELECT r.id, r.per_id::text AS per_id, r.clinic_id, a.creditnote_id, r.refund_num, a.alloc_value " +
                "FROM refund r JOIN alloc a ON a.refund_id = r.id WHERE a.creditnote_id IS NOT NULL");
            tbl.PrimaryKey = new[] { tbl.Columns["id"] };
            DataSet ds = new DataSet(Name);
            ds.Tables.Add(tbl);
            return ds;
        }
    }

    /// <summary>Statements run on the database, with named parameters.</summary>
    public class wwService : IDisposable
    {
        public int ExecUpdateSQL(string Sql, string[] Names, object[] Values)
        {
            // The names become SQL's numbered parameters, longest first so that no name is part of another.
            foreach (int i in Enumerable.Range(0, Names.Length).OrderByDescending(i => Names[i].Length))
                Sql = Sql.Replace(Names[i], "{" + i + "}");
            return SQL.Execute(Sql, CommandFlags.Parameters, Values);
        }

        public void Dispose() { }
    }

    public static class wwDialogs
    {
        public static void Error(string Text) { MessageBox.Show(Text, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error); }
        public static void Warning(string Text) { MessageBox.Show(Text, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning); }
    }

    public static class wwEnums
    {
        public enum PayMethodCategories { pmcOther, pmcCash, pmcCard, pmcCheque }

        /// <summary>
        /// The kind of a pay method from its name; with LookupCode a method's code (its ID) is first
        /// looked up for its type.
        /// </summary>
        public static PayMethodCategories GetPayMethodCategoy(string Method, bool LookupCode)
        {
            if (LookupCode && wwDataUtilities.GetDataRowFromDataSet(wwWork.GetDataSet(wwConsts.SKEY_PAY_METHODS), Method) is DataRow row)
                Method = wwDataUtilities.DBValueToString(row[wwConsts.FIELD_PAYMETHOD_TYPE]);
            string m = (Method ?? "").ToLowerInvariant();
            if (m.Contains("cash")) return PayMethodCategories.pmcCash;
            if (m.Contains("cheque") || m.Contains("check")) return PayMethodCategories.pmcCheque;
            if (new[] { "card", "visa", "master", "amex", "debit", "credit" }.Any(m.Contains)) return PayMethodCategories.pmcCard;
            return PayMethodCategories.pmcOther;
        }
    }

    /// <summary>Messages the screens send each other; whoever listens hears them.</summary>
    public static class wwMessages
    {
        public enum wwMessageTypes { dojoUnitActive, dojoUnitInactive }
        public static event Action<wwMessageTypes> Received;
        public static void Send(wwMessageTypes Message) { Received?.Invoke(Message); }
    }

    public enum cLogEvent { logDojoBeginRefund }

    /// <summary>The activity log: the program's trace.</summary>
    public static class wwEventLog
    {
        public static void Log(cLogEvent Event, string Text) { System.Diagnostics.Trace.WriteLine(DateTime.Now + " " + Event + ": " + Text); }
    }

    /// <summary>
    /// The devices attached to the computer. No scanner is attached here: activating it gives the text
    /// back as it was.
    /// </summary>
    public static class cDevices
    {
        public enum DeviceNames { Scanner }
        public static string ActivateDevice(int Device, string Text) { return Text; }
    }

    /// <summary>Runs a long step with its caption shown over the owner.</summary>
    public class frmReport : Form
    {
        public static void Process(Action Work, string Caption, Form Owner)
        {
            using (ctlWaitBox box = new ctlWaitBox(Caption))
            {
                box.Show(Owner);
                Application.DoEvents();
                Work();
            }
        }
    }

    /// <summary>Prints receipts: the receipt data set's rows of the records given, in the report preview.</summary>
    public class frmReportsLauncher
    {
        private readonly DataSet m_data;
        public frmReportsLauncher(DataSet Data) { m_data = Data; }

        public void Launch(string Title, object[] Records, int Copies)
        {
            long[] ids = Records.OfType<cDBBaseRec>().Select(r => r.ID).ToArray();
            foreach (long id in ids)
                SQL.Execute("UPDATE refund SET print_num = print_num + 1 WHERE id = {0}", CommandFlags.Parameters, id);
            DataTable rows = m_data.Tables[0].Clone();
            foreach (DataRow r in m_data.Tables[0].Rows.Cast<DataRow>().Where(r => ids.Contains(Convert.ToInt64(r["id"]))))
                rows.ImportRow(r);
            var report = new DevExpress.XtraReports.UI.XtraReport { DataSource = rows, DisplayName = Title };
            report.ShowPreview();
        }
    }

    /// <summary>The card transactions (table paylog) of a payment link, in a list.</summary>
    public class frmTransactionLog : DevExpress.XtraEditors.XtraForm
    {
        public frmTransactionLog(int? RefundID)
        {
            Text = "Transaction log";
            ClientSize = new System.Drawing.Size(640, 300);
            var grid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false };
            grid.DataSource = SQL.Table("SELECT l.created, l.provider, l.trans_type, l.amount, l.success, l.status_msg FROM paylog l " +
                "JOIN refund r ON l.transaction_id = r.paymentlink_id WHERE r.id = {0} ORDER BY l.created", CommandFlags.Parameters, RefundID ?? 0);
            Controls.Add(grid);
        }
    }

    /// <summary>A refund (table refund): money given back to a person, of a credit note or a payment.</summary>
    public class cRefund : cDBBaseRec, IDisposable
    {
        public const string TABLE = "refund";

        public cRefund() : base(TABLE) { LoadNewRecordWithDefaults(); }

        public override eRecordType RecordType { get { return eRecordType.Refund; } }

        /// <summary>The person refunded, by id.</summary>
        public string RefundTo { get { return NullIfZero(Long("per_id")); } set { SetField("per_id", ToId(value)); } }
        public long CreditNoteID { get { return Long("creditnote_id"); } set { SetField("creditnote_id", value > 0 ? (object)value : null); } }
        public decimal Amount { get { return Row["amount"] is DBNull ? 0m : Convert.ToDecimal(Row["amount"]); } set { SetField("amount", value); } }
        public int? ClinicID { get { return Row["clinic_id"] is DBNull ? (int?)null : Convert.ToInt32(Row["clinic_id"]); } set { SetField("clinic_id", value); } }
        /// <summary>The pay method's code (clinicmethod.method_id).</summary>
        public string PayMethod { get { return NullIfEmpty("paymethod"); } set { SetField("paymethod", value); } }
        public string PaymentLinkID { get { return NullIfEmpty("paymentlink_id"); } set { SetField("paymentlink_id", value); } }
        public string RefundNum { get { return NullIfEmpty("refund_num"); } set { SetField("refund_num", value); } }
        public bool IsRefundOfRefund { get { return Row["is_refund_of_refund"] is bool b && b; } set { SetField("is_refund_of_refund", value); } }
        public byte AllocStatus { get { return (byte)Long("alloc_status"); } set { SetField("alloc_status", (short)value); } }
        public int PrintNum { get { return (int)Long("print_num"); } set { SetField("print_num", value); } }
        public DateTime PayDate { get { return Row["pay_date"] is DBNull ? DateTime.Now : (DateTime)Row["pay_date"]; } set { SetField("pay_date", value); } }
        public string DocType { get { return NullIfEmpty("doc_type"); } set { SetField("doc_type", value); } }
        public string TransNum { get { return NullIfEmpty("trans_num"); } set { SetField("trans_num", value); } }
        public int TransType { get { return (int)Long("trans_type"); } set { SetField("trans_type", value); } }
        public long? OrigRefundID { get { return Row["orig_refund_id"] is DBNull ? (long?)null : Long("orig_refund_id"); } set { SetField("orig_refund_id", value); } }
        public string OrigTransNum { get { return NullIfEmpty("orig_trans_num"); } set { SetField("orig_trans_num", value); } }

        private string NullIfEmpty(string Field) { return Row[Field] is DBNull ? null : Convert.ToString(Row[Field]); }
        internal static string NullIfZero(long ID) { return ID > 0 ? ID.ToString() : null; }
        internal static object ToId(string ID) { return long.TryParse(ID, out long id) && id > 0 ? (object)id : null; }

        public void Dispose() { }
    }

    /// <summary>
    /// An allocation (table alloc): the part of a credit note or a payment that a refund gives back.
    /// It is stored with its refund.
    /// </summary>
    public class cAlloc : cDBBaseRec, IDisposable
    {
        public enum AllocStatuses { asPending, asAllocated }

        public cAlloc() : base("alloc") { LoadNewRecordWithDefaults(); }

        /// <summary>The credit note or payment allocated.</summary>
        public long? PayLogID { get { return Row["paylog_id"] is DBNull ? (long?)null : Long("paylog_id"); } set { SetField("paylog_id", value); } }
        public string DocType { get { return Str("doc_type"); } set { SetField("doc_type", value); } }
        public string PatientID { get { return cRefund.NullIfZero(Long("per_id")); } set { SetField("per_id", cRefund.ToId(value)); } }
        public decimal AllocValue { get { return Row["alloc_value"] is DBNull ? 0m : Convert.ToDecimal(Row["alloc_value"]); } set { SetField("alloc_value", value); } }
        public DateTime AllocDate { get { return (DateTime)Row["alloc_date"]; } set { SetField("alloc_date", value); } }
        public DateTime DocDate { get { return (DateTime)Row["doc_date"]; } set { SetField("doc_date", value); } }
        public DateTime DescDate { get { return (DateTime)Row["desc_date"]; } set { SetField("desc_date", value); } }
        public string DocNum { get { return Str("doc_num"); } set { SetField("doc_num", value); } }
        public string Desc { get { return Str("descr"); } set { SetField("descr", value); } }
        public int TreatPlanID { get { return (int)Long("treatplan_id"); } set { SetField("treatplan_id", value); } }
        public bool UninvoicedOnly { get { return Row["uninvoiced_only"] is bool b && b; } set { SetField("uninvoiced_only", value); } }
        public byte AllocStatus { get { return (byte)Long("alloc_status"); } set { SetField("alloc_status", (short)value); } }
        public long CreditNoteID { get { return Long("creditnote_id"); } set { SetField("creditnote_id", value > 0 ? (object)value : null); } }
        public string CreditNoteRef { get { return Str("creditnote_ref"); } set { SetField("creditnote_ref", value); } }

        /// <summary>Stores the allocation as the refund's.</summary>
        public void Save(long RefundID)
        {
            SetField("refund_id", RefundID);
            SaveRecord();
        }

        public void Dispose() { }
    }

    /// <summary>A credit note (table credit), as the refund editor reads it.</summary>
    public class cCredit : IDisposable
    {
        public enum CreditTypes { ctManualCredit, ctCreditPlan, ctTreatPlanAllocRefund }

        public long ID;
        public decimal Amount;
        public string PatientID;
        public int? ClinicID;
        public string ExtCreditNum;
        public CreditTypes CreditType = CreditTypes.ctManualCredit;
        // A credit note here keeps no pay method, payment link or treatment plan.
        public string PayMethod;
        public string PaymentLinkID;
        public int TreatPlanID;
        public bool UninvoicedOnly;
        public string DocType { get { return "credit"; } }

        /// <summary>What is left to refund: the note's value less what its refunds gave back.</summary>
        public decimal RemainingCreditValue
        {
            get { return Math.Abs(Amount) - Convert.ToDecimal(SQL.Scalar("SELECT coalesce(sum(alloc_value), 0) FROM alloc WHERE creditnote_id = {0}", CommandFlags.Parameters, ID)); }
        }

        /// <summary>Reads the credit note of ID.</summary>
        public void Fetch()
        {
            DataTable t = SQL.Table("SELECT * FROM credit WHERE id = {0}", CommandFlags.Parameters, ID);
            if (t.Rows.Count == 0) return;
            DataRow r = t.Rows[0];
            Amount = Convert.ToDecimal(r["total"]);
            PatientID = r["per_id"] is DBNull ? null : Convert.ToString(r["per_id"]);
            ClinicID = r["clinic_id"] is DBNull ? (int?)null : Convert.ToInt32(r["clinic_id"]);
            ExtCreditNum = Convert.ToString(r["number"]);
        }

        public void Dispose() { }
    }

    /// <summary>The DOJO card terminal (FenleRel.cDOJOPDQ from the options DOJOTerminalAddress and DOJOTerminalID).</summary>
    public class cDojo
    {
        public enum UnitTypes { ieRetail }

        /// <summary>Card not present (MOTO): the card's details are keyed in rather than read.</summary>
        protected virtual bool CardNotPresent { get { return false; } }
        public string StatusMessage { get; protected set; } = "";

        /// <summary>True when the terminal is set up; else StatusMessage says why not.</summary>
        public bool GetCurrentUp(UnitTypes Unit, bool Retry)
        {
            BPDQGlobal.PSPaySense_Instance_Create();
            bool up = ((cDOJOPDQ)BPDQGlobal.PDQInstance()).Configured();
            StatusMessage = up ? "" : "The card terminal is not set up.";
            return up;
        }

        /// <summary>Asks the terminal to refund Value; the terminal's answer comes through its events.</summary>
        public void Refund(decimal Value, string Reference)
        {
            string request = ((cDOJOPDQ)BPDQGlobal.PDQInstance()).RequestRefund(Value, ePSCurrency.GBP, CardNotPresent);
            StatusMessage = request == null ? "The card terminal did not take the refund." : "";
        }
    }

    /// <summary>The DOJO terminal taking card details by phone or post.</summary>
    public class cDojoMOTO : cDojo
    {
        protected override bool CardNotPresent { get { return true; } }
    }

    /// <summary>The terminal refunds as the refund editor calls them.</summary>
    public static class TerminalRefunds
    {
        /// <summary>Refunds through the Paydoo account of the options (as the Paydoo terminal has it) against the refund's transaction; 0 when done, -1 when not.</summary>
        public static int ProcessRefund(this cPaydoo_v1 Paydoo, cRefund Refund, Dictionary<int, object> Parameters)
        {
            Paydoo.MerchantID = wwConfig.GetConfigString("PaydooMerchantID");
            Paydoo.Username = wwConfig.GetConfigString("PaydooUsername");
            Paydoo.Password = wwConfig.GetConfigString("PaydooPassword");
            Paydoo.TestMode = wwConfig.GetConfigString("PaydooTestMode") == "1";
            return Paydoo.ProcessRefund(Refund.Amount, Refund.TransNum, Parameters);
        }

        /// <summary>Tells the open screens that the card transactions changed.</summary>
        public static void RefreshDataset(this cPaydoo_v1 Paydoo) { ReportPaylogChanged(); }

        internal static void ReportPaylogChanged()
        {
            cDBase.Default.ReportChangedInfo(new[] { new cChangeInfo("paylog", 0) }, typeof(TerminalRefunds).FullName);
        }

        /// <summary>Shows the terminal screen set up to refund Amount to the refund's person; 0 when it was done.</summary>
        internal static int ShowRefundTerminal(Form Terminal, cRefund Refund)
        {
            using (Terminal)
                return Terminal.ShowDialog() == DialogResult.OK ? 0 : -1;
        }
    }
}

namespace ClinicOffice
{
    /// <summary>A change notice as the refund editor reads it.</summary>
    public partial class cChangeInfo
    {
        /// <summary>The editor that sent the notice (its FormName).</summary>
        public string SourceName;
        /// <summary>The changed record's place among its parent's records; below zero for the record itself.</summary>
        public int ChildIdx = -1;
    }
}

using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CO_DB;
using DevExpress.XtraEditors;

namespace ClinicOffice
{
    // The framework the contact editor (frmEditorContact) was written against, over this program's
    // database: system settings and values (cGlobals.Sys/Val/Dbms), SQL literals (SQLAccess), the
    // person categories, the window that opens records (OpenFormHelper), the info panels' helpers,
    // the company record (cCmp), the person picker (cSelectHelper) and the editors' value moves.

    public partial class cGlobals
    {
        public static readonly cSysValues Sys = new cSysValues();
        public static readonly cTableValuesAccess Val = new cTableValuesAccess();
        public static readonly cDbms Dbms = new cDbms();
        public static readonly cDataChangeNotification DataChangeNotification = new cDataChangeNotification();
    }

    /// <summary>The names of the system options (table options) and the program's name as captions show it.</summary>
    public class cSysValues
    {
        /// <summary>A saved person's account pages (invoices, payments, quotes) are shown.</summary>
        public readonly string glt_PERS_ACCT_LKP_ON = "PERS_ACCT_LKP_ON";
        public string glt_APP_UPPER { get { return cGlobals.PROP_APP_PRODUCT_NAME.ToUpperInvariant(); } }
    }

    /// <summary>System options: on when the option's value is 1 (or true).</summary>
    public static class PSGeneral
    {
        public static bool Enabled(string Option) { return new[] { "1", "true", "y" }.Contains(Options.Option(Option).Trim().ToLowerInvariant()); }
        public static bool SQLValueNull(object Value) { return Value == null || Value is DBNull; }
    }

    /// <summary>Values as SQL literals, and the ledger's conditions.</summary>
    public static class SQLAccess
    {
        public static string SQLValue(object Value)
        {
            if (Value == null || Value is DBNull) return "NULL";
            if (Value is string s) return SQL.Quote(s);
            if (Value is bool b) return b ? "true" : "false";
            return Convert.ToString(Value, System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>The ledger (view "Acc_Ledger": invoices and charges): an open row is not fully paid or invoiced.</summary>
        public static class Ledger
        {
            public static string OpenFilter { get { return "isopen"; } }
            public static string getOpenYardCondition() { return "isopen"; }
        }
    }

    /// <summary>Updates of every row of a table (or view) that matches.</summary>
    public class cTableValuesAccess
    {
        public readonly string CMPEq = "=";
        public readonly string CMPNe = "<>";

        /// <summary>True when every value is exactly Text.</summary>
        public bool allsExactly(string Text, params string[] Values) { return Values.All(v => v == Text); }

        public int alterAllsWhere(string Table, cAlterAllItem Item, string WhereField, string WhereValueSQL)
        {
            return SQL.Execute("UPDATE \"" + Table + "\" SET " + Item.Field + " = {0} WHERE " + WhereField + " = " + WhereValueSQL, CommandFlags.Parameters, Item.Value);
        }

        public int alterAllWhere(string Table, string UpdateString, string Field, string Compare, long Value)
        {
            return SQL.Execute("UPDATE \"" + Table + "\" SET " + UpdateString + " WHERE " + Field + " " + Compare + " {0}", CommandFlags.Parameters, Value);
        }
    }

    /// <summary>A column and the value alterAllsWhere gives it.</summary>
    public class cAlterAllItem
    {
        public string Field { get; }
        public object Value { get; }
        public cAlterAllItem(string Field, object Value) { this.Field = Field; this.Value = Value; }
    }

    /// <summary>Rows and counts of a table or view, by a condition.</summary>
    public class cDbms
    {
        /// <summary>The listed columns (an empty name gives an empty column) of the rows that match, in order.</summary>
        public cTableValues getTableValuesStr(string Table, string Fields, string Where, string Order)
        {
            string cols = string.Join(", ", Fields.Split(',').Select((f, i) => f.Trim() == "" ? "NULL AS f" + i : f.Trim()));
            return new cTableValues(SQL.Table("SELECT " + cols + " FROM \"" + Table + "\" WHERE " + Where + (string.IsNullOrEmpty(Order) ? "" : " ORDER BY " + Order)));
        }

        public int getRecordCount(string Table, string Where)
        {
            return Convert.ToInt32(SQL.Scalar("SELECT count(*) FROM \"" + Table + "\" WHERE " + Where));
        }
    }

    public class cTableValues
    {
        public DataTable Table { get; }
        public cTableValues(DataTable Table) { this.Table = Table; }
        public int NumRows { get { return Table.Rows.Count; } }
        public double[] TableRowAsDoubleArray(int Row) { return Table.Rows[Row].ItemArray.Select(v => v is DBNull ? 0 : Convert.ToDouble(v)).ToArray(); }
        public long[] TableRowAsInt64(int Row) { return Table.Rows[Row].ItemArray.Select(v => v is DBNull ? 0 : Convert.ToInt64(v)).ToArray(); }
    }

    public static class ClinicAppMessageEnums
    {
        public enum cMsgIDEnum { m_MsgID_DataChange = 1 }
    }

    /// <summary>Tells the open windows that a record changed (cDBase.ReportChangedInfo).</summary>
    public class cDataChangeNotification
    {
        public void Notify(int MsgID, cChangeInfo Info)
        {
            if (MsgID == (int)ClinicAppMessageEnums.cMsgIDEnum.m_MsgID_DataChange)
                cDBase.Default.ReportChangedInfo(new[] { Info }, typeof(cDataChangeNotification).FullName);
        }
    }

    /// <summary>The person categories: a contact's category is a choice of the custom list ConCategory;
    /// the accounts contact (someone who only receives a patient's invoices) is the built-in one.</summary>
    public static class cPerCategories
    {
        public const long eNONEHCPerCat_ACCOUNTSCONTACT = -1;
        /// <summary>The people that are not deleted.</summary>
        public const string wldPer_Active = "NOT deleted";
    }

    /// <summary>The consent templates' change between load and save.</summary>
    public static class cPerConsentHelper
    {
        public enum ConsentType { None, SelectedToDeselected, DeselectedToSelected }
    }

    public delegate void cOnCompanyPopupHandler(object sender, EventArgs e);

    /// <summary>The window that opens records and lists: the main form and its controller.</summary>
    public static class OpenFormHelper
    {
        public static readonly cRecordOpener Owner = new cRecordOpener();
        /// <summary>The window that was active when an editor was opened.</summary>
        public static Form LaunchingWindow { get { return Form.ActiveForm; } }
        public static void NewEditRecord(string Table, long ID) { Owner.NewEditRecord(Table, ID); }
    }

    public class cRecordOpener : IWin32Window
    {
        public IntPtr Handle { get { return cGlobals.MainForm == null ? IntPtr.Zero : cGlobals.MainForm.Handle; } }
        private static cController Controller { get { return cGlobals.MainForm?.Controller as cController; } }

        /// <summary>Opens the record of the table (Per, Patient, Company, Acc_Ledger, Quotes) in its editor.</summary>
        public void NewEditRecord(string Table, long ID)
        {
            if (Controller == null) return;
            switch (Table)
            {
                case "Per": Controller.ShowCorrectPerEditor(ID); break;
                case "Patient": Controller.ShowEditor(eRecordType.Patient, ID); break;
                case "Company": Controller.ShowEditor(eRecordType.Company, ID); break;
                case "Quotes": Controller.ShowEditor(eRecordType.Quote, ID); break;
                case "Acc_Ledger": Controller.ShowEditor(eRecordType.Invoice, ID); break;
            }
        }

        /// <summary>Shows the list of the table (invoices, quotes) filtered by the person's name.</summary>
        public void NewViewRecord(string Table, long PerID, long ID2, long ID3, string Title, bool Modal, object Extra, string Filter)
        {
            if (cGlobals.MainForm == null) return;
            cGlobals.MainForm.MountFrame(Table == "Quotes" ? eFrameType.Quotes : eFrameType.Invoices);
            if (cGlobals.MainForm.CurrentFrame is ucGrid2Base grid)
                grid.QuickSearch(new cPer(PerID).Lastname);
        }
    }

    /// <summary>The windows a contact editor may be opened in (a contact's details, the contact/patient flipper).</summary>
    public class frmContactDetails : Form
    {
        public frmEditorContact editor;
        /// <summary>Closes the window; its editor asks about unsaved changes as it closes.</summary>
        public void CloseButPromptWashout() { Close(); }
    }

    public class frmContactAndPatientsFlipper : Form
    {
        public void Washout() { Close(); }
    }

    /// <summary>The info panels of the editors and their tooltips.</summary>
    public static class cFormHelper
    {
        public static string DefaultInvDueDaysToolTip(string Kind)
        {
            return "Days after which the " + Kind.ToLowerInvariant() + "'s invoices fall due; empty: the clinic's default (" + Options.Option("Arrears.InvDueDays") + ")";
        }

        /// <summary>The panel says how many rows are open and their total (column TotalField), with a link to list them.</summary>
        public static void DefaultInvoicePendingAlert(DraraTix.InfoPanel Panel, DataTable Rows, string TotalField, int MaxItems, int ImageIndex)
        {
            string col = Rows.Columns.Cast<DataColumn>().First(c => c.ColumnName.Equals(TotalField, StringComparison.OrdinalIgnoreCase)).ColumnName;
            double total = Rows.Rows.Cast<DataRow>().Sum(r => r[col] is DBNull ? 0 : Convert.ToDouble(r[col]));
            Panel.InfoText = Rows.Rows.Count + " open, " + AccountsTotalsHelper.CurrencyStr(total);
            Panel.LinkText = "Show";
            Panel.Visible = true;
        }
    }

    public static class AccountsTotalsHelper
    {
        public static string CurrencyStr(double Value) { return Value.ToString("C"); }
    }

    /// <summary>The ledger list's search fields and their default values.</summary>
    public static class cLedgerFiltering
    {
        public class cFilterField
        {
            public string Code { get; }
            public string defVal { get; }
            public cFilterField(string Code, string defVal) { this.Code = Code; this.defVal = defVal; }
        }

        public static class cLedgerFilter
        {
            public static readonly cFilterField srch_type = new cFilterField("srch_type", "I");
            public static readonly cFilterField ChargeEndDate = new cFilterField("charge_end_date", "");
        }
    }

    public static class JSONFilterHelper
    {
        public static string ObtainFilterString(Dictionary<string, string> Filter)
        {
            return "{" + string.Join(",", Filter.Select(kv => "\"" + kv.Key + "\":\"" + kv.Value.Replace("\"", "\\\"") + "\"")) + "}";
        }
    }

    /// <summary>A popup menu of rows from SQL (each row's text columns and, last, its id), under subtitles.</summary>
    public class PSCodeFirmness
    {
        private readonly List<Tuple<string, long>> m_items = new List<Tuple<string, long>>();

        public void AddSubTitle(string Title) { m_items.Add(Tuple.Create(Title, 0L)); }

        public void AddDB_Row(string Sql)
        {
            foreach (DataRow r in SQL.Table(Sql).Rows)
                m_items.Add(Tuple.Create(string.Join("  ", r.ItemArray.Take(r.ItemArray.Length - 1)), Convert.ToInt64(r[r.ItemArray.Length - 1])));
        }

        /// <summary>Fills the menu (a subtitle is greyed) and shows it below the link; an item opens its quote.</summary>
        public void PopupMenu(ContextMenuStrip Menu, Rectangle Link)
        {
            Menu.Items.Clear();
            foreach (var item in m_items)
            {
                long id = item.Item2;
                ToolStripItem mi = Menu.Items.Add(item.Item1, null, (s, e) => OpenFormHelper.NewEditRecord("Quotes", id));
                mi.Enabled = id != 0;
            }
            Menu.Show(Cursor.Position);
        }
    }

    /// <summary>The formulas a field's button fills it from: Per.Code is the next free number.</summary>
    public static class MagicFormulaHelper
    {
        public static string EvaluateField(object Functions, string Field, Form Editor, bool Ask)
        {
            if (Field == "Per.Code")
                return Convert.ToString(SQL.Scalar("SELECT COALESCE(max(code::bigint), 0) + 1 FROM per WHERE code ~ '^[0-9]{1,18}$'"));
            return "";
        }
    }

    /// <summary>A report by name over the record ids it is given, shown in the report preview.</summary>
    public class PSReport
    {
        public string Name { get; }
        public object[] Args { get; }
        private PSReport(string Name, object[] Args) { this.Name = Name; this.Args = Args; }
        public static PSReport CreateReport(string Name, object[] Args) { return new PSReport(Name, Args); }
        public void ShowPreview() { ShowPreview(null); }

        /// <summary>The person's journal or charges as a list (the report renderer is a stand-in).</summary>
        public void ShowPreview(IWin32Window Owner)
        {
            long id = Convert.ToInt64(Args[0]);
            DataTable t = Name == "AccountCharges"
                ? SQL.Table("SELECT date_time, description, total, inv_id FROM charge WHERE per_id = {0} ORDER BY date_time", CommandFlags.Parameters, id)
                : SQL.Table("SELECT date, number, total, paid FROM invoice WHERE per_id = {0} AND NOT deleted ORDER BY date", CommandFlags.Parameters, id);
            using (Form f = new Form { Text = Name, Size = new Size(600, 400), StartPosition = FormStartPosition.CenterParent })
            {
                f.Controls.Add(new DataGridView { Dock = DockStyle.Fill, DataSource = t, ReadOnly = true });
                f.ShowDialog(Owner);
            }
        }
    }

    /// <summary>A company record (table company).</summary>
    public class cCmp : cDBBaseRec
    {
        public cCmp(long ID) : base("company") { if (ID > 0) Load(ID); else LoadNewRecordWithDefaults(); }
        public string TownCity { get { return Str("towncity"); } }
        public string County { get { return Str("county"); } }
        public string Country { get { return Str("country"); } }
        public string Telephone { get { return Str("telephone"); } }
    }

    /// <summary>Places a call through the telephone program the system hands tel: links to.</summary>
    public static class cPSCall
    {
        public static void PSCall(string Number, cPer Per, string Company, bool Log, bool Silent)
        {
            if (string.IsNullOrWhiteSpace(Number)) return;
            try { System.Diagnostics.Process.Start("tel:" + new string(Number.Where(c => char.IsDigit(c) || c == '+').ToArray())); }
            catch (Exception ex) { if (!Silent) XtraMessageBox.Show("The call could not be placed: " + ex.Message, "Call"); }
        }
    }

    /// <summary>A filter of a whole-number column: the column compared with a value.</summary>
    public class cRangedIntFilter
    {
        public string Condition { get; }
        public cRangedIntFilter(string Field, string Compare, bool UseFrom, long From, bool UseTo, long To)
        {
            Condition = (UseFrom ? Field + " " + Compare + " " + From : "true") + (UseTo ? " AND " + Field + " <= " + To : "");
        }
    }

    /// <summary>Picks a person from the list of the view's rows that match.</summary>
    public static class cSelectHelper
    {
        /// <summary>The chosen person's id (long), or null when none is chosen.</summary>
        public static object SelectFromView(string View, string Where, cRangedIntFilter Filter, string FindText, bool Multi)
        {
            DataTable t = SQL.Table("SELECT id, trim(title || ' ' || firstname || ' ' || lastname) AS name FROM per WHERE " + Where + " AND " + Filter.Condition
                + " AND (firstname || ' ' || lastname) ILIKE {0} ORDER BY lastname, firstname", CommandFlags.Parameters, "%" + FindText + "%");
            using (Form f = new Form { Text = "Select a person", Size = new Size(360, 420), StartPosition = FormStartPosition.CenterParent })
            {
                ListBox list = new ListBox { Dock = DockStyle.Fill, DataSource = t, DisplayMember = "name", ValueMember = "id" };
                Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
                f.Controls.Add(list);
                f.Controls.Add(ok);
                f.AcceptButton = ok;
                return f.ShowDialog() == DialogResult.OK && list.SelectedValue != null ? (object)Convert.ToInt64(list.SelectedValue) : null;
            }
        }
    }

    /// <summary>The Healthcode claims of a person: Healthcode's setup, where its account is set.</summary>
    public class ucHealthcodeImportExport : UserControl
    {
        public void ShowHealthcode(string Email)
        {
            using (frmHealthcodeSetup f = new frmHealthcodeSetup())
                f.ShowDialog();
        }
    }

    /// <summary>Takes a payment from a person: the payment editor, for a new payment of the person.</summary>
    public static class cPaymentHelper
    {
        public enum consumerForm { EditorContact }

        public static void ProcessPayment(consumerForm Consumer, cPer Per, MemoEdit Notes)
        {
            (cGlobals.MainForm?.Controller as cController)?.ShowEditor(eRecordType.Payment, "per_id=" + Per.ID);
        }
    }

    /// <summary>The moves of a record's value into an edit and back that the contact editor uses.</summary>
    public static class ContactEditorExtensions
    {
        /// <summary>The record's property of that name into the edit (a look-up takes the id; 0 leaves it empty).</summary>
        public static void SetEditValue(this Control Ctrl, cDBBaseRec Rec, string Property)
        {
            object v = Rec.GetType().GetProperty(Property).GetValue(Rec);
            if (Ctrl is MyGridLookupEdit gl) gl.EditValue = v == null || Convert.ToInt64(v) == 0 ? null : (object)Convert.ToInt64(v);
            else Ctrl.Text = v == null ? "" : Convert.ToString(v);
        }

        public static string GetEditValue(this TextEdit Ctrl) { return Ctrl.Text; }
        public static long GetEditValue(this MyGridLookupEdit Ctrl) { return Ctrl.EditValue == null ? 0 : Ctrl.StringIDToLong(); }

        /// <summary>A setting of the person category (option "percategory:<id>:<name>"); off ("0") when unset.</summary>
        public static string TpeSys(this long Category, string Name)
        {
            string v = Options.Option("percategory:" + Category + ":" + Name);
            return v == "" ? "0" : v;
        }

        /// <summary>Shows the menu below the area (a link's rectangle) of the control.</summary>
        public static void Show(this ContextMenuStrip Menu, Control Ctrl, Rectangle Area)
        {
            Menu.Show(Ctrl, new Point(Area.Left, Area.Bottom));
        }
    }
}

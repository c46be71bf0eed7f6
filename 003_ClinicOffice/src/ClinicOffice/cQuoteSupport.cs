using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CO_DB;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

// The small classes the quote editor (frmEditorQuote) calls: number and money formats, the next
// number of a kind of record, its message box, dialogs and the row and grid helpers it is written with.
namespace ClinicOffice
{
    public static partial class cUtils
    {
        /// <summary>A receipt's (quote's, invoice's) number as it is shown.</summary>
        public static string FormatReceiptNum(string Num) { return (Num ?? "").Trim(); }
        /// <summary>An amount without trailing zeros (12.5, 10).</summary>
        public static string formatNiceAmt(double Amt) { return Amt.ToString("0.##"); }
    }

    /// <summary>Money as the editors show it: two decimals.</summary>
    public static class Currency
    {
        public static string getEditValueDisplayFormat(TextEdit Edit) { return "0.00"; }
        public static string getEditValueAsString(decimal Amt) { return Amt.ToString("0.00"); }
    }

    public static class cMessageBox
    {
        public static DialogResult Show(string Text, string Caption, MessageBoxButtons Buttons, MessageBoxIcon Icon)
        {
            return XtraMessageBox.Show(Text, Caption, Buttons, Icon);
        }
    }

    /// <summary>Raised when the data the code reads breaks its own rules.</summary>
    public class cDataLogicException : Exception
    {
        public cDataLogicException(string Message) : base(Message) { }
    }

    /// <summary>The next free number of a kind of record (table Kind, column Kind_number): one more than the highest.</summary>
    public static class cNumberGenerator
    {
        public static string GetFormattedUniqueId(cQADotNetHelper Database, long? ClinicID, string Kind)
        {
            return SQL.Str("SELECT (COALESCE(MAX(" + Kind + "_number::bigint), 0) + 1)::varchar FROM " + Kind + " WHERE " + Kind + "_number ~ '^[0-9]+$'");
        }
    }

    public enum RecordTag { Quote }

    public static class EnumHelper
    {
        /// <summary>The value's name, lower-cased unless CaseSensitive.</summary>
        public static string getName(Enum Value, bool CaseSensitive) { return CaseSensitive ? Value.ToString() : Value.ToString().ToLowerInvariant(); }
    }

    /// <summary>A task's text (table task).</summary>
    public class cRecTaskNotes
    {
        public readonly string description;
        public cRecTaskNotes(long TaskID) { description = SQL.Str("SELECT text FROM task WHERE id = {0}", CommandFlags.Parameters, TaskID); }
    }

    /// <summary>The reports of a kind (tblReports by category) a record can be sent as.</summary>
    public static class cMoneyReceiptTemplates
    {
        public static DataTable getMenuListAsDataTable(string Kind, long? TypeID)
        {
            return SQL.Table("SELECT report_name AS name FROM tblReports WHERE category = {0} ORDER BY report_name", CommandFlags.Parameters, Kind);
        }
    }

    /// <summary>A small window that says work is in progress until it is closed.</summary>
    public class frmDlgProgressDisplay : Form
    {
        public frmDlgProgressDisplay()
        {
            Text = "Please wait";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(260, 60);
            Controls.Add(new Label { Text = "Working...", AutoSize = true, Location = new Point(20, 20) });
        }
    }

    public static class cDlgProgressDisplay
    {
        public static Form Create() { var f = new frmDlgProgressDisplay(); f.Show(); f.Refresh(); return f; }
    }

    /// <summary>Picks one of the invoices a quote raised; null when cancelled.</summary>
    public static class cRecordListQuoteInvoices_SelectorCtrl
    {
        public static long? Select(IWin32Window Owner, long QuoteID)
        {
            var invs = new cQuote { ID = QuoteID }.loadInvoicesList();
            using (var f = new Form { Text = "Invoices of the quote", ClientSize = new Size(300, 200), StartPosition = FormStartPosition.CenterParent })
            {
                var list = new ListBox { Dock = DockStyle.Fill, DataSource = invs.Select(i => i.RecNum).ToList() };
                var ok = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
                f.Controls.Add(list);
                f.Controls.Add(ok);
                f.AcceptButton = ok;
                return f.ShowDialog(Owner) == DialogResult.OK && list.SelectedIndex >= 0 ? invs[list.SelectedIndex].ID : (long?)null;
            }
        }
    }

    /// <summary>Enters a payment of the account (amount and method) into the table given; cancelled, the table stays empty.</summary>
    public static class cAppointmentPayment
    {
        public static Form Create(DataTable Payments, long? PerID, decimal Balance, decimal TaxTotal)
        {
            Payments.Rows.Clear();
            var f = new Form { Text = "Enter Payment", ClientSize = new Size(300, 120), StartPosition = FormStartPosition.CenterParent };
            var amount = new CalcEdit { Location = new Point(100, 12), Width = 180, Value = Math.Max(Balance, 0) };
            var method = new TextEdit { Location = new Point(100, 42), Width = 180, Text = "Cash" };
            var ok = new Button { Text = "OK", Location = new Point(124, 80), DialogResult = DialogResult.OK };
            var cancel = new Button { Text = "Cancel", Location = new Point(205, 80), DialogResult = DialogResult.Cancel };
            f.Controls.AddRange(new Control[] { new Label { Text = "Amount", Location = new Point(12, 15) }, amount,
                new Label { Text = "Method", Location = new Point(12, 45) }, method, ok, cancel });
            f.AcceptButton = ok;
            f.CancelButton = cancel;
            f.FormClosed += (s, e) =>
            {
                if (f.DialogResult != DialogResult.OK) return;
                DataRow r = Payments.NewRow();
                r["per_id"] = (object)PerID ?? DBNull.Value;
                r["amount"] = amount.Value;
                r["method"] = method.Text;
                Payments.Rows.Add(r);
            };
            return f;
        }
    }

    /// <summary>The calendar button of an amount edit that also takes dates: its format, and the date picked.</summary>
    public static class cCalendarButton
    {
        public static void OnPopup(CalcEdit Edit, bool ShowTime, string Format, object Tag, Size PopupSize)
        {
            if (Edit != null) Edit.Properties.DisplayFormat.FormatString = ShowTime ? Format + " HH:mm" : Format;
        }

        public static void OnButtonPressed(DateEdit Edit, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e, Size PopupSize, object Tag)
        {
            using (var f = new Form { Text = "Date", FormBorderStyle = FormBorderStyle.FixedToolWindow, StartPosition = FormStartPosition.CenterParent, AutoSize = true })
            {
                var cal = new MonthCalendar { MaxSelectionCount = 1, SelectionStart = Edit.DateTime };
                cal.DateSelected += (s, a) => f.DialogResult = DialogResult.OK;
                f.Controls.Add(cal);
                if (f.ShowDialog() == DialogResult.OK) Edit.DateTime = cal.SelectionStart;
            }
        }
    }

    /// <summary>The row and grid helpers the quote editor is written with.</summary>
    public static class QuoteDataExtensions
    {
        public static T? tryGetValueAsNullableType<T>(this DataRow Row, string Field) where T : struct
        {
            return Row == null || !Row.Table.Columns.Contains(Field) || Row[Field] is DBNull ? (T?)null : (T)Convert.ChangeType(Row[Field], typeof(T));
        }
        public static T? getValueAsNullableType<T>(this DataRow Row, GridColumn Column) where T : struct { return Row.tryGetValueAsNullableType<T>(Column.FieldName); }
        public static string tryGetValueAsString(this DataRow Row, string Field)
        {
            return Row == null || !Row.Table.Columns.Contains(Field) || Row[Field] is DBNull ? null : Convert.ToString(Row[Field]);
        }
        public static string getValueAsString(this DataRow Row, GridColumn Column) { return Row.tryGetValueAsString(Column.FieldName); }

        /// <summary>Sets the field when the row has it; false when it has not, or the value does not fit.</summary>
        public static bool trySetColumnValue(this DataRow Row, string Field, object Value)
        {
            if (!Row.Table.Columns.Contains(Field)) return false;
            try { Row[Field] = Value ?? DBNull.Value; return true; }
            catch (ArgumentException) { return false; }
        }
        public static bool trySetColumnValue(this DataRow Row, GridColumn Column, object Value) { return Row.trySetColumnValue(Column.FieldName, Value); }

        /// <summary>A new row of the table, added to it by endEdit.</summary>
        public static DataRow newRow(this DataTable Table) { DataRow r = Table.NewRow(); r.BeginEdit(); return r; }
        public static void endEdit(this DataRow Row) { Row.EndEdit(); if (Row.RowState == DataRowState.Detached) Row.Table.Rows.Add(Row); }

        public static void focusCell(this GridControl Grid, GridColumn Column) { ((GridView)Grid.MainView).FocusedColumn = Column; }
        public static void addRow(this GridControl Grid) { var v = (GridView)Grid.MainView; v.AddNewRow(); v.MoveLastVisible(); }
        public static void deleteRow(this GridControl Grid) { var v = (GridView)Grid.MainView; if (v.FocusedRowHandle >= 0) v.DeleteRow(v.FocusedRowHandle); }
        /// <summary>The table's row the new grid row is.</summary>
        public static DataRow getRow(this InitNewRowEventArgs e, DataTable Table)
        {
            return e.RowHandle >= 0 && e.RowHandle < Table.DefaultView.Count ? Table.DefaultView[e.RowHandle].Row : null;
        }
    }
}

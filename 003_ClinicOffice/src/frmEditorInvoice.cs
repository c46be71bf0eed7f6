using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CO_DB;
using DevExpress.XtraEditors;

namespace ClinicOffice
{
    /// <summary>
    /// The invoice editor (the first commit names it and has no file): the account invoiced,
    /// clinic, number, date, total and notes of a row of table invoice, what is paid and still owed,
    /// and the charges raised on it. The split-invoice and quote screens call QueryNumeric, m_inv_row,
    /// dtime_inv, EnableEditing, OpenNewInvoice, ValidateForm, txtconn and ngEditInvoice; its Split
    /// Invoice action opens the split-invoice dialog.
    /// </summary>
    public class frmEditorInvoice : frmEditorBaseRec
    {
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private MyPerLookupEdit edAccount;
        private MyGridLookupEdit edClinic;
        private TextEdit edNumber;
        private DateEdit edDate;
        private CalcEdit edTotal;
        private MemoEdit edNotes;
        private Label lbPaid;
        private DevExpress.XtraGrid.GridControl gridCharges;
        private DevExpress.XtraGrid.Views.Grid.GridView viewCharges;

        public frmEditorInvoice()
        {
            InitializeComponent();
            Records.Add(new cDBBaseRec("invoice"));
            setRecordType(eRecordType.Invoice);
            ngEditInvoice = new InvoiceNavigator(this);
        }

        /// <summary>The connection the split-invoice dialog runs its SQL through.</summary>
        public readonly Helper.TxtConnection txtconn = new Helper.TxtConnection();
        /// <summary>Shows an invoice in this editor: another one, or this one again as saved.</summary>
        public readonly InvoiceNavigator ngEditInvoice;

        public class InvoiceNavigator
        {
            private readonly frmEditorInvoice m_editor;
            public InvoiceNavigator(frmEditorInvoice Editor) { m_editor = Editor; }

            public void SetEditText(string Text) { m_editor.lbStatus.Caption = Text; }
            /// <summary>Reads this invoice again from the database and lets it be edited.</summary>
            public void Refresh()
            {
                m_editor.UndoRecord();
                m_editor.EnableEditing(true);
            }
            public void ShowInvoice(long ID) { m_editor.LoadRecord(ID); }
            public Helper.DirtyLevel Dirty
            {
                get { return m_editor.Modified ? Helper.DirtyLevel.Dirty : Helper.DirtyLevel.Clean; }
                set { m_editor.Modified = value == Helper.DirtyLevel.Dirty; }
            }
        }

        private void OnSplitInvoice(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            using (frmSplitInvoice dlg = new frmSplitInvoice())
            {
                dlg.SetupForEditor(this);
                dlg.ShowDialog(this);
            }
        }

        /// <summary>The invoice's row as it was read.</summary>
        public DataRow m_inv_row { get { return GetRecord().Row; } }
        public DateTime dtime_inv { get { return edDate.Value; } }

        /// <summary>The first value that the SQL gives, as a number (0 when none).</summary>
        public Helper.SqlNumber QueryNumeric(string Sql)
        {
            object v = txtconn.Scalar(Sql);
            return new Helper.SqlNumber(v == null || v is DBNull ? 0m : Convert.ToDecimal(v));
        }

        public void EnableEditing(bool Enable) { layoutControl1.Enabled = Enable; }

        /// <summary>Saves a new invoice to the same account and clinic and gives its id.</summary>
        public long OpenNewInvoice()
        {
            return Convert.ToInt64(SQL.Scalar("INSERT INTO invoice (per_id, clinic_id, number) VALUES ({0}, {1}, {2}) RETURNING id", CommandFlags.Parameters,
                (object)edAccount.PersonID ?? DBNull.Value, edClinic.EditValue ?? DBNull.Value, NextNumber()));
        }

        /// <summary>The form's values are stored in the record; false (with the reason) when the account is missing.</summary>
        public bool ValidateForm(object Sender)
        {
            if (edAccount.PersonID == null)
            {
                cError.ShowWarning("Please enter the account to invoice.", Text);
                return false;
            }
            WriteCtrlsToRec();
            return true;
        }

        /// <summary>Save runs the form's check first: an invoice with no account gets its message and is not stored.</summary>
        protected override bool CanSaveRecord()
        {
            return ValidateForm(this);
        }

        private static string NextNumber()
        {
            return SQL.Str("SELECT (COALESCE(MAX(number::bigint), 0) + 1)::varchar FROM invoice WHERE number ~ '^[0-9]+$'");
        }

        protected override void ReadCtrlsFromRec()
        {
            cDBBaseRec rec = GetRecord();
            edAccount.PersonID = rec.Long("per_id");
            if (!(rec.Row["clinic_id"] is DBNull)) edClinic.EditValue = rec.Row["clinic_id"];
            edNumber.Text = rec.Str("number");
            edDate.Value = rec.Row["date"] is DBNull ? DateTime.Today : (DateTime)rec.Row["date"];
            edTotal.Value = rec.Row["total"] is DBNull ? 0m : (decimal)rec.Row["total"];
            edNotes.Text = rec.Str("notes");
            decimal paid = rec.Row["paid"] is DBNull ? 0m : (decimal)rec.Row["paid"];
            lbPaid.Text = "Paid " + paid.ToString("0.00") + ", owed " + (edTotal.Value - paid).ToString("0.00");
            gridCharges.DataSource = SQL.Table("SELECT date_time AS date, description, qty, total FROM charge WHERE inv_id = {0} ORDER BY date_time",
                CommandFlags.Parameters, rec.ID);
        }

        protected override void WriteCtrlsToRec()
        {
            cDBBaseRec rec = GetRecord();
            rec.SetField("per_id", edAccount.PersonID);
            rec.SetField("clinic_id", edClinic.EditValue);
            rec.SetField("number", edNumber.Text);
            rec.SetField("date", edDate.Value.Date);
            rec.SetField("total", edTotal.Value);
            rec.SetField("notes", edNotes.Text);
        }

        protected override void OnAfterNewRecord()
        {
            if (COLib.Staff.Current != null) edClinic.EditValue = COLib.Staff.Current.ClinicID;
            edDate.Value = DateTime.Today;
            edNumber.Text = NextNumber();
            WriteCtrlsToRec();
        }

        protected override string getRecordName()
        {
            return "Invoice " + edNumber.Text + " to " + edAccount.Text;
        }

        private void InitializeComponent()
        {
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl { Dock = DockStyle.Fill, Name = "layoutControl1" };
            this.edAccount = new MyPerLookupEdit();
            this.edClinic = new MyGridLookupEdit();
            this.edNumber = new TextEdit();
            this.edDate = new DateEdit();
            this.edTotal = new CalcEdit();
            this.edNotes = new MemoEdit();
            this.lbPaid = new Label { AutoSize = true };
            this.gridCharges = new DevExpress.XtraGrid.GridControl();
            this.viewCharges = new DevExpress.XtraGrid.Views.Grid.GridView();
            int y = AddFieldRows(this.layoutControl1, Tuple.Create("Account", (Control)edAccount), Tuple.Create("Clinic", (Control)edClinic),
                Tuple.Create("Invoice No.", (Control)edNumber), Tuple.Create("Date", (Control)edDate), Tuple.Create("Total", (Control)edTotal),
                Tuple.Create("", (Control)lbPaid), Tuple.Create("Notes", (Control)edNotes));
            this.edNotes.Height = 50;
            this.edClinic.Properties.DisplayMember = "name";
            this.edClinic.Properties.ValueMember = "id";
            this.gridCharges.MainView = this.viewCharges;
            this.viewCharges.GridControl = this.gridCharges;
            this.viewCharges.OptionsBehavior.Editable = false;
            this.gridCharges.SetBounds(12, y + 30, 560, 200);
            this.layoutControl1.Controls.Add(this.gridCharges);
            this.ClientSize = new Size(800, 600);
            this.Controls.Add(this.layoutControl1);
            this.layoutControl1.BringToFront();
            this.Name = "frmEditorInvoice";
            this.Text = "Invoice";
            SetupLayoutControl(this.layoutControl1, "invoice");
            AddCommonAction("Split Invoice", "Another person pays part of this invoice", ZenleVo.cImageManager.ImageIndex.billInvoice, this.OnSplitInvoice);
            this.edClinic.Properties.DataSource = SQL.Table("SELECT id, name FROM clinic ORDER BY name");
        }
    }
}

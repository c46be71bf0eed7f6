using System;
using System.Drawing;
using System.Windows.Forms;
using CO_DB;
using DevExpress.XtraEditors;

namespace ClinicOffice
{
    /// <summary>The credit-note editor's controls, placed and wired by their names.</summary>
    public partial class frmEditorCredit
    {
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private MyPerLookupEdit edPerson;
        private MyGridLookupEdit edClinic;
        private TextEdit edNumber;
        private DateEdit edDate;
        private CalcEdit edTotal;
        private MemoEdit edNotes;

        private void InitializeComponent()
        {
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl { Dock = DockStyle.Fill, Name = "layoutControl1" };
            this.edPerson = new MyPerLookupEdit();
            this.edClinic = new MyGridLookupEdit();
            this.edNumber = new TextEdit();
            this.edDate = new DateEdit();
            this.edTotal = new CalcEdit();
            this.edNotes = new MemoEdit();
            AddFieldRows(this.layoutControl1, Tuple.Create("Person", (Control)edPerson), Tuple.Create("Clinic", (Control)edClinic),
                Tuple.Create("Credit No.", (Control)edNumber), Tuple.Create("Date", (Control)edDate), Tuple.Create("Total", (Control)edTotal),
                Tuple.Create("Notes", (Control)edNotes));
            this.edNotes.Height = 50;
            this.edClinic.Properties.DisplayMember = "name";
            this.edClinic.Properties.ValueMember = "id";
            this.ClientSize = new Size(640, 480);
            this.Controls.Add(this.layoutControl1);
            this.layoutControl1.BringToFront();
            this.Name = "frmEditorCredit";
            this.Text = "Credit Note";
            SetupLayoutControl(this.layoutControl1, "credit");
            this.edClinic.Properties.DataSource = SQL.Table("SELECT id, name FROM clinic ORDER BY name");
        }
    }
}
